/*
 * Holds the project settings for data extraction and warnings, serialized as the XML "settings"
 * element. The scalar setter and the three collection-change handlers report each edit to the
 * change tracker before raising a property-change notification. Warning queries all go through
 * GetSettings, which requires exactly one settings entry per warning code in Warnings. Exception
 * URLs are normalized when they are added, but IsException compares the string it is given
 * exactly, so callers must pass a normalized URL for it to match a stored entry.
 */
using System;
using System.Xml.Serialization;
using Common;
using Prirodor.Libraries.Warnings;
using Prirodor.API.LinksChecking;
using Prirodor.API.SEO;
using System.Linq;
using Prirodor.API.Content;
using System.Collections.ObjectModel;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using System.ComponentModel;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Http;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using Common.Res;
using Prirodor.Libraries.Parsing;
using Prirodor.API;
using Prirodor.Libraries.Extensions;
using System.IO.Compression;
using System.Xml;

namespace Prirodor.Libraries.Projects {
	[XmlRoot("settings")]
	public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo {
		private ObservableCollection<TagDataExtractionDefinition> dataExtractionTagDefinitions;
		private ObservableCollection<XPathDataExtractionDefinition> dataExtractionXPathDefinitions;
		private ObservableCollection<RegexDataExtractionDefinition> dataExtractionRegexDefinitions;
		private bool dataExtractionPosition;
		private BasicAnalysisWarningSetting[] warnings;

		/// <summary>
		/// The property has only a getter, so XML deserialization adds items to the collection the
		/// getter returns rather than assigning a new one.
		/// </summary>
		[XmlArray("data-extraction-regexes")]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.ProjectSettings_DataExtractionRegexDefinitions))]
		[ProjectSettingsGroup(ProjectSettingsGroup.DataExtraction)]
		[XmlArrayItem("i")]
		public ObservableCollection<RegexDataExtractionDefinition> DataExtractionRegexDefinitions {
			get => this.dataExtractionRegexDefinitions;
		}

		[XmlArray("data-extraction-xpaths")]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.ProjectSettings_DataExtractionXPathDefinitions))]
		[ProjectSettingsGroup(ProjectSettingsGroup.DataExtraction)]
		[XmlArrayItem("i")]
		public ObservableCollection<XPathDataExtractionDefinition> DataExtractionXPathDefinitions {
			get => this.dataExtractionXPathDefinitions;
		}

		[XmlArray("data-extraction-tags")]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.ProjectSettings_DataExtractionTagDefinitions))]
		[ProjectSettingsGroup(ProjectSettingsGroup.DataExtraction)]
		[XmlArrayItem("i")]
		public ObservableCollection<TagDataExtractionDefinition> DataExtractionTagDefinitions {
			get => this.dataExtractionTagDefinitions;
		}

		[XmlElement("data-extraction-position")]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.ProjectSettings_DataExtractionPosition))]
		[ProjectSettingsGroup(ProjectSettingsGroup.DataExtraction)]
		public bool DataExtractionPosition {
			get => this.dataExtractionPosition;
			set {
				// Setting the current value again records nothing and raises no notification.
				if(value != this.dataExtractionPosition) {
					// The old value is passed before the field is overwritten, so the tracker
					// receives both the before and after states.
					this.TrackChange(this.dataExtractionPosition, value, nameof(this.DataExtractionPosition));
					this.dataExtractionPosition = value;
					this.OnPropertyChanged(nameof(this.DataExtractionPosition));
				}
			}
		}

		/// <summary>
		/// On each collection edit, the removed and added items are logged under the property's
		/// name, change trackers are attached, and listeners are then notified of the whole
		/// collection.
		/// </summary>
		private void OnDataExtractionTagDefinitionsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.TrackCollectionChange(
				e.OldItems,
				e.NewItems,
				ReflectionHelper.GetPropertyName(() => this.DataExtractionTagDefinitions)
			);
			this.AttachChangeTrackers(e);
			this.OnPropertyChanged(() => this.DataExtractionTagDefinitions);
		}

		private void OnDataExtractionXPathDefinitionsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.TrackCollectionChange(
				e.OldItems,
				e.NewItems,
				ReflectionHelper.GetPropertyName(() => this.DataExtractionXPathDefinitions)
			);
			this.AttachChangeTrackers(e);
			this.OnPropertyChanged(() => this.DataExtractionXPathDefinitions);
		}

		private void OnDataExtractionRegexDefinitionsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.TrackCollectionChange(
				e.OldItems,
				e.NewItems,
				ReflectionHelper.GetPropertyName(() => this.DataExtractionRegexDefinitions)
			);
			this.AttachChangeTrackers(e);
			this.OnPropertyChanged(() => this.DataExtractionRegexDefinitions);
		}

		[XmlArray("warnings")]
		[Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.ProjectSettings_Warnings))]
		[ProjectSettingsGroup(ProjectSettingsGroup.Warnings)]
		[XmlArrayItem("i")]
		public BasicAnalysisWarningSetting[] Warnings {
			// This is a plain array, so replacing it or editing its elements is neither tracked
			// nor notified.
			get => warnings;
			set => warnings = value;
		}

		public BasicAnalysisWarningSetting GetSettings(WarningCode code) {
			// Single throws if no entry or more than one entry has this code, and the enumeration
			// throws if Warnings is null.
			return this.Warnings.Single(x => x.Code == code);
		}

		public bool IsEnabled(WarningCode code) {
			return this.GetSettings(code).Enabled;
		}

		public bool IsException(WarningCode code, string url) {
			// URLs are matched by exact, case-sensitive string equality, with no normalization
			// here.
			return this.GetSettings(code).Exceptions.Any(x => x.Url == url);
		}

		/// <summary>
		/// A null warning throws before any lookup is attempted.
		/// </summary>
		public bool IsException(AnalysisWarning warning) {
			if(warning == null) {
				throw new ArgumentNullException(nameof(warning));
			}

			return this.IsException(warning.Code, warning.Url);
		}

		public void AddException(WarningCode code, string url) {
			// The URL is normalized for both the check and the stored value, so two spellings that
			// normalize to the same string produce a single exception entry.
			if(this.IsException(code, DetailedUrlNormalizer.NormalizeUrl(url))) {
				return;
			}

			var setting = this.GetSettings(code);

			var @new = new AnalysisWarningException();
			@new.Url = DetailedUrlNormalizer.NormalizeUrl(url);
			// The new exception is added to the settings object that Warnings already holds, so
			// the change is visible through Warnings without reassigning the array.
			setting.Exceptions.Add(@new);
		}

		public void AddException(AnalysisWarning warning) {
			if(warning == null) {
				throw new ArgumentNullException(nameof(warning));
			}

			this.AddException(warning.Code, warning.Url);
		}
	}
}
