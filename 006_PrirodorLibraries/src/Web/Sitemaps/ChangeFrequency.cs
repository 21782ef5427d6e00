using Prirodor.API;

namespace Prirodor.Libraries.Web.Sitemaps
{

    /// <summary>
    /// Sitemap page change frequency (based on https://www.sitemaps.org/protocol.html, Change frequencies)
    /// </summary>
    public enum ChangeFrequency
    {
        /// <summary>
        /// Changes every time accessed
        /// </summary>
        [XmlEnumValue(0)]
        always,

        /// <summary>
        /// Changes hourly
        /// </summary>
        [XmlEnumValue(1)]
        hourly,

        /// <summary>
        /// Changes daily
        /// </summary>
        [XmlEnumValue(2)]
        daily,

        /// <summary>
        /// Changes weekly
        /// </summary>
        [XmlEnumValue(3)]
        weekly,

        /// <summary>
        /// Changes monthly
        /// </summary>
        [XmlEnumValue(4)]
        monthly,

        /// <summary>
        /// Changes yearly
        /// </summary>
        [XmlEnumValue(5)]
        yearly,

        /// <summary>
        /// Page never changes
        /// </summary>
        [XmlEnumValue(6)]
        never
    }
}
