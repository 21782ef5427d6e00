namespace Prirodor.API.Reports
{
    /// <summary>
    /// Page number horizontal position options
    /// </summary>
    public enum PageNumberHorizontalPosition
    {
        /// <summary>
        /// Left
        /// </summary>
        [XmlEnumValue(0)]
        Left,

        /// <summary>
        /// Center
        /// </summary>
        [XmlEnumValue(1)]
        Center,

        /// <summary>
        /// Right
        /// </summary>
        [XmlEnumValue(2)]
        Right
    }
}
