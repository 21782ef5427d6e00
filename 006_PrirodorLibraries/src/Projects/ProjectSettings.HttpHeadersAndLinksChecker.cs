/*
 * Holds a project's HTTP request header and link-checking options. Each scalar option sits in a
 * private field behind a property whose setter records the old and new value with TrackChange and
 * raises a property-changed notification, but only when the new value differs from the stored one.
 * Attributes on each property give its XML element name, a display-name resource key and the
 * settings group it is shown under. List-valued options are exposed as get-only
 * ObservableCollection instances, and collection-changed handlers report item additions and
 * removals to change tracking. Two setters are linked: switching to parallel mode pushes the idle
 * time through its own setter, which clamps it to a minimum.
 */
using Prirodor.API.LinksChecking;
using Prirodor.API.Content;
using Common.Res;
using Common;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;

namespace Prirodor.Libraries.Projects
{
	public partial class ProjectSettings : AChangeTracker
	{
		/// <summary>
		/// The collection fields back get-only properties, so serialization and callers change
		/// their contents rather than replacing them; such edits reach change tracking only through
		/// the collection-changed handlers.
		/// </summary>
		private ObservableCollection<ResourceType> linksCheckerResourceTypes;
		private ObservableCollection<StringItem> linksCheckerExclusions;
		private ObservableCollection<CustomHeader> customHeaders;
		private ObservableCollection<DestinationType> linksCheckerDestinationTypes;
		private string accept;
		private string acceptEncoding;
		private string acceptLanguage;
		/// <summary>
		/// Nullable so a project can leave the Date header unset; null and a value compare as
		/// different, so moving between them is tracked.
		/// </summary>
		private DateTime? date;
		private string expect;
		private DateTime? ifModifiedSince;
		private bool linksCheckerExcludeNoFollowLinks;
		/// <summary>
		/// Kept at or above AnalysisHelper.MinimumIdleTime whenever it is assigned through the
		/// LinksCheckerIdleTime property.
		/// </summary>
		private int linksCheckerIdleTime;
		private LinksCheckerMode linksCheckerMode;
		private int linksCheckerRepeatCount;
		private int linksCheckerRequestTimeout;
		private bool linksCheckerSkipSourceUrls;
		private string refererUrl;
		private string requestContentType;
		private bool skipWarningsForLinksFromDifferentDomains;

		/// <summary>
		/// Change handler for IgnoredGlobalAttributesAndEvents, a property of this partial class
		/// that is declared outside this file.
		/// </summary>
		private void OnIgnoredGlobalAttributesAndEventsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// The lambda form yields the property name as a string, so a rename keeps the tracked
			// name in step with the property. Removed and added items are recorded before
			// listeners are told of the change.
			TrackCollectionChange(e.OldItems, e.NewItems, Common.ReflectionHelper.GetPropertyName(() => IgnoredGlobalAttributesAndEvents));
			// Receives the whole event args, so added and removed items are both available to it.
			AttachChangeTrackers(e);
			OnPropertyChanged(() => IgnoredGlobalAttributesAndEvents);
		}

