/*
 * Declares reading an attribute with a fallback, writing an attribute, and serializing a node back
 * to text.
 */
namespace Prirodor.Libraries.Interfaces.Html
{
    public interface IEditableHtmlNode
    {
        string GetAttributeValue(string name, string def);
        void SetAttributeValue(string name, string value);
        string WriteTo();
    }
}
