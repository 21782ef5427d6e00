/*
 * Holds one node of a parsed markup tree. A node is an element, text, comment or document root,
 * and it carries its attributes, its source line, column and stream range, its XPath and its
 * stored inner HTML and text. Output renders a single node, and GenerateRecursively renders a
 * whole subtree with tab indentation. GetChildrenRecursively, SearchByPosition and HasAncestor
 * walk the tree. Children and Parent are kept separately by callers: downward walks read Children,
 * and HasAncestor climbs through Parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Prirodor.API.Analysis;

namespace Prirodor.Base.Controls
{
    public sealed class DomNode
    {
        /// <summary>
        /// Both lists are created once and returned directly by Children and Attributes, so callers
        /// change them in place. Adding a node to Children does not set that node's Parent.
        /// </summary>
        private readonly List<DomNode> children;
        private readonly List<DomNodeAttribute> attributes;

        private string header;
        private string name;
        private DomNodeType type;
        private string xPath;
        private StreamPosition streamPosition;
        /// <summary>
        /// When true, an element with no children still renders as an open tag followed by a
        /// separate closing tag, never as "/&gt;".
        /// </summary>
        private bool cantSelfClose;

        private DomNode parent;

        private int lineNumber;
        private int columnNumber;

        private string innerHtml;
        private string innerText;

        public DomNode()
        {
            children = new List<DomNode>();
            attributes = new List<DomNodeAttribute>();
        }

        public string Header
        {
            get { return header; }
            set { header = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DomNodeType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string XPath
        {
            get { return xPath; }
            set { xPath = value; }
        }

        public StreamPosition StreamPosition
        {
            get { return streamPosition; }
            set { streamPosition = value; }
        }

        public bool CantSelfClose
        {
            get { return cantSelfClose; }
            set { cantSelfClose = value; }
        }

        public DomNode Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public int LineNumber
        {
            get { return lineNumber; }
            set { lineNumber = value; }
        }

        public int ColumnNumber
        {
            get { return columnNumber; }
            set { columnNumber = value; }
        }

        public string InnerHtml
        {
            get { return innerHtml; }
            set { innerHtml = value; }
        }

        public string InnerText
        {
            get { return innerText; }
            set { innerText = value; }
        }

        public List<DomNode> Children
        {
            get { return children; }
        }

        public bool HasChildren
        {
            get { return children.Count > 0; }
        }

        public List<DomNodeAttribute> Attributes
        {
            get { return attributes; }
        }

        public bool HasAttributes
        {
            get { return attributes.Count > 0; }
        }

        /// <summary>
        /// Walks the tree lazily, depth first: each child is yielded before its own descendants.
        /// The node itself is not yielded. Each level adds one nested iterator, so cost grows with
        /// tree depth.
        /// </summary>
        public IEnumerable<DomNode> GetChildrenRecursively()
        {
            foreach (DomNode node in Children)
            {
                yield return node;
                foreach (DomNode childNode in node.GetChildrenRecursively())
                    yield return childNode;
            }
        }

        /// <summary>
        /// Comment, text and document nodes render as their Header unchanged. Only elements are
        /// built from Header and attributes, and any other Type value throws.
        /// </summary>
        public string Output(bool endTag = true)
        {
            switch (Type)
            {
                case DomNodeType.Document:
                    return Header;
                case DomNodeType.Element:
                    return GenerateTagValue(endTag);
                case DomNodeType.Comment:
                    return Header;
                case DomNodeType.Text:
                    return Header;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public string GenerateRecursively(int indent = 0)
        {
            var builder = new StringBuilder();
            // The document root emits no line of its own. Setting indent to -1 lets its children
            // start at column zero.
            if (Type != DomNodeType.Document)
            {
                builder.Append(new string('\t', indent));
                // Passing false renders only the opening tag, because the closing tag is written
                // after the children below.
                builder.Append(Output(false));
                builder.AppendLine();
            }
            else
                indent = -1;

            foreach (DomNode node in Children)
                builder.Append(node.GenerateRecursively(indent + 1));

            // The check matches GenerateTagValue's choice between ">" and "/>", so a self-closed
            // tag never gets a second closing tag. Example: a div with one childless span yields
            // "<div>", a tab plus "<span/>", then "</div>", each on its own line.
            if (HasChildren || CantSelfClose)
            {
                if (Type != DomNodeType.Document)
                {
                    builder.Append(new string('\t', indent));
                    builder.AppendFormat("</{0}>", Header);
                    builder.AppendLine();
                }
            }

            return builder.ToString();
        }

        public override string ToString()
        {
            return Header;
        }

        public DomNode SearchByPosition(int position)
        {
            // A position past this node's end excludes the node and its whole subtree.
            if (position > StreamPosition.EndPosition)
                return null;
            // This node matches on its exact start, on any position up to the end of its last
            // attribute, or, for a leaf only, on any position after the start through the end
            // inclusive. Otherwise children are tried in order and the first non-null result is
            // returned.
            if (StreamPosition.Position.Equals(position) || (Attributes.Any() && Attributes.Last().StreamPosition.EndPosition >= position) || (!HasChildren && StreamPosition.Position < position && position <= StreamPosition.EndPosition))
                return this;
            foreach (DomNode child in Children)
            {
                DomNode node = child.SearchByPosition(position);
                if (node != null)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Compares Name, not Header, with an ordinal case-insensitive check. The walk starts at
        /// Parent, so the node's own name never counts, and a node without a parent returns false.
        /// </summary>
        public bool HasAncestor(string name)
        {
            DomNode tempParent = Parent;
            while (tempParent != null)
            {
                if (String.Equals(tempParent.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;
                tempParent = tempParent.Parent;
            }
            return false;
        }

        private string GenerateTagValue(bool endTag)
        {
            if (Type != DomNodeType.Element)
                throw new InvalidOperationException("Incorrect node type.");

            var builder = new StringBuilder();

            // Header serves as the tag name in both the opening tag and the closing tag.
            builder.Append("<");
            builder.Append(Header);

            foreach (DomNodeAttribute domNodeAttribute in Attributes)
            {
                builder.Append(" ");
                builder.Append(domNodeAttribute.OuterXml);
            }

            // Example: Header "p", one attribute class="a", one child, endTag true gives <p
            // class="a"></p>. Header "br" with no children and CantSelfClose false gives <br/>.
            if (HasChildren || CantSelfClose)
            {
                builder.Append(">");
                if (endTag)
                    builder.AppendFormat("</{0}>", Header);
            }
            else
                builder.Append("/>");

            return builder.ToString();
        }
    }
}
