/*
 * Carries the parsed plain text of a page and its keyword list from the analyzer's background work
 * to its finish step.
 */
namespace Prirodor.Logic.Implementations.Tools
{
    public class KeywordsAnalyzerData
    {
        private readonly string _plainText;
        private readonly string[] _keywords;

        public string PlainText => _plainText;

        public string[] Keywords => _keywords;

        public KeywordsAnalyzerData(string plainText, string[] keywords)
        {
            _plainText = plainText;
            _keywords = keywords;
        }
    }
}
