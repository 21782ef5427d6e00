using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Common
{
    /// <summary>
    /// Common tools for the work with <see cref="XmlDocument"/>s, <see cref="XElement"/>s and <see cref="XAttribute"/>s
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// Returns the name as written in the source, "prefix:local" when the element's namespace
        /// is bound to a prefix, else the bare local name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOriginalName(this XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // A namespace with no prefix in scope, including a default namespace, yields null or
            // empty and falls through to the local name.
            string prefix = element.GetPrefixOfNamespace(element.Name.Namespace);
            if (string.IsNullOrEmpty(prefix))
            {
                return element.Name.LocalName;
            }

            return string.Join(":", new[] { prefix, element.Name.LocalName });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOriginalName(this XAttribute attribute)
        {
            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            // Parent is not checked here, so a detached attribute makes this line throw rather
            // than fall back to the local name.
            string prefix = attribute.Parent.GetPrefixOfNamespace(attribute.Name.Namespace);
            if (string.IsNullOrEmpty(prefix))
            {
                return attribute.Name.LocalName;
            }

            return string.Join(":", new[] { prefix, attribute.Name.LocalName });
        }

        /// <summary>
        /// Get the InnerText meaning all the InnerText of the decendents recursively, just like it is in <see cref="XmlNode"/>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InnerText(this XElement el)
        {
            // Each text node is followed by CRLF; the trailing separator is removed below, so "a"
            // and "b" give "a\r\nb".
            const string separator = "\r\n";
            StringBuilder sb = new StringBuilder();
            // Only Text nodes are taken, so CDATA sections are left out of the result.
            foreach (XNode txt in el.DescendantNodes().Where(x => x.NodeType == XmlNodeType.Text))
            {
                sb.Append(((XText)txt).Value);
                sb.Append(separator);
            }

            // Empty when there is no text node, so there is nothing to trim.
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - separator.Length, separator.Length);
            }

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InnerHtml(this XElement el)
        {
            // Concatenates each child node's string form, giving the markup between the tags
            // without the element's own tags.
            return string.Concat(el.Nodes());
        }

        /// <summary>
        /// Gets the absolute XPath to given <see cref="XElement"/>.
        /// </summary>
        /// <param name="element">The <see cref="XElement"/> to get the absolute XPath for.</param>
        /// <returns>The absolute XPath for a given element.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAbsoluteXPath(this XNode element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Ancestors are listed nearest first, so they are reversed to build the path from the
            // root down, then the node's own step is appended.
            return string.Concat(
                string.Concat(element.Ancestors()
                    .Select(GetNodeStep)
                    .Reverse()
                    .ToArray()),
                GetNodeStep(element));
        }

        /// <summary>
        /// Gets the absolute XPath to given <see cref="XAttribute"/>.
        /// </summary>
        /// <param name="attribute">The <see cref="XAttribute"/> to get the absolute XPath for.</param>
        /// <returns>The absolute XPath for a given attribute.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAbsoluteXPath(this XAttribute attribute)
        {
            // An attribute with no parent has no path, so only its bare name is returned.
            if (attribute.Parent == null)
            {
                return attribute.Name.LocalName;
            }

            string parentXPath = GetAbsoluteXPath(attribute.Parent) + "/";

            // The parent path is followed by "/" and then "@name"; an attribute name is unique on
            // its element, so no position is needed.
            string suffix = "@" + attribute.Name.LocalName;

            return parentXPath + suffix;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatXml(string xml, Encoding encoding, bool format)
        {
            // The stream is never disposed; it is only read back through ToArray below.
            MemoryStream ms = new MemoryStream(); 
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(xml);
            
            // With format off, XmlWriter defaults are used apart from the encoding, which matches
            // the decoding below.
            XmlWriterSettings settings = format ? new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace,
                Encoding = encoding
            } : new XmlWriterSettings { Encoding = encoding };

            using (XmlWriter writer = XmlWriter.Create(ms, settings))
            {
                doc.Save(writer);
            }

            // The writer may emit a preamble for the encoding, and it is decoded along with the
            // rest.
            return encoding.GetString(ms.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetNodeName(XNode node)
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Element:
                    return ((XElement)node).Name.LocalName;
                // CDATA shares text() with Text because XPath does not tell the two apart.
                case XmlNodeType.Text:
                case XmlNodeType.CDATA:
                    return "text()";
                case XmlNodeType.ProcessingInstruction:
                case XmlNodeType.Comment:
                case XmlNodeType.DocumentType:
                    return "node()";
                case XmlNodeType.Document:
                    // Reached only when a document node is passed in; Ancestors never returns the
                    // document.
                    return "/";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetNodePosition(XNode element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // A node with no parent element, such as the root, gets -1 so its step carries no
            // index.
            if (element.Parent == null)
            {
                return -1;
            }

            // Positions count only the siblings that the node's own step would also select.
            int position = 1;
            string name = GetNodeName(element);

            foreach (XNode node in element.Parent.Nodes())
            {
                if (node == element)
                {
                    return position;
                }

                if (name == "node()" || GetNodeName(node) == name)
                {
                    ++position;
                }
            }

            // Reached only if the parent's child list does not contain the node.
            throw new InvalidOperationException("An child node that is not a child node of their parent node was found");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetNodeStep(XNode node)
        {
            int position = GetNodePosition(node);
            string name = GetNodeName(node);

            if (position != -1)
            {
                // "/name[n]" with the number formatted invariantly, so the path is the same under
                // any culture.
                return string.Format("/{0}[{1}]", name, position.ToString(CultureInfo.InvariantCulture));
            }

            return "/" + name;
        }
    }
}
