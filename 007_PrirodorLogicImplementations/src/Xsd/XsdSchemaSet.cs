using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;

using Prirodor.Libraries.Analysis;
using Common;
using System.Linq;
using Prirodor.Libraries.Xsd;

namespace Prirodor.Logic.Implementations.Xsd
{
    /// <summary>
    /// Represents an XSD file set.
    /// </summary>
    public sealed class XsdSchemaSet
    {
        private readonly ObservableCollection<XsdFile> collection;
        private readonly string name;

        /// <summary>
        /// Gets the XSD schema set name.
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// Gets an array of files.
        /// </summary>
        internal XsdFile[] Files { get { return this.collection.ToArray(); } }

        internal XsdSchemaSet(string name, params XsdFile[] files)
        {
            this.collection = new ObservableCollection<XsdFile>();
            this.name = name;
            this.collection.AddRange(files);
        }
        /// <summary>
        /// Determines whether a given namespace exists within the collection and returns its physical path if true.
        /// </summary>
        public Uri ResolveUri(string @namespace)
        {
            // Blank names cannot match any file, so they return null and the caller falls back to
            // default resolution.
            if (string.IsNullOrWhiteSpace(@namespace)) return null;
            // SingleOrDefault throws if two files share a Uri, so every Uri within a set must be
            // distinct.
            var xsdFile = this.collection.SingleOrDefault(i => i.Uri != null && string.Equals(i.Uri.ToString(), @namespace, StringComparison.OrdinalIgnoreCase));
            return xsdFile == null ? null : xsdFile.Uri;
        }
        /// <summary>
        /// Determines whether a given Uri exists within the collection and returns its content if true.
        /// </summary>
        public Stream ResolveEntity(Uri uri)
        {
            if (uri == null) return null;
            // Uri equality compares the resolved Uri, so it must match what ResolveUri returned
            // for the same file.
            var xsdFile = this.collection.SingleOrDefault(i => i.Uri == uri);
            if (xsdFile == null) return null;
            // A new stream is returned on each call, because the reader that consumes it may
            // dispose it.
            return new MemoryStream(xsdFile.Content);
        }
    }
}
