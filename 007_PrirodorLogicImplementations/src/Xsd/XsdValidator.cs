/*
 * Validates an XML document, given as bytes, against the schemas of an XsdSchemaSet and collects
 * each warning and error the validator reports. Validate builds an XmlSchemaSet from the set's
 * files that have no URI, then installs a resolver so that schema imports are served from the same
 * set. It then loads and validates the document. Results from every call are appended to the same
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using Common;

namespace Prirodor.Logic.Implementations.Xsd
{
    /// <summary>
    /// Represents an XSD validator.
    /// </summary>
    public sealed class XsdValidator
    {
        private readonly byte[] sourceCode;
        private readonly List<XsdValidationResult> results;
        private readonly XsdSchemaSet schemaSet;
        
        public XsdValidationResult[] Results { get { return this.results.ToArray(); } }
        
        public XsdValidator(byte[] sourceCode, XsdSchemaSet schemaSet)
        {
            if (sourceCode == null) throw new ArgumentNullException(nameof(sourceCode));
            if (sourceCode.Length == 0) throw new ArgumentEmptyException(nameof(sourceCode));
            this.sourceCode = sourceCode;
            this.results = new List<XsdValidationResult>();
            this.schemaSet = schemaSet ?? throw new ArgumentNullException(nameof(schemaSet));
        }
        /// <summary>
        /// Exceptions, such as malformed XML or a schema that fails to load, come back through
        /// validatingError instead of being thrown; schema problems go to Results.
        /// </summary>
        public void Validate(out string validatingError)
        {
            validatingError = null;
            try
            {
                var set = new XmlSchemaSet();
                set.XmlResolver = new XmlResolver(this.schemaSet);
                foreach (var file in this.schemaSet.Files)
                {
                    // Files with a URI are added only when another schema imports them through the
                    // resolver.
                    if (file.Uri == null)
                    {
                        set.Add(file.Namespace, XmlReader.Create(new MemoryStream(file.Content)));
                    }
                }
                var document = XDocument.Load(new MemoryStream(this.sourceCode), LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
                // Supplying a handler makes the validator report problems as events instead of
                // throwing.
                document.Validate(set, (a, b) => this.results.Add(new XsdValidationResult(b)));
            }
            catch (Exception e)
            {
                validatingError = e.Message;
            }
        }

        private class XmlResolver : XmlUrlResolver
        {
            private readonly XsdSchemaSet set;

            public XmlResolver(XsdSchemaSet set)
            {
                this.set = set;
            }
            public override object GetEntity(Uri uri, string role, Type ofObjectToReturn)
            {
                return this.set.ResolveEntity(uri);
            }
            public override Uri ResolveUri(Uri baseUri, string relativeUri)
            {
                // If the relative URI matches no file URI in the set, the default URL resolution
                // is used.
                return this.set.ResolveUri(relativeUri) ?? base.ResolveUri(baseUri, relativeUri);
            }
        }
    }
}
