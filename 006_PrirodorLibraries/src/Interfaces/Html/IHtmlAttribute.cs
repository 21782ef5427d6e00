/*
 * Declares an HTML attribute as a base node that also carries its value.
 */
namespace Prirodor.Libraries.Interfaces.Html
{
    public interface IHtmlAttribute : IBaseHtmlNode
    {
        string Value { get; }
    }
}
