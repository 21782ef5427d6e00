/*
 * Runs XPath 1.0 queries against XML text so that plain element names in the query also match
 * elements in the root element's default namespace. Select checks both strings, parses the XML,
 * and collects the namespaces in scope at the root (GetNamespaces) and the root's own namespace
 * URI (GetMainNamespaceUri). It registers these in an XmlNamespaceManager. When the root has a
 * namespace, Select binds it to the prefix "___" and rewrites the query with PrepareXPath, which
 * uses SplitSteps to cut the path into steps. The XML is parsed three times, once by Select and
 * once by each helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Common
{
    public static class XPathHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValid(string xpath)
        {
            // Null, empty or whitespace-only input counts as invalid without being compiled.
            if (string.IsNullOrWhiteSpace(xpath))
            {
                return false;
            }

            try
            {
                // Compile only checks the expression's syntax, and any exception thrown here,
                // whatever its type, is treated as invalid.
                XPathExpression.Compile(xpath);
            }
            catch
            {
                return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XPathNavigator[] Select(string xml, string xpath)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                throw new ArgumentNullOrWhiteSpaceException("xml");
            }

            if (string.IsNullOrWhiteSpace(xpath))
            {
                throw new ArgumentNullOrWhiteSpaceException("xpath");
            }

            if (!IsValid(xpath))
            {
                throw new ArgumentNotValidException("xpath");
            }

            List<XPathNavigator> result = new List<XPathNavigator>();

            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                XPathDocument doc = new XPathDocument(ms);
                XPathNavigator navigator = doc.CreateNavigator();
                
                IDictionary<string, string> namespaces = GetNamespaces(xml);
                // This is empty when the root element has no namespace, and then the query is left
                // unchanged.
                string uri = GetMainNamespaceUri(xml);

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(navigator.NameTable);
                if (!string.IsNullOrEmpty(uri))
                {
                    // In XPath 1.0 an unprefixed name matches only elements in no namespace, so
                    // the default namespace needs a prefix. For example, with root <a
                    // xmlns="urn:x">, "/a/b" becomes "/___:a/___:b".
                    nsmgr.AddNamespace("___", uri);
                    xpath = PrepareXPath(xpath, "___");
                }

                foreach (KeyValuePair<string, string> kvp in namespaces)
                {
                    // The empty key is the default namespace, which "___" already covers. The
                    // "xml" prefix is skipped, so only prefixes declared in the document are
                    // added.
                    if (string.IsNullOrEmpty(kvp.Key) || kvp.Key == "xml")
                    {
                        continue;
                    }

                    nsmgr.AddNamespace(kvp.Key, kvp.Value);
                }

                XPathNodeIterator iterator = navigator.Select(xpath, nsmgr);
                while (iterator.MoveNext())
                {
                    // MoveNext moves the same Current navigator, so each result is cloned to keep
                    // its own position.
                    XPathNavigator clone = iterator.Current.Clone();
                    result.Add(clone);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Prepares the xpath by adding the namespace prefix to each step that starts with an element name not followed by ':' or '('
        /// </summary>
        /// <param name="xpath">The XPath to prefer.</param>
        /// <param name="mainNamespace">The namespace to add.</param>
        /// <returns>The prepared xpath.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PrepareXPath(string xpath, string mainNamespace)
        {
            if (string.IsNullOrWhiteSpace(xpath))
            {
                throw new ArgumentNullOrWhiteSpaceException("xpath");
            }

            if (string.IsNullOrWhiteSpace(mainNamespace))
            {
                throw new ArgumentNullOrWhiteSpaceException("mainNamespace");
            }

            if (!IsValid(xpath))
            {
                throw new ArgumentNotValidException("xpath");
            }

            // The path is split on "/" only outside predicates and string literals; steps inside
            // parentheses, as in "(//a/b)[1]", are still split and prefixed.
            string[] parts = SplitSteps(xpath);

            // The index lets a step be replaced in the array, because the foreach variable cannot
            // be assigned.
            int index = -1;
            foreach (string part in parts)
            {
                ++index;

                // Only steps that begin with a letter are changed. Empty parts from "/" or "//",
                // and steps such as ".", "..", "@id" and "*", stay as they are.
                if (string.IsNullOrEmpty(part) || !char.IsLetter(part[0]))
                {
                    continue;
                }

                Match elementMatch = ElementNamePattern.Match(part);
                if (!elementMatch.Success)
                {
                    continue;
                }

                // For "b[1]" the match is "b" and the next character is '[', so the step becomes
                // "___:b[1]". For "ns:b" or "child::b" a ':' follows the match, and for "text()" a
                // '(' follows it, so these are left alone.
                int matchLength = elementMatch.Value.Length;
                if (part.Length != matchLength)
                {
                    char lastchar = part[matchLength];
                    if (lastchar == ':' || lastchar == '(')
                    {
                        continue;
                    }
                }

                parts[index] = mainNamespace + ":" + part;
            }

            // Empty parts rejoin as a leading "/" or as "//", which keeps the original axes.
            return string.Join("/", parts);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMainNamespaceUri(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                throw new ArgumentNullOrWhiteSpaceException("xml");
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            if (doc.DocumentElement == null)
            {
                throw new ArgumentNotValidException("xml");
            }

            return doc.DocumentElement.NamespaceURI;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDictionary<string, string> GetNamespaces(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                throw new ArgumentNullOrWhiteSpaceException("xml");
            }

            XPathNavigator navigator = XDocument.Parse(xml).CreateNavigator();
            // Namespaces are read at the root element, so declarations made only on deeper
            // elements are not returned.
            navigator.MoveToFollowing(XPathNodeType.Element);
            return navigator.GetNamespacesInScope(XmlNamespaceScope.All);
        }

        private static string[] SplitSteps(string xpath)
        {
            List<string> parts = new List<string>();
            StringBuilder current = new StringBuilder();
            int depth = 0;
            // While quote holds an opening quote character, all other characters, including '/'
            // and brackets, are copied as literal text; '\0' means the scan is outside a literal.
            char quote = '\0';
            foreach (char c in xpath)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '[')
                {
                    ++depth;
                }
                else if (c == ']' && depth > 0)
                {
                    --depth;
                }
                else if (c == '/' && depth == 0)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                    continue;
                }

                current.Append(c);
            }

            // The last segment is always added. For example, "/a[b/c]/d" yields "", "a[b/c]" and
            // "d", and a trailing '/' yields an empty final part.
            parts.Add(current.ToString());
            return parts.ToArray();
        }

        /// <summary>
        /// The name must start with an underscore or a word character, followed by word characters,
        /// '-' or '.'. \w already includes digits and the underscore.
        /// </summary>
        private static readonly Regex ElementNamePattern = new Regex(@"^[_\w][_\-.\w\d]*", RegexOptions.Compiled);
    }
}
