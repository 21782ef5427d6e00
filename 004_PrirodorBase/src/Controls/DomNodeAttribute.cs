using System;
using Prirodor.API.Analysis;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// One attribute of a node. Values are written as they stand, with no escaping.
    /// </summary>
    public sealed class DomNodeAttribute
    {
        private readonly string key;
        private readonly string name;
        private readonly bool minimizationAllowed;    

        private int lineNumber;
        private int columnNumber;
        private StreamPosition streamPosition;
        private string xPath;

        /// <summary>
        /// Name is backed by the field key and Value by the field name, following the constructor's
        /// parameter order.
        /// </summary>
        public string Name
        {
            get { return key; }
        }

        public string Value
        {
            get { return name; }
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
                // A minimizable attribute with a null or empty value is written as its bare name,
                // for example "checked", and not as checked="".
                if (MinimizationAllowed && String.IsNullOrEmpty(Value))
                    return String.Format("{0}", Name);
                return String.Format("{0}=\"{1}\"", Name, Value);
            }
        }

        public DomNodeAttribute(string key, string name, bool minimizationAllowed)
        {
            this.key = key;
            this.name = name;
            this.minimizationAllowed = minimizationAllowed;
        }
    }
}
