/*
 * Exposes attribute reads, attribute writes and serialization of one HtmlAgilityPack node by
 * forwarding each call, so SetAttributeValue changes the wrapped node and WriteTo reflects those
 * changes.
 */
using System;
using Prirodor.Libraries.Interfaces.Html;

namespace Prirodor.Logic.Implementations.Html
{
	public class EditableHtmlNode : IEditableHtmlNode
	{
		#region Fields -> Private

		private readonly HtmlAgilityPack.HtmlNode mContainer;

		#endregion

		#region Constructors

		public EditableHtmlNode(HtmlAgilityPack.HtmlNode node)
		{
			if (node == null)
				throw new ArgumentNullException("node");

			mContainer = node;
		}

		#endregion

		#region Methods -> Public

		/// <summary>
		/// def is returned when the node has no attribute with that name.
		/// </summary>
		public string GetAttributeValue(string name, string def)
		{
			return mContainer.GetAttributeValue(name, def);
		}

		public void SetAttributeValue(string name, string value)
		{
			mContainer.SetAttributeValue(name, value);
		}

		public string WriteTo()
		{
			return mContainer.WriteTo();
		}

		#endregion
	}
}
