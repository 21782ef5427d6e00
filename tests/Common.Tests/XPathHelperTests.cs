using Xunit;

namespace Common.Tests
{
    // XPath data extraction runs the user's expression on the page source through Select.
    public class XPathHelperTests
    {
        [Fact]
        public void SelectsWithSlashInLiteralUnderDefaultNamespace()
        {
            const string xml = "<html xmlns=\"http://www.w3.org/1999/xhtml\"><a href=\"/b/c\">x</a><a href=\"d\">y</a></html>";

            var nodes = XPathHelper.Select(xml, "//a[@href='/b/c']");

            Assert.Single(nodes);
            Assert.Equal("x", nodes[0].Value);
        }
    }
}
