/*
 * Adapts an HtmlAgilityPack attribute to IHtmlAttribute; BaseHtmlNode holds the shared node data,
 * and Value is read once in the constructor and then only returned.
 */
using Prirodor.Libraries.Interfaces.Html;

namespace Prirodor.Logic.Implementations.Html
{
	public class HtmlAttribute : BaseHtmlNode, IHtmlAttribute
	{
		#region Fields -> Private

		private readonly string mValue;

		#endregion

		#region Constructors

		public HtmlAttribute(HtmlAgilityPack.HtmlAttribute attribute)
			: base(new Common.Html.HtmlBaseNode(attribute))
		{
			mValue = attribute.Value;
		}

		#endregion

		#region Properties -> Public

		public string Value
		{
			get { return mValue; }
		}

		#endregion
	}
}
