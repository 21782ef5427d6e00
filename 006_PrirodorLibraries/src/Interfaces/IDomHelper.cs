using Prirodor.Base.Controls;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces.Html;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Builds the DOM tree shown by the DOM viewer.
    /// </summary>
    public interface IDomHelper
    {
        DomNode TryCreate(string content);
        DomNode Create(SitePage page, IHtmlDocument document = null);
    }
}
