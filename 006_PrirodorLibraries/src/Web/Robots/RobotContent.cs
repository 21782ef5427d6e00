using System;
using System.ComponentModel;
using Prirodor.API;

namespace Prirodor.Libraries.Web.Robots
{

    /// <summary>
    /// Meta robot content attribute (based on http://www.robotstxt.org/meta.html)
    /// </summary>
    [Flags]
    public enum RobotContent
    {
        /// <summary>
        /// All
        /// </summary>
        [XmlEnumValue(0)]
        [Description("follow, index")]
        All = 0,

        /// <summary>
        /// Do not index
        /// </summary>
        [Description("noindex")]
        [XmlEnumValue(1)]
        NoIndex = 1,

        /// <summary>
        /// Do not follow links
        /// </summary>
        [XmlEnumValue(2)]
        [Description("nofollow")]
        NoFollow = 2,

        /// <summary>
        /// No
        /// </summary>
        [Description("none")]
        [XmlEnumValue(3)]
        None = 3,

        /// <summary>
        /// Do not show snippet
        /// </summary>
        [XmlEnumValue(4)]
        [Description("nosnippet")]
        NoSnippet = 4,

        /// <summary>
        /// NOODP
        /// </summary>
        [Description("noodp")]
        [XmlEnumValue(8)]
        NoODP = 8,
                
        /// <summary>
        /// No archive
        /// </summary>
        [XmlEnumValue(16)]
        [Description("noarchive")]
        NoArchive = 16,

        /// <summary>
        /// No image index
        /// </summary>
        [Description("noimageindex")]
        [XmlEnumValue(32)]
        NoImageIndex = 32,

        /// <summary>
        /// Not available after specified time
        /// </summary>
        [Description("unavailable_after")]
        [XmlEnumValue(64)]
        UnavailableAfter = 64
    }
}
