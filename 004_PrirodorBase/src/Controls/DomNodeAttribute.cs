/*
 * Holds one attribute of a markup element. Name, value and the minimization flag are fixed at
 * construction, while line, column, stream range and XPath are set afterwards. OuterXml renders
 * the attribute as it appears inside a tag.
 */
using System;
using Prirodor.API.Analysis;

namespace Prirodor.Base.Controls
{
    public sealed class DomNodeAttribute
    {
        private readonly string name;
        private readonly string value;
        /// <summary>
        /// When true, an attribute with a null or empty value is written as its bare name.
        /// </summary>
        private readonly bool minimizationAllowed;    

        private int lineNumber;
        private int columnNumber;
        private StreamPosition streamPosition;
        private string xPath;

        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get { return value; }
        }

        public bool MinimizationAllowed
        {
            get { return minimizationAllowed; }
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

        public StreamPosition StreamPosition
        {
            get { return streamPosition; }
            set { streamPosition = value; }
        }

        public string XPath
        {
            get { return xPath; }
            set { xPath = value; }
        }

        public string OuterXml
        {
            get
            {
                // Example: Name "disabled" with Value "" gives "disabled" when minimization is
                // allowed. Without it the result is disabled="", and a null Value also produces
                // empty quotes.
                if (MinimizationAllowed && String.IsNullOrEmpty(Value))
                    return String.Format("{0}", Name);
                return String.Format("{0}=\"{1}\"", Name, Value);
            }
        }

        /// <summary>
        /// The location properties start at their default values and are set by whoever builds the
        /// attribute.
        /// </summary>
        public DomNodeAttribute(string name, string value, bool minimizationAllowed)
        {
            this.name = name;
            this.value = value;
            this.minimizationAllowed = minimizationAllowed;
        }
    }
}
