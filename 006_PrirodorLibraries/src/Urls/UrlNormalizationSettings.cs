using Prirodor.API;
using System;
using System.ComponentModel.DataAnnotations;
using CR = Common.Res;

namespace Prirodor.Libraries.Urls
{
    /// <summary>
    /// Bit flags, one bit per rule. The group members are unions of those bits:
    /// UsuallyPreserveSemantics = 1, ChangeSemantics = bits 1 to 9 = 1022, All = 1023. A new rule
    /// is left out of All until it is ORed into one of the groups.
    /// </summary>
    [Flags]
    public enum UrlNormalizationSettings
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// All settings
        /// </summary>
        All = UsuallyPreserveSemantics | ChangeSemantics,
        /// <summary>
        /// Settings that usually preserve semantics
        /// </summary>
        UsuallyPreserveSemantics = AddTrailingSlash,
        /// <summary>
        /// Settings that changes semantics
        /// </summary>
        ChangeSemantics = RemoveDirectoryIndex | RemoveTheFragment | ReplaceIpWithDomainName | LimitProtocols | RemoveDuplicateSlashes | AddWwwAsTheFirstDomainLabel | SortTheQueryParameters | RemoveUnusedQueryVariables | RemoveTheQuestionMarkWhenTheQueryIsEmpty,
        /// <summary>
        /// Add trailing slash at the end if needed.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_AddTrailingSlash")]
        AddTrailingSlash = 1 << 0,
        /// <summary>
        /// Removes the results of the directory indexing.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_RemoveDirectoryIndex")]
        RemoveDirectoryIndex = 1 << 1,
        /// <summary>
        /// Removes the fragment (if specified).
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_RemoveTheFragment")]
        RemoveTheFragment = 1 << 2,
        /// <summary>
        /// Replaces IP with domain name.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_ReplaceIpWithDomainName")]
        ReplaceIpWithDomainName = 1 << 3,
        /// <summary>
        /// Limits the protocol names to only two protocol names: "http" and "https".
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_LimitProtocols")]
        LimitProtocols = 1 << 4,
        /// <summary>
        /// Removes duplicate slashes.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_RemoveDuplicateSlashes")]
        RemoveDuplicateSlashes = 1 << 5,
        /// <summary>
        /// "www" will be added as the domain if none is given.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_AddWwwAsTheFirstDomainLabel")]
        AddWwwAsTheFirstDomainLabel = 1 << 6,
        /// <summary>
        /// Sorts the query parameters alphabetically.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_SortTheQueryParameters")]
        SortTheQueryParameters = 1 << 7,
        /// <summary>
        /// Removes unused query parameters.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_RemoveUnusedQueryVariables")]
        RemoveUnusedQueryVariables = 1 << 8,
        /// <summary>
        /// Removes the question mark if the query is empty.
        /// </summary>
        [Display(ResourceType = typeof(CR.CommonResources), Name = "UrlNormalizationSettings_RemoveTheQuestionMarkWhenTheQueryIsEmpty")]
        RemoveTheQuestionMarkWhenTheQueryIsEmpty = 1 << 9
    }
}
