/*
 * Supports the ProjectSettings partial class with change notification, event wiring, validation
 * error records and default list values. A property change clears the errorsChecked flag, raises
 * PropertyChanged, and raises WarningsRelatedPropertyChanged only when the property name matches
 * an entry from GetPropInfo. Item-level value changes raise the warnings event directly, without
 * that name filter. Each settings collection gets its own CollectionChanged handler, and two
 * helpers subscribe to items as they are added to a collection and unsubscribe as they are
 * removed. The default lists are built fresh on every call, so no two callers share the same array
 * or items.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Xml.Serialization;
using Common;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Warnings;

namespace Prirodor.Libraries.Projects
{
	public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ProjectSettingsError CreateError(PropertyInfo property, string error)
		{
			// The record carries the property's code name plus the display name and group read
			// from its Display and ProjectSettingsGroup attributes, next to the error text.
			return new ProjectSettingsError()
			{
				PropertyName = property.Name,
				DisplayName = ReflectionHelper.GetAttribute<DisplayAttribute>(property).GetName(),
				Group = ReflectionHelper.GetAttribute<ProjectSettingsGroupAttribute>(property).Group,
				Error = error
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearEventHandlers()
		{
			// Removing a delegate equal to the whole invocation list leaves the event empty, so
			// every subscriber is detached in one step. The local copy means the field is read
			// only once.
			PropertyChangedEventHandler propertyHandler = PropertyChanged;
			if (propertyHandler != null) { PropertyChanged -= propertyHandler; }
			EventHandler warningsHandler = WarningsRelatedPropertyChanged;
			if (warningsHandler != null) { WarningsRelatedPropertyChanged -= warningsHandler; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachCollectionHandlers()
		{
			// Each collection gets exactly one handler. Calling this method twice on the same
			// instance would subscribe every handler twice, so each collection change would be
			// handled twice.
			customHeaders.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCustomHeadersChanged);
			plugins.CollectionChanged += new NotifyCollectionChangedEventHandler(OnPluginsChanged);
			targetKeywords.CollectionChanged += new NotifyCollectionChangedEventHandler(TargetKeywordsCollectionChanged);
			seoTips.CollectionChanged += new NotifyCollectionChangedEventHandler(SeoTipsCollectionChanged);
			dataExtractionRegexDefinitions.CollectionChanged += new NotifyCollectionChangedEventHandler(OnDataExtractionRegexDefinitionsChanged);
			spellcheckTagExclusions.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSpellcheckTagExclusionsChanged);
			spellcheckDictionaries.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSpellcheckDictionariesChanged);
			spellcheckOmittedWords.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSpellcheckOmittedWordsChanged);
			contentTypes.CollectionChanged += new NotifyCollectionChangedEventHandler(ContentTypes_Changed);
			dataExtractionTagDefinitions.CollectionChanged += new NotifyCollectionChangedEventHandler(OnDataExtractionTagDefinitionsChanged);
			dataExtractionXPathDefinitions.CollectionChanged += new NotifyCollectionChangedEventHandler(OnDataExtractionXPathDefinitionsChanged);
			linksCheckerDestinationTypes.CollectionChanged += new NotifyCollectionChangedEventHandler(OnLinksCheckerDestinationTypesChanged);
			linksCheckerResourceTypes.CollectionChanged += new NotifyCollectionChangedEventHandler(OnLinksCheckerResourceTypesChanged);
			duplicateContentAreas.CollectionChanged += new NotifyCollectionChangedEventHandler(DuplicateContentAreasCollectionChanged);
			collectLinksContentTypes.CollectionChanged += new NotifyCollectionChangedEventHandler(CollectLinksContentTypes_Changed);
			collectKeywordsContentTypes.CollectionChanged += new NotifyCollectionChangedEventHandler(CollectKeywordsContentTypes_Changed);
			collectSpellcheckContentTypes.CollectionChanged += new NotifyCollectionChangedEventHandler(CollectSpellcheckContentTypes_Changed);
			ignoredTagsAndAttributes.CollectionChanged += new NotifyCollectionChangedEventHandler(IgnoredTagsAndAttributes_Changed);
			ignoredGlobalAttributesAndEvents.CollectionChanged += new NotifyCollectionChangedEventHandler(OnIgnoredGlobalAttributesAndEventsChanged);
			linksCheckerExclusions.CollectionChanged += new NotifyCollectionChangedEventHandler(OnLinksCheckerExclusionsChanged);
			excludedKeywords.CollectionChanged += new NotifyCollectionChangedEventHandler(ExcludedKeywordsCollectionChanged);
			_semanticUrlDisallowedStatements.CollectionChanged += new NotifyCollectionChangedEventHandler(SemanticUrlDisallowedStatementsCollectionChanged);
			_urlNormalizationRemovedVariables.CollectionChanged += new NotifyCollectionChangedEventHandler(UrlNormalizationRemovedVariablesCollectionChanged);
			_urlNormalizationDirectoryIndexes.CollectionChanged += new NotifyCollectionChangedEventHandler(OnUrlNormalizationDirectoryIndexesCollectionChanged);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachChangeTrackers(NotifyCollectionChangedEventArgs e)
		{
			// Added items get both tracker handlers and removed items lose them, so an item taken
			// out of a collection no longer reports changes here. A Replace event carries both
			// lists. A Reset event carries neither, so nothing is attached or detached for it. Any
			// item that is not an IChangeTracker throws when the loop casts it.
			if (e.NewItems != null) { foreach (IChangeTracker i in e.NewItems) { i.ValueChangeTracker += OnValueChangeTracker; i.CollectionChangeTracker += OnCollectionChangeTracker; } }
			if (e.OldItems != null) { foreach (IChangeTracker o in e.OldItems) { o.ValueChangeTracker -= OnValueChangeTracker; o.CollectionChangeTracker -= OnCollectionChangeTracker; } }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachValueChangeTrackers(NotifyCollectionChangedEventArgs e, ValueChangeTrackerEventHandler handler)
		{
			// Does the same as AttachChangeTrackers but touches only ValueChangeTracker. The
			// caller picks which handler reacts, so different collections can route item changes
			// to different methods.
			if (e.NewItems != null) { foreach (object p in e.NewItems) { ((IChangeTracker)p).ValueChangeTracker += handler; } }
			if (e.OldItems != null) { foreach (object o in e.OldItems) { ((IChangeTracker)o).ValueChangeTracker -= handler; } }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			// Cleared before any listener runs, because the stored error result was computed for
			// the old value.
			errorsChecked = false;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			RaiseWarningsRelatedPropertyChanged(propertyName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged<T>(Expression<Func<T>> property)
		{
			// Forwards to the string overload using the name that ReflectionHelper.GetPropertyName
			// takes from the expression, so the same error reset and warnings filtering apply.
			OnPropertyChanged(ReflectionHelper.GetPropertyName(property));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaiseWarningsRelatedPropertyChanged(string propertyName)
		{
			var handler = WarningsRelatedPropertyChanged;
			// Checking the handler first skips the scan over GetPropInfo when nobody is listening.
			// A property whose name is not among the Item1 entries still raises PropertyChanged
			// but not this event. A null name matches no entry.
			if (handler != null && GetPropInfo().Any(i => i.Item1.Name == propertyName)) { handler(this, EventArgs.Empty); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static StringItem[] CreateDefaultHighlightColors()
		{
			// Five hex colour strings, rebuilt on each call so edits to one settings instance's
			// list never reach another's.
			return new List<StringItem>()
			{
				new StringItem("#ba4948"),
				new StringItem("#5382be"),
				new StringItem("#8aed61"),
				new StringItem("#d78fef"),
				new StringItem("#35eec8")
			}.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static StringItem[] CreateDefaultUserAgents()
		{
			return new List<StringItem>()
			{
				new StringItem("Android-editor"),
				new StringItem("HTC_Touch_Diamond"),
				new StringItem("iPad"),
				new StringItem("iPhone"),
				new StringItem("Mozilla/4.0 (compatible;MSIE 7.0;Windows NT 5.1)"),
				new StringItem("OpenDesign/Shareaza")
			}.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static StringItem[] CreateSemanticUrlDisallowedStatements()
		{
			return new List<StringItem>()
			{
				new StringItem("access"),
				new StringItem("body"),
				new StringItem("element"),
				new StringItem("head"),
				new StringItem("image"),
				new StringItem("keyword"),
				new StringItem("query")
			}.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static StringItem[] CreateDirectoryIndexUrlNormalizations()
		{
			// The file names a server serves for a bare directory path.
			return new List<StringItem>()
			{
				new StringItem("index.html"),
				new StringItem("index.htm"),
				new StringItem("index.php"),
				new StringItem("index.cgi"),
				new StringItem("index.shtml")
			}.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static StringItem[] CreateRemoveVariablesUrlNormalizations()
		{
			// Query variables that only track a visit and never change the page.
			return new List<StringItem>()
			{
				new StringItem("utm_source"),
				new StringItem("utm_medium"),
				new StringItem("utm_campaign"),
				new StringItem("utm_term"),
				new StringItem("utm_content")
			}.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetChangeTrackerName([CallerMemberName] string propertyName = null)
		{
			// Returns the caller's member name when no argument is given. A call inside a property
			// accessor yields the property's name, for example "CustomHeaders" from within
			// CustomHeaders. An explicit argument is returned unchanged.
			return propertyName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Validate(string propertyName)
		{
			// The errors found by CheckForErrors no longer hold once a value has changed.
			errorsChecked = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWarningsRelatedStateChanged()
		{
			// Raises the event with no name filtering, unlike RaiseWarningsRelatedPropertyChanged.
			// This suits changes inside collection items, where there is no settings property name
			// to match.
			WarningsRelatedPropertyChanged?.Invoke(this, EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnItemValueChanged(object sender, ValueChangeTrackerEventArgs e)
		{
			// Ignores the sender and the change details. Any value change reported by a tracked
			// item counts as a warnings-related change.
			OnWarningsRelatedStateChanged();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNestedItemValueChanged(object sender, ValueChangeTrackerEventArgs e)
		{
			// Behaves exactly like OnItemValueChanged. Having a separate method lets it be
			// subscribed and unsubscribed on its own without affecting the other handler.
			OnWarningsRelatedStateChanged();
		}
	}
}
