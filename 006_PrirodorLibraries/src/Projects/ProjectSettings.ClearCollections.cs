/*
 * Empties the list-valued project settings, either all of them or only those named by their XML
 * element names. Each collection has its own guarded block. A null or empty xmlNames array selects
 * every block. Otherwise a collection is cleared only if the name that ReflectionHelper.GetXmlName
 * derives from a lambda pointing at its property appears in the array. Names that match no
 * property are ignored, and a name listed twice is harmless.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Common;
using Common.WPF;
// ReSharper disable ClassCanBeSealed.Global
// ReSharper disable RedundantExtendsListEntry
// ReSharper disable MemberCanBeProtected.Global

namespace Prirodor.Libraries.Projects
{
    public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
    {
        #region Methods

        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it always runs
        /// as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearCollections(string[] xmlNames = null)
        {
            // The IsNullOrEmpty test comes first, so a null array never reaches Contains. Contains
            // uses the default string comparer, which is case-sensitive, so a name must match the
            // XML name exactly. For example, if xmlNames holds only the XML name of Plugins, every
            // test fails except the Plugins block, and only that collection is emptied.
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CustomHeaders)))
            {
                CustomHeaders.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => Plugins)))
            {
                Plugins.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => TargetKeywords)))
            {
                TargetKeywords.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SeoTips)))
            {
                SeoTips.Clear();
            }
            // Each block repeats the same test on its own, so the order of the blocks does not
            // change which collections end up empty.
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DataExtractionRegexDefinitions)))
            {
                DataExtractionRegexDefinitions.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SpellcheckDictionaries)))
            {
                SpellcheckDictionaries.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SpellcheckOmittedWords)))
            {
                SpellcheckOmittedWords.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => ContentTypes)))
            {
                ContentTypes.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DataExtractionTagDefinitions)))
            {
                DataExtractionTagDefinitions.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DataExtractionXPathDefinitions)))
            {
                DataExtractionXPathDefinitions.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => LinksCheckerDestinationTypes)))
            {
                LinksCheckerDestinationTypes.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => LinksCheckerResourceTypes)))
            {
                LinksCheckerResourceTypes.Clear();
            }
            // These blocks test the content-type lists separately, so passing the XML name of
            // ContentTypes does not clear CollectLinksContentTypes, CollectKeywordsContentTypes or
            // CollectSpellcheckContentTypes.
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CollectLinksContentTypes)))
            {
                CollectLinksContentTypes.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CollectKeywordsContentTypes)))
            {
                CollectKeywordsContentTypes.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CollectSpellcheckContentTypes)))
            {
                CollectSpellcheckContentTypes.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => IgnoredTagsAndAttributes)))
            {
                IgnoredTagsAndAttributes.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => IgnoredGlobalAttributesAndEvents)))
            {
                IgnoredGlobalAttributesAndEvents.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => LinksCheckerExclusions)))
            {
                LinksCheckerExclusions.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => ExcludedKeywords)))
            {
                ExcludedKeywords.Clear();
            }
            // The two URL normalization lists are cleared independently and need separate names in
            // the array to be selected together.
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => UrlNormalizationRemovedVariables)))
            {
                UrlNormalizationRemovedVariables.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => UrlNormalizationDirectoryIndexes)))
            {
                UrlNormalizationDirectoryIndexes.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SemanticUrlDisallowedStatements)))
            {
                SemanticUrlDisallowedStatements.Clear();
            }
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DuplicateContentAreas)))
            {
                DuplicateContentAreas.Clear();
            }
            // SpellcheckTagExclusions is the last guarded collection. A new list-valued setting
            // needs its own block here, or a full clear and a clear by name will both leave it
            // untouched.
            if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SpellcheckTagExclusions)))
            {
                SpellcheckTagExclusions.Clear();
            }
        }
        #endregion
    }
}
