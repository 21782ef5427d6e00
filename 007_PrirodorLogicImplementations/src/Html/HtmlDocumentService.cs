/*
 * Parses HTML source text with HtmlAgilityPack into wrapped documents, and turns read-only wrapped
 * nodes into editable ones.
 */
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Common.Html;

namespace Prirodor.Logic.Implementations.Html
{
    public class HtmlDocumentService : IHtmlDocumentService
    {
        public HtmlDocumentService()
        {
            // Changes a process-wide static table, so it affects every later parse in the process.
            // Forms are then parsed as ordinary elements that contain their children.
            HtmlAgilityPack.HtmlNode.ElementsFlags.Remove( "form" );
        }

        public IHtmlDocument Create( string sourceCode, System.Text.Encoding encoding = null )
        {
            var doc = new HtmlAgilityPack.HtmlDocument();

            if( encoding != null )
                doc.OptionDefaultStreamEncoding = encoding;

            doc.OptionReadEncoding = false;
            doc.OptionAutoCloseOnEnd = true;

            doc.LoadHtml( sourceCode );

            return new HtmlDocument( doc );
        }

        public IEditableHtmlNode ToEditableNode( IHtmlNode node )
        {
            // Only wrappers of the HtmlNode class in this namespace pass this cast; any other
            // implementation throws InvalidCastException.
            var n = ( (HtmlNode)node ).Node;
            return new EditableHtmlNode( n );
        }
    }
}
