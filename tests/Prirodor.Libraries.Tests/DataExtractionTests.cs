using System.Linq;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Content;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    public class DataExtractionTests
    {
        const string Page = "<html><body><h1>Prices</h1><p>Tea 3 EUR, coffee 12 EUR</p><a href=\"/buy\">Buy</a></body></html>";

        [Fact]
        public void RegexDefinitionFindsValuesInThePage()
        {
            var definition = new RegexDataExtractionDefinition { Definition = @"(\d+) EUR" };

            Assert.True(definition.IsValid);
            Assert.Equal(new[] { "3", "12" }, definition.RegexObj.Matches(Page).Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void XPathDefinitionIsCheckedForSyntax()
        {
            Assert.True(new XPathDataExtractionDefinition { Definition = "//h1" }.IsValid);
            Assert.False(new XPathDataExtractionDefinition { Definition = "//h1[" }.IsValid);
        }

        [Fact]
        public void TagDefinitionMatchesAnElementAndItsAttribute()
        {
            var definition = new TagDataExtractionDefinition { Definition = "<a href>" };
            var link = new DomNode { Name = "a" };
            var href = new DomNodeAttribute("href", "href", false);

            Assert.Equal("a", definition.Tag);
            Assert.True(definition.IsMatch(link, href));
            Assert.False(definition.IsMatch(new DomNode { Name = "img" }, href));
        }
    }
}
