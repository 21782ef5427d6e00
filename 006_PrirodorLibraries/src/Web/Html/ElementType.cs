using Prirodor.API;

namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    /// Type of HTML element
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [XmlEnumValue(0)]
        Unknown = 0,

        /// <summary>
        /// Title element
        /// </summary>
        [XmlEnumValue(1)]
        Title = 1,

        /// <summary>
        /// Meta element
        /// </summary>
        [XmlEnumValue(2)]
        Meta = 2,

        /// <summary>
        /// Heading element
        /// </summary>
        [XmlEnumValue(3)]
        Heading = 3,

        /// <summary>
        /// Link element
        /// </summary>
        [XmlEnumValue(4)]
        Link = 4,

        /// <summary>
        /// Image element
        /// </summary>
        [XmlEnumValue(5)]
        Image = 5,

        /// <summary>
        /// Text element
        /// </summary>
        [XmlEnumValue(6)]
        Text = 6,

        /// <summary>
        /// Div element
        /// </summary>
        [XmlEnumValue(7)]
        Div = 7,

        /// <summary>
        /// Span element
        /// </summary>
        [XmlEnumValue(8)]
        Span = 8
    }
}
