using System;

using Prirodor.Libraries.Analysis;
using Common;

namespace Prirodor.Logic.Implementations.Xsd
{
    /// <summary>
    /// Represents an XSD file, encapsulating the content of the file represented in a byte array, the file URI and the namespace.
    /// </summary>
    internal sealed class XsdFile
    {
        private readonly string namespace_;
        private readonly Uri uri;
        private readonly byte[] content;

        /// <summary>
        /// Gets the XSD namespace.
        /// </summary>
        public string Namespace { get { return this.namespace_; } }

        /// <summary>
        /// Gets the XSD file path.
        /// </summary>
        public Uri Uri { get { return this.uri; } }

        /// <summary>
        /// Gets the XSD file content.
        /// </summary>
        public byte[] Content { get { return this.content; } }

        /// <summary>
        /// Uri is the key the resolver matches on; a null Uri marks a schema that is added to the
        /// set directly by namespace instead of being fetched on import.
        /// </summary>
        public XsdFile(string @namespace, Uri uri, byte[] content)
        {
            this.namespace_ = @namespace;
            this.uri = uri;
            // The byte array is stored as given, so the caller must not change it after
            // construction.
            this.content = content;
        }
    }
}
