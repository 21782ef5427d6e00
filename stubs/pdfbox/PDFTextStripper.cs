// Stand-in for Apache PDFBox's PDFTextStripper (IKVM build): the text of every page, in reading
// order, as PdfPig's ContentOrderTextExtractor gives it.
using System;
using System.Text;
using org.apache.pdfbox.pdmodel;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace org.apache.pdfbox.util
{
    public class PDFTextStripper
    {
        /// <summary>
        /// The text of all pages, each page ending with a line break.
        /// </summary>
        public string getText(PDDocument doc)
        {
            if (doc == null)
                throw new ArgumentNullException(nameof(doc));

            var text = new StringBuilder();
            foreach (var page in doc.Document.GetPages())
                text.AppendLine(ContentOrderTextExtractor.GetText(page, false));

            return text.ToString();
        }
    }
}
