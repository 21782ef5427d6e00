using Prirodor.Base.Support;
using Xunit;

namespace Prirodor.Base.Tests
{
    // The error report's "include handled urls" box: the final report keeps the handled errors'
    // URLs when it is ticked, also after an earlier final report (a review) made without it.
    public class ErrorReportTests
    {
        [Fact]
        public void HandledUrlsFollowIncludeHandledUrls()
        {
            var report = new ApplicationErrorReport();
            var error = new HandledError();
            error.Urls.Add("http://example.com/");
            report.HandledErrors.Add(error);

            Assert.False(report.ToFinalReport().HandledErrors[0].UrlsSpecified);

            report.IncludeHandledUrls = true;
            var final = report.ToFinalReport();

            Assert.True(final.IncludeHandledUrls);
            Assert.True(final.HandledErrors[0].UrlsSpecified);
        }
    }
}
