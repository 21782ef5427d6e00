#region

using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Analysis;
using org.apache.pdfbox.util;
using org.apache.pdfbox.pdmodel;

#endregion

namespace Prirodor.Logic.Implementations.Parsing
{
	/// <summary>
	///     Provides methods to parse a PDF.
	/// </summary>
	public class PdfParser : IParser
	{
		#region Fields

		private readonly byte[] _data;

		#endregion

		#region Constructors

		private PdfParser(byte[] data)
		{
			_data = data;
		}

		#endregion

		#region IParser Members

		/// <summary>
		///     Gets all the plain text found while parsing.
		/// </summary>
		public string PlainText { get; private set; }

		/// <summary>
		///     Gets all the hyperlinks found while parsing.
		/// </summary>
		public KeyValuePair<string, string>[] Hyperlinks { get; private set; }

		#endregion

		/// <summary>
		///     Creates a new PdfParser that parses the specified PDF.
		/// </summary>
		/// <param name="data"> The PDF data. </param>
		public static PdfParser Create(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			// Parsing runs inside Create, so a returned parser always has PlainText and Hyperlinks
			// set; a PDF that fails to load throws here and no parser is returned.
			var parser = new PdfParser(data);

			parser.ParseCore();

			return parser;
		}

		private void ParseCore()
		{
			PDDocument document = PDDocument.load(new ikvm.io.InputStreamWrapper(new MemoryStream(_data)));

			PDFTextStripper textStripper = new PDFTextStripper();

			this.PlainText = textStripper.getText(document);

			// Links are taken from the extracted text, so only URLs written out as text are found;
			// each pair uses the URL as both key and value. Empty text yields an empty array
			// rather than a call to ParseLinks.
			this.Hyperlinks = (string.IsNullOrEmpty(this.PlainText) ? new string[0] : AnalysisHelper.ParseLinks(this.PlainText)).Select(i => new KeyValuePair<string, string>(i, i)).ToArray();
		}
	}
}
