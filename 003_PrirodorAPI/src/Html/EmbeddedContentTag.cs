/*
 * Tag kind of embedded content found on a page, such as iframe, object, embed, video or audio.
 * None is the zero default.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Html
{
    public enum EmbeddedContentTag
    {
        [XmlEnum(Name = "None")]
        None,

        [Display(ResourceType = typeof(ApiResources), Name = "EmbeddedContentTag_Iframe")]
        [XmlEnum(Name = "Iframe")]
        Iframe,

        [Display(ResourceType = typeof(ApiResources), Name = "EmbeddedContentTag_Object")]
        [XmlEnum(Name = "Object")]
        Object,

        [Display(ResourceType = typeof(ApiResources), Name = "EmbeddedContentTag_Embed")]
        [XmlEnum(Name = "Embed")]
        Embed,

        [Display(ResourceType = typeof(ApiResources), Name = "EmbeddedContentTag_Video")]
        [XmlEnum(Name = "Video")]
        Video,

        [Display(ResourceType = typeof(ApiResources), Name = "EmbeddedContentTag_Audio")]
        [XmlEnum(Name = "Audio")]
        Audio,

        /// <summary>
        /// IMG, CSS and HTML have neither Display nor XmlEnum attributes, so they serialize under
        /// their member names and have no localized label.
        /// </summary>
        IMG,
        CSS,
        HTML
    }
}
