using Prirodor.Libraries.Settings;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    public class DnsListTests
    {
        [Fact]
        public void ReturnCodeRangeGivesFullAddresses()
        {
            var list = new DnsList { ReturnCode = "127.0.0.2-11" };

            Assert.Equal("127.0.0.2", list.ReturnCodeRangeStart);
            Assert.Equal("127.0.0.11", list.ReturnCodeRangeEnd);
        }
    }
}
