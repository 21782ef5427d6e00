/*
 * Plain data models for sitemap entries: index entries, page entries, and page extensions made of
 * key/value pairs. Every exported property carries a resource key for its display name and an
 * identifier for export, and OuterXml keeps a raw XML string beside the parsed values. SitemapItem
 * alone raises PropertyChanged and validates itself through IDataErrorInfo. Each real change to
 * one of its properties re-runs validation and refreshes HasErrors, so listeners see the data
 * change first and the error flag change after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Linq;
using Prirodor.API;
using Prirodor.API.Export;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Web.Sitemaps
{
    /// <summary>
    /// Unlike SitemapItem, this class has no change notification or validation, so edits to it are
    /// never checked for errors.
    /// </summary>
    public sealed class SitemapIndexItem : IExportable
    {
        [Display(Name = "SitemapIndexItem_Location", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "location")]
        public string Location { get; set; }

        [Display(Name = "SitemapIndexItem_LastModification", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "last-modification")]
        public DateTime? LastModification { get; set; }

        public string OuterXml { get; set; }
    }

    public sealed class SitemapItem : INotifyPropertyChanged, IDataErrorInfo, IExportable
    {
        private string _location;
        private decimal? _priority;
        private ChangeFrequency? _changeFrequency;
        private DateTime? _lastModification;
        private List<SitemapItemExtension> _extensions;
        private bool _hasErrors;

        [ExportProperty(Identifier = "location")]
        [Display(Name = "SitemapItem_Location", ResourceType = typeof (CommonResources))]
        public string Location
        {
            get { return _location; }
            set
            {
                // Notifies only when the text differs; string inequality compares content, so
                // assigning an equal string raises nothing.
                if (value != _location)
                {
                    _location = value;
                    OnPropertyChanged();
                }
            }
        }

        [Display(Name = "SitemapItem_Priority", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "priority")]
        public decimal? Priority
        {
            get { return _priority; }
            set
            {
                // Lifted nullable comparison: changing from null to 0.5, or from 0.5 to null,
                // counts as a change, while null to null does not.
                if (value != _priority)
                {
                    _priority = value;
                    OnPropertyChanged();
                }
            }
        }

        [Display(Name = "SitemapItem_ChangeFrequency", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "change-frequency")]
        public ChangeFrequency? ChangeFrequency
        {
            get { return _changeFrequency; }
            set
            {
                if (value != _changeFrequency)
                {
                    _changeFrequency = value;
                    OnPropertyChanged();
                }
            }
        }

        [Display(Name = "SitemapItem_LastModification", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "last-modification")]
        public DateTime? LastModification
        {
            get { return _lastModification; }
            set
            {
                if (value != _lastModification)
                {
                    _lastModification = value;
                    OnPropertyChanged();
                }
            }
        }

        [Display(Name = "SitemapItem_Extensions", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "extensions")]
        public List<SitemapItemExtension> Extensions
        {
            get { return _extensions; }
            set
            {
                // Compares by reference, so assigning a different list with the same contents
                // still notifies, while adding to the current list in place raises nothing and
                // skips revalidation.
                if (ReferenceEquals(value, _extensions)) return;
                _extensions = value;
                OnPropertyChanged();
            }
        }

        public string OuterXml { get; set; }

        /// <summary>
        /// The setter is private, so the flag changes only when OnPropertyChanged recomputes it
        /// after another property changes.
        /// </summary>
        public bool HasErrors
        {
            get { return _hasErrors; }
            private set
            {
                if (value == _hasErrors) return;
                _hasErrors = value;
                OnPropertyChanged();
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns null when the named property is valid and a localized message otherwise. A blank
        /// or whitespace Location counts as valid. For Priority, null passes because lifted
        /// comparisons with null are false; 1.5 fails the range check, while 0 and 1 pass because
        /// both bounds are inclusive.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == ReflectionHelper.GetPropertyName(() => Location))
                {
                    if (string.IsNullOrWhiteSpace(Location))
                    {
                        return null;
                    }
                    if (!Location.IsUrl())
                    {
                        return CommonResources.SitemapItem_Error_LocationIsNotUrl;
                    }
                }
                if (columnName == ReflectionHelper.GetPropertyName(() => Priority))
                {
                    if (Priority < 0 || Priority > 1)
                    {
                        return CommonResources.SitemapItem_Error_PriorityOutOfRange;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Always null, so errors are reported only per property through the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }


        public SitemapItem()
        {
            // The list starts empty rather than null, but the Extensions setter still accepts
            // null.
            _extensions = new List<SitemapItemExtension>();
        }

        public SitemapItem(string location) : this()
        {
            Location = location;
        }

        /// <summary>
        /// Both values go through the property setters, so validation and HasErrors are already
        /// computed when construction ends, before any handler can subscribe.
        /// </summary>
        public SitemapItem(string location, decimal priority)
            : this(location)
        {
            Priority = priority;
        }


        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Skips revalidation when the change being reported is HasErrors itself, so setting
            // the flag does not start another pass that recomputes it.
            if (propertyName == ReflectionHelper<SitemapItem>.GetPropertyName(item => item.HasErrors)) return;
            HasErrors = ReflectionHelper.HasErrors(this);
        }
    }

    public class SitemapItemExtension : IExportable
    {
        [Display(Name = "SitemapItemExtension_Name", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "name")]
        public string Name { get; set; }

        [ExportProperty(Identifier = "values")]
        [Display(Name = "SitemapItemExtension_Values", ResourceType = typeof (CommonResources))]
        public List<SitemapItemExtensionValue> Values { get; }


        public SitemapItemExtension()
        {
            // Values has no setter, so this one list lives as long as the extension; callers add
            // to it or remove from it instead of replacing it.
            Values = new List<SitemapItemExtensionValue>();
        }
    }

    public class SitemapItemExtensionValue : IExportable
    {
        [Display(Name = "SitemapItemExtensionValue_Key", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "key")]
        public string Key { get; set; }

        [Display(Name = "SitemapItemExtensionValue_Value", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "value")]
        public string Value { get; set; }
        
        [Display(Name = "SitemapItemExtensionValue_IsAttribute", ResourceType = typeof (CommonResources))]
        [ExportProperty(Identifier = "is-attribute")]
        public bool IsAttribute { get; set; }
    }
}
