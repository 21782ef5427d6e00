  /*
   * Appends the items of another settings object's collections to this object's matching
   * collections, either for all of them or only for those the caller names by XML name. Each
   * collection is handled by its own guard and copy step, so the copies run in the listed order,
   * independently of one another. Existing items are never removed, so calling the copy twice with
   * the same source appends the same entries again.
   */
  using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Prirodor.API;
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Common;

namespace Prirodor.Libraries.Projects
{
	/// <summary>
	/// Stores current project settings.
	/// </summary>
	public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// Copies collections of another <see cref="ProjectSettings"/>.
		/// </summary>
		/// <param name="source"> The source. </param>
		/// <param name="xmlNames">
		/// The xml names. For enumerated are copied just specified collections.
		/// </param>
		public void CopyCollections(ProjectSettings source, string[] xmlNames = null)
		{
			// A null or empty xmlNames array selects every collection. Otherwise a collection is
			// copied only if its XML name, taken from the property expression by
			// ReflectionHelper.GetXmlName, appears in the array. The match uses exact string
			// equality, so it is case-sensitive. For example, an array holding only the name
			// resolved for Plugins runs just the Plugins branch, and the other twenty-three are
			// skipped. A null source throws as soon as a selected branch reads from it.
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CustomHeaders)))
			{
				// This branch adds the result of the source collection's Clone(), not the source
				// collection itself. Five other branches do the same.
				CustomHeaders.AddRange(source.CustomHeaders.Clone());
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => Plugins)))
			{
				// This branch and the other branches without Clone() pass the source collection
				// straight to AddRange.
				Plugins.AddRange(source.Plugins);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => TargetKeywords)))
			{
				TargetKeywords.AddRange(source.TargetKeywords.Clone());
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SeoTips)))
			{
				// The source's tips are appended after any tips this object already holds, and the
				// two sets are not merged.
				SeoTips.AddRange(source.SeoTips);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DataExtractionRegexDefinitions)))
			{
				DataExtractionRegexDefinitions.AddRange(source.DataExtractionRegexDefinitions.Clone());
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SpellcheckDictionaries)))
			{
				SpellcheckDictionaries.AddRange(source.SpellcheckDictionaries);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SpellcheckOmittedWords)))
			{
				// Omitted words also go through Clone(), like the three data-extraction definition
				// collections below.
				SpellcheckOmittedWords.AddRange(source.SpellcheckOmittedWords.Clone());
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => ContentTypes)))
			{
				ContentTypes.AddRange(source.ContentTypes);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DataExtractionTagDefinitions)))
			{
				DataExtractionTagDefinitions.AddRange(source.DataExtractionTagDefinitions.Clone());
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DataExtractionXPathDefinitions)))
			{
				DataExtractionXPathDefinitions.AddRange(source.DataExtractionXPathDefinitions.Clone());
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => LinksCheckerDestinationTypes)))
			{
				// The links-checker destination and resource types are copied by separate guards,
				// so a caller can select either one alone.
				LinksCheckerDestinationTypes.AddRange(source.LinksCheckerDestinationTypes);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => LinksCheckerResourceTypes)))
			{
				LinksCheckerResourceTypes.AddRange(source.LinksCheckerResourceTypes);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => DuplicateContentAreas)))
			{
				DuplicateContentAreas.AddRange(source.DuplicateContentAreas);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CollectLinksContentTypes)))
			{
				CollectLinksContentTypes.AddRange(source.CollectLinksContentTypes);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CollectKeywordsContentTypes)))
			{
				CollectKeywordsContentTypes.AddRange(source.CollectKeywordsContentTypes);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => CollectSpellcheckContentTypes)))
			{
				CollectSpellcheckContentTypes.AddRange(source.CollectSpellcheckContentTypes);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => IgnoredTagsAndAttributes)))
			{
				// The ignored tags and the ignored global attributes are separate collections with
				// separate XML names.
				IgnoredTagsAndAttributes.AddRange(source.IgnoredTagsAndAttributes);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => IgnoredGlobalAttributesAndEvents)))
			{
				IgnoredGlobalAttributesAndEvents.AddRange(source.IgnoredGlobalAttributesAndEvents);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => LinksCheckerExclusions)))
			{
				LinksCheckerExclusions.AddRange(source.LinksCheckerExclusions);
			}
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => ExcludedKeywords)))
			{
				ExcludedKeywords.AddRange(source.ExcludedKeywords);
			}
			// The URL-normalization collections follow the same guard and copy pattern. They are
			// only wrapped across two lines.
			if (xmlNames.IsNullOrEmpty() ||
			    xmlNames.Contains(ReflectionHelper.GetXmlName(() => UrlNormalizationRemovedVariables)))
			{
				UrlNormalizationRemovedVariables.AddRange(source.UrlNormalizationRemovedVariables);
			}
			if (xmlNames.IsNullOrEmpty() ||
			    xmlNames.Contains(ReflectionHelper.GetXmlName(() => UrlNormalizationDirectoryIndexes)))
			{
				UrlNormalizationDirectoryIndexes.AddRange(source.UrlNormalizationDirectoryIndexes);
			}
			if (xmlNames.IsNullOrEmpty() ||
			    xmlNames.Contains(ReflectionHelper.GetXmlName(() => SemanticUrlDisallowedStatements)))
			{
				SemanticUrlDisallowedStatements.AddRange(source.SemanticUrlDisallowedStatements);
			}
			// This is the last collection checked. No further copy runs after it, even if xmlNames
			// holds names that match none of the twenty-four collections.
			if (xmlNames.IsNullOrEmpty() || xmlNames.Contains(ReflectionHelper.GetXmlName(() => SpellcheckTagExclusions)))
			{
				SpellcheckTagExclusions.AddRange(source.SpellcheckTagExclusions);
			}
		}
	}
}
