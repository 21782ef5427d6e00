/*
 * Builds the searchable tree entry for project settings: one group holding fourteen child
 * sections, each tied to a settings pane type, a ProjectSettingsGroup tag and an array of keyword
 * strings. Build adds the group and then, inside AddChildren, registers every child in turn,
 * calling one private keyword method per section. Each keyword method makes a fresh array from
 * CommonResources labels, from GetKeywords<T>() for an enum or settings type, or from
 * GetConstKeywords on the nested Codes class. The class holds no fields of its own; the only value
 * it hands the base is the section color given in the constructor.
 */
using System.Collections.Generic;
using Common.Res;
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Warnings;

namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Sealed, so the section list and its keywords can only change by editing Build and the
    /// keyword methods here.
    /// </summary>
    public sealed class ProjectSettingsNodesBuilder : ANodesBuilder
    {
        /// <summary>
        /// String constants that are searchable as warning keywords; it declares none.
        /// </summary>
        private static class Codes
        {
        }

        /// <summary>
        /// Passes the project settings section color to ANodesBuilder, so every node built here
        /// uses that one color.
        /// </summary>
        public ProjectSettingsNodesBuilder()
        	: base(Prirodor.Base.AppColors.ProjectSettingsSectionColor)
        {
        }

        /// <summary>
        /// Adds one group whose children are set up in the AddChildren callback; nothing is added
        /// outside that callback.
        /// </summary>
        protected override void Build()
        {
            // The group is tagged with SectionNode.KeywordAdvanced and given
            // priority 3, so the whole project settings group carries both
            // regardless of which child section matches a search.
            AddGroup(CommonResources.Title_ProjectSettings, VectorIcon.ProjectSettings).SetPriority(3).SetTag(SectionNode.KeywordAdvanced).AddChildren(entity =>
            {
                // Each child gets the same four steps: Add with a title, a pane type and null,
                // then a ProjectSettingsGroup tag, then its keywords, then SetCantOpenInWindow.
                // The children are registered in the order of these calls. A new section needs its
                // own pane type, tag and keyword method, and should keep SetCantOpenInWindow like
                // all fourteen here. Each keyword method runs once for each call to Build.
                entity.Add(CommonResources.Title_UrlSource, typeof(UrlSourceSettingsPane), null).SetTag(ProjectSettingsGroup.UrlSource).AddKeywords(GetUrlSourceSettingsKeywords()).SetCantOpenInWindow();
                // The SEO section has the longest hand-written keyword list in this file; see
                // GetSeoSettingsKeywords.
                entity.Add(CommonResources.Title_Seo, typeof(SeoSettingsPane), null).SetTag(ProjectSettingsGroup.SEO).AddKeywords(GetSeoSettingsKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_Spellcheck, typeof(SpellcheckSettingsPane), null).SetTag(ProjectSettingsGroup.Spellcheck).AddKeywords(GetSpellcheckKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_DataExtraction, typeof(DataExtractionSettingsPane), null).SetTag(ProjectSettingsGroup.DataExtraction).AddKeywords(GetDataExtractionKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_Html, typeof(HtmlSettingsPane), null).SetTag(ProjectSettingsGroup.Html).AddKeywords(GetHtmlKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_LinksChecker, typeof(LinksCheckerSettingsPane), null).SetTag(ProjectSettingsGroup.LinksChecker).AddKeywords(GetLinksCheckerKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_UrlNormalization, typeof(UrlNormalizationSettingsPane), null).SetTag(ProjectSettingsGroup.UrlNormalization).AddKeywords(GetUrlNormalizationKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_HttpHeaders, typeof(HttpHeadersSettingsPane), null).SetTag(ProjectSettingsGroup.HttpHeaders).AddKeywords(GetHttpKeywords()).SetCantOpenInWindow();
                // The Features keywords include ProjectSettings_IncludeKeywords, which is also in
                // the SEO list, so that label is a keyword of two sections.
                entity.Add(CommonResources.Title_Features, typeof(FeaturesSettingsPane), null).SetTag(ProjectSettingsGroup.Features).AddKeywords(GetFeaturesKeywords()).SetCantOpenInWindow();
                // The Warnings keywords combine two enums with the constants of Codes, so they may
                // differ from run to run only if those types change.
                entity.Add(CommonResources.Title_Warnings, typeof(WarningsSettingsPane), null).SetTag(ProjectSettingsGroup.Warnings).AddKeywords(GetWarningsKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_ContentTypes, typeof(ContentTypesSettingsPane), null).SetTag(ProjectSettingsGroup.ContentTypes).AddKeywords(GetContentTypesKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_AnalyzerSetup, typeof(AnalyzerSetupSettingsPane), null).SetTag(ProjectSettingsGroup.AnalyzerSetup).AddKeywords(GetAnalyzerSetupKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_Advanced, typeof(AdvancedSettingsPane), null).SetTag(ProjectSettingsGroup.Advanced).AddKeywords(GetAdvancedKeywords()).SetCantOpenInWindow();
                entity.Add(CommonResources.Title_Plugins, typeof(PluginsSettingsPane), null).SetTag(ProjectSettingsGroup.Plugins).AddKeywords(GetPluginsKeywords()).SetCantOpenInWindow();
            });
        }

        /// <summary>
        /// Three fixed labels for dictionaries, omitted words and tag exclusions. Building a List
        /// and then calling ToArray gives a new array on each call, so callers never share one
        /// instance.
        /// </summary>
        private static string[] GetSpellcheckKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_SpellcheckDictionaries,
                CommonResources.ProjectSettings_SpellcheckOmittedWords,
                CommonResources.ProjectSettings_SpellcheckTagExclusions
            }.ToArray();

        /// <summary>
        /// The order is fixed: first the entries from DataExtractionType, then the regex, XPath,
        /// tag and position labels. So a DataExtractionType with n entries gives an array of n + 4
        /// items.
        /// </summary>
        private static string[] GetDataExtractionKeywords()
        {
            var output = new List<string>();
            // Whatever GetKeywords<DataExtractionType>() returns goes in ahead of the labels.
            output.AddRange(GetKeywords<DataExtractionType>());
            output.Add(CommonResources.ProjectSettings_DataExtractionRegexDefinitions);
            output.Add(CommonResources.ProjectSettings_DataExtractionXPathDefinitions);
            output.Add(CommonResources.ProjectSettings_DataExtractionTagDefinitions);
            output.Add(CommonResources.ProjectSettings_DataExtractionPosition);
            return output.ToArray();
        }

        /// <summary>
        /// Only two labels, covering ignored tags and attributes and ignored global attributes and
        /// events.
        /// </summary>
        private static string[] GetHtmlKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_IgnoredTagsAndAttributes,
                CommonResources.ProjectSettings_IgnoredGlobalAttributesAndEvents
            }.ToArray();

        /// <summary>
        /// Three sets of type-derived entries come first, in the order ResourceType,
        /// DestinationType, LinksCheckerMode. Seven fixed labels follow. With a, b and c entries,
        /// the result holds a + b + c + 7 items.
        /// </summary>
        private static string[] GetLinksCheckerKeywords()
        {
            var output = new List<string>();
            output.AddRange(GetKeywords<ResourceType>());
            output.AddRange(GetKeywords<DestinationType>());
            output.AddRange(GetKeywords<LinksCheckerMode>());
            // These labels name the settings themselves, next to the values of the enums added
            // above.
            output.Add(CommonResources.ProjectSettings_LinksCheckerResourceTypes);
            output.Add(CommonResources.ProjectSettings_LinksCheckerDestinationTypes);
            output.Add(CommonResources.ProjectSettings_LinksCheckerMode);
            output.Add(CommonResources.ProjectSettings_LinksCheckerIdleTime);
            output.Add(CommonResources.ProjectSettings_LinksCheckerRequestTimeout);
            output.Add(CommonResources.ProjectSettings_LinksCheckerRepeatCount);
            output.Add(CommonResources.ProjectSettings_LinksCheckerSkipSourceUrls);
            return output.ToArray();
        }

        /// <summary>
        /// GetKeywords is called here on UrlNormalizationSettings rather than on an enum. Five
        /// labels follow it: normalization for analysis and source URLs, the settings themselves,
        /// directory indexes and removed variables.
        /// </summary>
        private static string[] GetUrlNormalizationKeywords()
        {
            var output = new List<string>();
            output.AddRange(GetKeywords<UrlNormalizationSettings>());
            output.Add(CommonResources.ProjectSettings_AnalysisUrlsNormalization);
            output.Add(CommonResources.ProjectSettings_SourceUrlsNormalization);
            output.Add(CommonResources.ProjectSettings_UrlNormalizationSettings);
            output.Add(CommonResources.ProjectSettings_UrlNormalizationDirectoryIndexes);
            output.Add(CommonResources.ProjectSettings_UrlNormalizationRemovedVariables);
            return output.ToArray();
        }

        /// <summary>
        /// Nine labels: the referer, seven standard request header names, and custom headers.
        /// </summary>
        private static string[] GetHttpKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_RefererUrl,
                CommonResources.ProjectSettings_Accept,
                CommonResources.ProjectSettings_AcceptEncoding,
                CommonResources.ProjectSettings_AcceptLanguage,
                CommonResources.ProjectSettings_Expect,
                CommonResources.ProjectSettings_Date,
                CommonResources.ProjectSettings_IfModifiedSince,
                CommonResources.ProjectSettings_RequestContentType,
                CommonResources.ProjectSettings_CustomHeaders
            }.ToArray();

        /// <summary>
        /// Thirty-two Include labels, sorted by the text after "ProjectSettings_Include". Put a new
        /// label in its sorted place to keep that order.
        /// </summary>
        private static string[] GetFeaturesKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_IncludeCertificates,
                CommonResources.ProjectSettings_IncludeChecksum,
                CommonResources.ProjectSettings_IncludeContentSize,
                CommonResources.ProjectSettings_IncludeContentTypes,
                CommonResources.ProjectSettings_IncludeCookies,
                CommonResources.ProjectSettings_IncludeDoctypes,
                CommonResources.ProjectSettings_IncludeDtd,
                CommonResources.ProjectSettings_IncludeDuplicateContent,
                CommonResources.ProjectSettings_IncludeEmails,
                CommonResources.ProjectSettings_IncludeEmbeddedContent,
                CommonResources.ProjectSettings_IncludeForms,
                CommonResources.ProjectSettings_IncludeHeaders,
                CommonResources.ProjectSettings_IncludeHeadings,
                CommonResources.ProjectSettings_IncludeHtmlSource,
                CommonResources.ProjectSettings_IncludeImages,
                CommonResources.ProjectSettings_IncludeInternalBacklinks,
                CommonResources.ProjectSettings_IncludeKeywords,
                CommonResources.ProjectSettings_IncludeLinks,
                CommonResources.ProjectSettings_IncludeLinksChecker,
                CommonResources.ProjectSettings_IncludeLoadingTime,
                CommonResources.ProjectSettings_IncludeMetaTags,
                CommonResources.ProjectSettings_IncludePlugins,
                CommonResources.ProjectSettings_IncludeRegexDataExtraction,
                CommonResources.ProjectSettings_IncludeResourceLinks,
                CommonResources.ProjectSettings_IncludeScripts,
                CommonResources.ProjectSettings_IncludeSeoTips,
                CommonResources.ProjectSettings_IncludeSpellcheck,
                CommonResources.ProjectSettings_IncludeStyles,
                CommonResources.ProjectSettings_IncludeTagDataExtraction,
                CommonResources.ProjectSettings_IncludeTargetKeywords,
                CommonResources.ProjectSettings_IncludeWarnings,
                CommonResources.ProjectSettings_IncludeXPathDataExtraction
            }.ToArray();

        /// <summary>
        /// Gathers entries from WarningCode, then WarningCategory, then Codes, and ends with the
        /// single Warnings label.
        /// </summary>
        private static string[] GetWarningsKeywords()
        {
            var output = new List<string>();
            output.AddRange(GetKeywords<WarningCode>());
            output.AddRange(GetKeywords<WarningCategory>());
            // Codes is passed as a Type because GetConstKeywords takes a Type instead of a type
            // argument. Any string constants later added to Codes reach only this section's
            // keywords.
            output.AddRange(GetConstKeywords(typeof(Codes)));
            output.Add(CommonResources.ProjectSettings_Warnings);
            return output.ToArray();
        }

        /// <summary>
        /// The SupportedContentType names come first, then the fixed labels.
        /// </summary>
        private static string[] GetContentTypesKeywords()
        {
            // After the content-type entries, the labels come mostly in pairs: an "all content
            // types" switch next to its list of chosen types. This holds for links, keywords and
            // spellcheck; analysis is paired with the plain ContentTypes label.
            var output = new List<string>();
            output.AddRange(GetKeywords<SupportedContentType>());
            output.Add(CommonResources.ProjectSettings_AnalyzeAllContentTypes);
            output.Add(CommonResources.ProjectSettings_ContentTypes);
            output.Add(CommonResources.ProjectSettings_CollectLinksInAllContentTypes);
            output.Add(CommonResources.ProjectSettings_CollectLinksContentTypes);
            output.Add(CommonResources.ProjectSettings_CollectKeywordsInAllContentTypes);
            output.Add(CommonResources.ProjectSettings_CollectKeywordsContentTypes);
            output.Add(CommonResources.ProjectSettings_CollectSpellcheckInAllContentTypes);
            output.Add(CommonResources.ProjectSettings_CollectSpellcheckContentTypes);
            return output.ToArray();
        }

        /// <summary>
        /// Twelve labels for the analyzer setup: encoding, cache policy, timeouts, limits, idle
        /// time, duplicate removal, skipping error pages, and three serialize options.
        /// </summary>
        private static string[] GetAnalyzerSetupKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_DefaultEncodingCodePage,
                CommonResources.ProjectSettings_CachePolicyLevel,
                CommonResources.ProjectSettings_RequestTimeout,
                CommonResources.ProjectSettings_DownloadBytesLimit,
                CommonResources.ProjectSettings_UrlsLimit,
                CommonResources.ProjectSettings_IdleTime,
                CommonResources.ProjectSettings_DownloadSpeedLimit,
                CommonResources.ProjectSettings_RemoveDuplicates,
                CommonResources.ProjectSettings_SkipAnalysisForErrorPages,
                CommonResources.ProjectSettings_SerializeHtml,
                CommonResources.ProjectSettings_SerializeNonHtml,
                CommonResources.ProjectSettings_SerializeXPaths
            }.ToArray();

        /// <summary>
        /// Nine labels for request options: method, redirects, read/write timeout, chunked sending,
        /// sent data, query string handling and scheme type.
        /// </summary>
        private static string[] GetAdvancedKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_RequestMethod,
                CommonResources.ProjectSettings_AllowAutoRedirect,
                CommonResources.ProjectSettings_MaximumAutomaticRedirections,
                CommonResources.ProjectSettings_ReadWriteTimeout,
                CommonResources.ProjectSettings_SendChunked,
                CommonResources.ProjectSettings_SentData,
                CommonResources.ProjectSettings_QueryString,
                CommonResources.ProjectSettings_AppendQueryString,
                CommonResources.ProjectSettings_SchemeType
            }.ToArray();

        /// <summary>
        /// Two labels: the plugin list and the plugin execution timeout.
        /// </summary>
        private static string[] GetPluginsKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_Plugins,
                CommonResources.ProjectSettings_PluginExecutionTimeout
            }.ToArray();

        /// <summary>
        /// The only keyword source for URL source settings is the UrlSourceType enum; if that enum
        /// yields nothing, this section has an empty keyword array and matches only by its title.
        /// </summary>
        private static string[] GetUrlSourceSettingsKeywords()
        {
            // A List is used here, like the other keyword builders, so more labels can be added
            // after the enum entries without changing how the array is returned.
            var output = new List<string>();
            output.AddRange(GetKeywords<UrlSourceType>());
            return output.ToArray();
        }

        /// <summary>
        /// Twenty-two entries. Lengths come in min/max pairs for title, meta description and H1 to
        /// H3, with a single max for URL length. The semantic URL options sit at the end.
        /// </summary>
        private static string[] GetSeoSettingsKeywords()
            => new List<string>
            {
                CommonResources.ProjectSettings_IncludeKeywords,
                CommonResources.ProjectSettings_SeoTips,
                CommonResources.ProjectSettings_TargetKeywords,
                CommonResources.ProjectSettings_CheckSemanticUrl,
                CommonResources.ProjectSettings_DuplicateContentAreas,
                CommonResources.ProjectSettings_MaxUrlLength,
                CommonResources.ProjectSettings_MinTitleLength,
                CommonResources.ProjectSettings_MaxTitleLength,
                CommonResources.ProjectSettings_MinMetaDescriptionLength,
                CommonResources.ProjectSettings_MaxMetaDescriptionLength,
                CommonResources.ProjectSettings_MinH1Length,
                CommonResources.ProjectSettings_MaxH1Length,
                CommonResources.ProjectSettings_MinH2Length,
                CommonResources.ProjectSettings_MaxH2Length,
                CommonResources.ProjectSettings_MinH3Length,
                CommonResources.ProjectSettings_MaxH3Length,
                CommonResources.ProjectSettings_ExcludedKeywords,
                CommonResources.ProjectSettings_CheckSemanticUrl,
                CommonResources.ProjectSettings_SemanticUrlValidCharacters,
                CommonResources.ProjectSettings_SemanticUrlMaxDirectoryLevels,
                CommonResources.ProjectSettings_SemanticUrlDisallowUpperCase,
                CommonResources.ProjectSettings_SemanticUrlDisallowedStatements
            }.ToArray();
    }
}
