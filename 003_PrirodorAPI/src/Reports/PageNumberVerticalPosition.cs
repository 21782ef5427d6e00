namespace Prirodor.API.Reports
{
    /// <summary>
    /// Page number vertical position options
    /// </summary>
    public enum PageNumberVerticalPosition
    {
        /// <summary>
        /// Top
        /// </summary>
        [XmlEnumValue(0)]
        Top,

        /// <summary>
        /// Bottom
        /// </summary>
        [XmlEnumValue(1)]
        Bottom
    }
}
