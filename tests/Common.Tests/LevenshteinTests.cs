using Xunit;

namespace Common.Tests
{
    // Find similar pages compares two texts by their edit distance, given in percent of the
    // longer text; both implementations agree.
    public class LevenshteinTests
    {
        [Theory]
        [InlineData("kitten", "sitting", 42)]   // 3 edits of 7 characters
        [InlineData("same page", "same page", 0)]
        [InlineData("abc", "xyz", 100)]
        [InlineData("", "page", 100)]           // one text empty
        public void GivesTheDistanceInPercent(string a, string b, int expected)
        {
            Assert.Equal(expected, Levenshtein.UnsafeVectorLevenshtein(a, b));
            Assert.Equal(expected, Levenshtein.ComputeOld(a, b));
        }
    }
}
