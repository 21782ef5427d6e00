using Prirodor.Libraries.Urls;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    // The URL normalizer tool builds its normalization from the flags a new project starts with
    // and the removed query variables it is given, as UrlNormalizationSetup.CreateNormalization does.
    public class UrlNormalizationToolTests
    {
        [Fact]
        public void DuplicateSlashesGoWithoutHarmingQueryOrFragment()
        {
            var flags = UrlNormalizationSettings.RemoveDirectoryIndex | UrlNormalizationSettings.RemoveTheFragment
                | UrlNormalizationSettings.RemoveDuplicateSlashes | UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel
                | UrlNormalizationSettings.SortTheQueryParameters | UrlNormalizationSettings.RemoveUnusedQueryVariables
                | UrlNormalizationSettings.RemoveTheQuestionMarkWhenTheQueryIsEmpty;
            var normalization = new UrlNormalization(flags, new[] { "sessionid" }, new[] { "index.html" });

            Assert.Equal("http://shop.example.org/a/b/?a=1&z=2",
                normalization.NormalizeUrl("HTTP://Shop.Example.ORG:80//a//b/index.html?z=2&sessionid=77&a=1#top"));
        }
    }
}
