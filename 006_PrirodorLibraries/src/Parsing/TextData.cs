using System.Text;
using Prirodor.Libraries.Parsing;

namespace Prirodor.Libraries.Parsing
{
    /// <summary>
    /// Source file.
    /// </summary>
    public class TextData
    {
        #region Accessors

        /// <summary>
        /// Source code.
        /// </summary>
        public string SourceCode { get; internal set; }
        /// <summary>
        /// Source code encoding.
        /// </summary>
        public Encoding Encoding { get; internal set; }
        /// <summary>
        /// Source code content type.
        /// </summary>
        public string ContentType { get; internal set; }
        /// <summary>
        /// Source code content type.
        /// </summary>
        public SupportedContentType SupportedContentType { get; internal set; }
        /// <summary>
        /// Length of any byte order mark.
        /// </summary>
        public int ByteOrderMarkLength { get; internal set; }
        /// <summary>
        /// true if loaded successfully
        /// </summary>
        public bool Success { get; internal set; }

        #endregion

        #region Construction

        /// <summary>
        /// Creates an empty source file.
        /// </summary>
        internal TextData()
        {
        }

        #endregion
    }
}
