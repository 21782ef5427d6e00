// Stand-in for Apache PDFBox's PDDocument (IKVM build): a PDF opened by PdfPig.
using System;
using System.IO;
using UglyToad.PdfPig;

namespace org.apache.pdfbox.pdmodel
{
    public class PDDocument
    {
        private PDDocument(PdfDocument document)
        {
            Document = document;
        }

        internal PdfDocument Document { get; }

        /// <summary>
        /// Reads the whole stream and opens it as a PDF; throws when it is not one.
        /// </summary>
        public static PDDocument load(java.io.InputStream input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            var data = new MemoryStream();
            var buffer = new byte[81920];
            int count;
            while ((count = input.read(buffer, 0, buffer.Length)) > 0)
                data.Write(buffer, 0, count);

            return new PDDocument(PdfDocument.Open(data.ToArray()));
        }
    }
}
