/*
 * Lists the reasons a URL can be skipped. Each reason carries a display-name key looked up in
 * ApiResources and an explicit XmlEnumValue number.
 */
using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Load
{
    /// <summary>
    /// The XmlEnumValue numbers 0 to 3 match both the declaration order and the enum's implicit
    /// underlying values.
    /// </summary>
    public enum SkippedUrlType
    {
        [Display(Name = "SkippedUrlType_IndexRestriction", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(0)]
        IndexRestriction,

        [Display(Name = "SkippedUrlType_Redirect", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(1)]
        Redirect,

        [Display(Name = "SkippedUrlType_UnsupportedContentType", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(2)]
        UnsupportedContentType,

        [Display(Name = "SkippedUrlType_DuplicateUrl", ResourceType = typeof(ApiResources))]
        [XmlEnumValue(3)]
        DuplicateUrl
    }
}
