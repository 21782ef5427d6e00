// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): a text formatter for plain text.
using System.Windows.Documents;

namespace Xceed.Wpf.Toolkit
{
    public class PlainTextFormatter : ITextFormatter
    {
        public string GetText(FlowDocument document)
        {
            return new TextRange(document.ContentStart, document.ContentEnd).Text;
        }

        public void SetText(FlowDocument document, string text)
        {
            new TextRange(document.ContentStart, document.ContentEnd).Text = text ?? string.Empty;
        }
    }
}
