using System;
using Xunit;

namespace Common.Tests
{
    // The keywords analyzer and the page SEO analysis count a keyword's places in the page text
    // with GetNumberOfOccurrences, ignoring case, and divide by the text's word count for density:
    // the count must be of whole words.
    public class TextHelperTests
    {
        [Fact]
        public void KeywordCountsWholeWordsOnly()
        {
            const string text = "The red cat sat. A red cat and a category of concatenated cats! Red cat, red cat.";

            Assert.Equal(2, TextHelper.GetNumberOfOccurrences("a", text, StringComparison.OrdinalIgnoreCase));
            Assert.Equal(4, TextHelper.GetNumberOfOccurrences("cat", text, StringComparison.OrdinalIgnoreCase));
            Assert.Equal(4, TextHelper.GetNumberOfOccurrences("red cat", text, StringComparison.OrdinalIgnoreCase));
        }
    }
}
