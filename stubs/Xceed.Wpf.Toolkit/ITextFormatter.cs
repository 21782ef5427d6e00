// Stand-in for the Extended WPF Toolkit (Xceed.Wpf.Toolkit): turns a RichTextBox's document into
// its Text and back.
using System.Windows.Documents;

namespace Xceed.Wpf.Toolkit
{
    public interface ITextFormatter
    {
        string GetText(FlowDocument document);

        void SetText(FlowDocument document, string text);
    }
}
