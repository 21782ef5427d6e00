/*
 * Languages for source code display, plus None, which is 0 and so the default.
 */
namespace Prirodor.Base.Controls
{
    public enum SourceCodeLanguage
    {
        None,
        Html,
        Xml,
        HtmlXmlAttributes,
        JavaScript,
        CSS
    }
}
