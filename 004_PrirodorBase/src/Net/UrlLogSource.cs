/*
 * Names the origin of a logged URL request, giving each member a localized display name and an XML
 * value.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Common.Res;

namespace Prirodor.Base.Net {
    public enum UrlLogSource {
        /// <summary>
        /// Members carry no explicit numbers, so they run from Internal as 0 to Browser as 3, and
        /// each XmlEnumValue takes that position; reordering members changes these values.
        /// </summary>
        [XmlEnumValue((int) Internal)]
        [Display(Name = nameof(CommonResources.UrlLogSource_Internal), ResourceType = typeof(CommonResources))]
        Internal,
        [XmlEnumValue((int) Utilization)]
        [Display(Name = nameof(CommonResources.UrlLogSource_Utilization), ResourceType = typeof(CommonResources))]
        Utilization,
        [Display(Name = nameof(CommonResources.UrlLogSource_Analyzer), ResourceType = typeof(CommonResources))]
        [XmlEnumValue((int) Analyzer)]
        Analyzer,
        [Display(Name = nameof(CommonResources.UrlLogSource_Browser), ResourceType = typeof(CommonResources))]
        [XmlEnumValue((int) Browser)]
        Browser
    }
}