		[XmlElement("referer")]
		[Display(Name = "ProjectSettings_RefererUrl", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public string RefererUrl
		{
			get => this.refererUrl;
			set
			{
				// C# string inequality compares contents, so assigning an equal string, even a
				// different instance, records nothing and raises no notification.
				if (value != this.refererUrl)
				{
					// The old value must be read before the field is overwritten; with the two
					// lines swapped, TrackChange would receive the new value twice.
					this.TrackChange(this.refererUrl, value);
					this.refererUrl = value;
					this.OnPropertyChanged(() => this.RefererUrl);
				}
			}
		}

        /// <summary>
        /// Each header property below follows the same compare, track, assign, notify order, and
        /// differs only in its field and in the attribute metadata.
        /// </summary>
        [XmlElement("accept")]
		[Display(Name = "ProjectSettings_Accept", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public string Accept
		{
			get => this.accept;
			set
			{
				if (value != this.accept)
				{
					this.TrackChange(this.accept, value);
					this.accept = value;
					this.OnPropertyChanged(() => this.Accept);
				}
			}
		}

        [XmlElement("accept-encoding")]
		[Display(Name = "ProjectSettings_AcceptEncoding", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public string AcceptEncoding
		{
			get => this.acceptEncoding;
			set
			{
				if (value != this.acceptEncoding)
				{
					this.TrackChange(this.acceptEncoding, value);
					this.acceptEncoding = value;
					this.OnPropertyChanged(() => this.AcceptEncoding);
				}
			}
		}

        [XmlElement("accept-lang")]
		[Display(Name = "ProjectSettings_AcceptLanguage", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public string AcceptLanguage
		{
			get => this.acceptLanguage;
			set
			{
				if (value != this.acceptLanguage)
				{
					this.TrackChange(this.acceptLanguage, value);
					this.acceptLanguage = value;
					this.OnPropertyChanged(() => this.AcceptLanguage);
				}
			}
		}

        [XmlElement("expect")]
		[Display(Name = "ProjectSettings_Expect", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public string Expect
		{
			get => this.expect;
			set
			{
				if (value != this.expect)
				{
					this.TrackChange(this.expect, value);
					this.expect = value;
					this.OnPropertyChanged(() => this.Expect);
				}
			}
		}

        [XmlElement("date")]
		[Display(Name = "ProjectSettings_Date", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public DateTime? Date
		{
			get => this.date;
			set
			{
				// Lifted comparison on DateTime?: two nulls are equal, so nothing is tracked,
				// while null against any date counts as a change.
				if (value != this.date)
				{
					this.TrackChange(this.date, value);
					this.date = value;
					this.OnPropertyChanged(() => this.Date);
				}
			}
		}

		[XmlElement("if-modified-since")]
		[Display(Name = "ProjectSettings_IfModifiedSince", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public DateTime? IfModifiedSince
		{
			get => this.ifModifiedSince;
			set
			{
				if (value != this.ifModifiedSince)
				{
					this.TrackChange(this.ifModifiedSince, value);
					this.ifModifiedSince = value;
					this.OnPropertyChanged(() => this.IfModifiedSince);
				}
			}
		}

        [XmlElement("request-content-type")]
		[Display(Name = "ProjectSettings_RequestContentType", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public string RequestContentType
		{
			get => this.requestContentType;
			set
			{
				if (value != this.requestContentType)
				{
					this.TrackChange(this.requestContentType, value);
					this.requestContentType = value;
					this.OnPropertyChanged(() => this.RequestContentType);
				}
			}
		}

        /// <summary>
        /// Serialized as a headers element with one i element per CustomHeader.
        /// </summary>
        [XmlArray("headers")]
		[XmlArrayItem("i")]
		[Display(Name = "ProjectSettings_CustomHeaders", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.HttpHeaders)]
		public ObservableCollection<CustomHeader> CustomHeaders => customHeaders;

		/// <summary>
		/// Keeps the same order as the handler above: record the item changes, pass the event to
		/// AttachChangeTrackers, then notify for the whole collection.
		/// </summary>
		private void OnCustomHeadersChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			TrackCollectionChange(e.OldItems, e.NewItems, Common.ReflectionHelper.GetPropertyName(() => CustomHeaders));
			AttachChangeTrackers(e);
			OnPropertyChanged(() => CustomHeaders);
		}

		[XmlArray("links-checker-resource-types")]
		[XmlArrayItem("i")]
		[Display(Name = "ProjectSettings_LinksCheckerResourceTypes", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public ObservableCollection<ResourceType> LinksCheckerResourceTypes => linksCheckerResourceTypes;

        [XmlArray("links-checker-destination-types")]
		[XmlArrayItem("i")]
		[Display(Name = "ProjectSettings_LinksCheckerDestinationTypes", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public ObservableCollection<DestinationType> LinksCheckerDestinationTypes => linksCheckerDestinationTypes;

        /// <summary>
        /// A mode change can trigger a second tracked change, to the idle time, and the mode change
        /// is always recorded and notified first.
        /// </summary>
        [XmlElement("links-checker-mode")]
		[Display(Name = "ProjectSettings_LinksCheckerMode", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public LinksCheckerMode LinksCheckerMode
		{
			get => this.linksCheckerMode;
			set
			{
				if (value != this.linksCheckerMode)
				{
					this.TrackChange(this.linksCheckerMode, value);
					this.linksCheckerMode = value;
					this.OnPropertyChanged(() => this.LinksCheckerMode);
					// Goes through the property rather than the field, so the value is clamped and
					// tracked as its own change. Example: with the idle time at 500, switching to
					// Parallel passes 0, which the setter raises to AnalysisHelper.MinimumIdleTime
					// when that is above 0. The result is recorded only if it differs from 500.
					// Switching to another mode leaves the idle time unchanged.
					if (value == LinksCheckerMode.Parallel)
					{
						LinksCheckerIdleTime = 0;
					}
				}
			}
		}

        [XmlElement("links-checker-idle-time")]
		[Display(Name = "ProjectSettings_LinksCheckerIdleTime", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public int LinksCheckerIdleTime
		{
			get => this.linksCheckerIdleTime;
			set
            {
                // The clamp runs before the equality check. Example: with the stored value already
                // at the minimum, assigning -5 becomes the minimum, compares equal and records
                // nothing.
                if (value < AnalysisHelper.MinimumIdleTime)
                {
                    value = AnalysisHelper.MinimumIdleTime;
                }
                if (value != this.linksCheckerIdleTime)
				{
					this.TrackChange(this.linksCheckerIdleTime, value);
					this.linksCheckerIdleTime = value;
					this.OnPropertyChanged(() => this.LinksCheckerIdleTime);
				}
			}
		}

        /// <summary>
        /// No lower bound is applied here or to the repeat count; any int is stored as given.
        /// </summary>
        [XmlElement("links-checker-timeout")]
		[Display(Name = "ProjectSettings_LinksCheckerRequestTimeout", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public int LinksCheckerRequestTimeout
		{
			get => this.linksCheckerRequestTimeout;
			set
			{
				if (value != this.linksCheckerRequestTimeout)
				{
					this.TrackChange(this.linksCheckerRequestTimeout, value);
					this.linksCheckerRequestTimeout = value;
					this.OnPropertyChanged(() => this.LinksCheckerRequestTimeout);
				}
			}
		}

        [XmlElement("links-checker-repeat-count")]
		[Display(Name = "ProjectSettings_LinksCheckerRepeatCount", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public int LinksCheckerRepeatCount
		{
			get => this.linksCheckerRepeatCount;
			set
			{
				if (value != this.linksCheckerRepeatCount)
				{
					this.TrackChange(this.linksCheckerRepeatCount, value);
					this.linksCheckerRepeatCount = value;
					this.OnPropertyChanged(() => this.LinksCheckerRepeatCount);
				}
			}
		}

        /// <summary>
        /// The XML element names in this group take a links-checker prefix, which keeps them apart
        /// from the header elements in the same serialized settings.
        /// </summary>
        [XmlElement("links-checker-skip-source-urls")]
		[Display(Name = "ProjectSettings_LinksCheckerSkipSourceUrls", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public bool LinksCheckerSkipSourceUrls
		{
			get => this.linksCheckerSkipSourceUrls;
			set
			{
				if (value != this.linksCheckerSkipSourceUrls)
				{
					this.TrackChange(this.linksCheckerSkipSourceUrls, value);
					this.linksCheckerSkipSourceUrls = value;
					this.OnPropertyChanged(() => this.LinksCheckerSkipSourceUrls);
				}
			}
		}

        /// <summary>
        /// The element name is shorter than the property name, and deserialization matches on the
        /// element name.
        /// </summary>
        [XmlElement("links-checker-skip-warnings-different-domain")]
		[Display(Name = "ProjectSettings_SkipWarningsForLinksFromDifferentDomains", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public bool SkipWarningsForLinksFromDifferentDomains
		{
			get => this.skipWarningsForLinksFromDifferentDomains;
			set
			{
				if (value != this.skipWarningsForLinksFromDifferentDomains)
				{
					this.TrackChange(this.skipWarningsForLinksFromDifferentDomains, value);
					this.skipWarningsForLinksFromDifferentDomains = value;
					this.OnPropertyChanged(() => this.SkipWarningsForLinksFromDifferentDomains);
				}
			}
		}

        [XmlElement("links-checker-exclude-nofollow")]
		[Display(Name = "ProjectSettings_LinksCheckerExcludeNoFollowLinks", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public bool LinksCheckerExcludeNoFollowLinks
		{
			get => this.linksCheckerExcludeNoFollowLinks;
			set
			{
				if (value != this.linksCheckerExcludeNoFollowLinks)
				{
					this.TrackChange(this.linksCheckerExcludeNoFollowLinks, value);
					this.linksCheckerExcludeNoFollowLinks = value;
					this.OnPropertyChanged(() => this.LinksCheckerExcludeNoFollowLinks);
				}
			}
		}

        /// <summary>
        /// Exclusions are wrapped in StringItem and serialized as i elements inside
        /// links-checker-exclusions.
        /// </summary>
        [XmlArray("links-checker-exclusions")]
		[XmlArrayItem("i")]
		[Display(Name = "ProjectSettings_LinksCheckerExclusions", ResourceType = typeof(CommonResources))]
		[ProjectSettingsGroup(ProjectSettingsGroup.LinksChecker)]
		public ObservableCollection<StringItem> LinksCheckerExclusions => linksCheckerExclusions;

		/// <summary>
		/// This handler records the change and notifies the property but does not forward the
		/// collection event through AttachChangeTrackers, unlike the custom header handler.
		/// </summary>
		private void OnLinksCheckerResourceTypesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Records the items under the LinksCheckerResourceTypes name, so they are tracked
			// apart from changes to the other collections.
			TrackCollectionChange(e.OldItems, e.NewItems, Common.ReflectionHelper.GetPropertyName(() => LinksCheckerResourceTypes));
			// Notifies for the collection property itself, not for single items, so bound
			// listeners re-read the whole list.
			OnPropertyChanged(() => LinksCheckerResourceTypes);
		}
	}
}
