/*
 * Adapts a parsed HtmlAgilityPack document to IHtmlDocument by converting its document node and
 * parse errors once, in the constructor. Both properties then return only those stored results.
 */
using System;
using Prirodor.Libraries.Interfaces.Html;

namespace Prirodor.Logic.Implementations.Html
{
	public class HtmlDocument : IHtmlDocument
	{
		#region Fields -> Private

		private readonly IHtmlParsingError[] mParsingErrors;

		private readonly IHtmlNode mDocumentNode;

		#endregion

		#region Constructors

		public HtmlDocument(HtmlAgilityPack.HtmlDocument document)
		{
			if (document == null)
				throw new ArgumentNullException("document");

			mDocumentNode = document.DocumentNode.ToNode();
			mParsingErrors = document.ParseErrors.ToParsingErrors();
		}

		#endregion

		#region Properties -> Public

		public IHtmlParsingError[] ParseErrors
		{
			get { return mParsingErrors; }
		}

		public IHtmlNode DocumentNode
		{
			get { return mDocumentNode; }
		}

		#endregion
	}
}
