/*
 * Describes a reusable project template: an id, a name, a description, settings and a list of
 * property strings, serialized under a project-template root and exportable through IExportable.
 * Editing Name or Description sets IsChanged. Changes to Id or Settings only raise
 * PropertyChanged. The string indexer returns validation messages: a template needs a non-empty
 * name and at least one property.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Properties;
using Common.Res;

namespace Prirodor.Libraries.Projects
{
    [XmlRoot("project-template")]
    public class ProjectTemplate : AppXmlFile, IExportable
    {
        private Guid _id;
        private string _name;
        private string _description;
        private DateTime _lastUsage;
        private ProjectSettings _settings;
        private bool _isChanged;
        private ObservableCollection<string> _properties;


        #region XML-serialized properties

        /// <summary>
        /// Setting the id does not mark the template as changed. The constructor assigns a fresh
        /// Guid, and deserialization replaces it through this setter with the stored id.
        /// </summary>
        [XmlElement("id")]
        public Guid Id
        {
            get => _id;
            set
            {
                if (value != _id)
                {
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        [Display(ResourceType = typeof(CommonResources), Name = "ProjectTemplate_Name")]
        [ExportProperty]
        [XmlElement("name")]
        public string Name
        {
            get => _name;
            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));

                    // Edits to Name and Description mark the template as changed, but only when
                    // the new value actually differs.
                    IsChanged = true;
                }
            }
        }

        [Display(ResourceType = typeof(CommonResources), Name = "ProjectTemplate_Description")]
        [ExportProperty]
        [XmlElement("description")]
        public string Description
        {
            get => _description;
            set
            {
                if (value != _description)
                {
                    _description = value;
                    OnPropertyChanged(nameof(Description));

                    IsChanged = true;
                }
            }
        }

        [XmlElement("settings")]
        public ProjectSettings Settings
        {
            get => _settings;
            // Unlike Project, this class subscribes to none of the settings' change events, so
            // edits inside the settings leave IsChanged untouched.
            set
            {
                if (!ReferenceEquals(value, _settings))
                {
                    _settings = value;
                    OnPropertyChanged(nameof(Settings));
                }
            }
        }

        /// <summary>
        /// This property is get-only, so XmlSerializer adds items into the existing collection when
        /// deserializing; the constructor must therefore create it.
        /// </summary>
        [XmlArray("properties"), XmlArrayItem("i")]
        public ObservableCollection<string> Properties => _properties;

        #endregion


        #region XML-ignored properties

        [XmlIgnore]
        public bool IsChanged
        {
            get => _isChanged;
            internal set
            {
                if (value != _isChanged)
                {
                    _isChanged = value;
                    OnPropertyChanged(nameof(IsChanged));
                }
            }
        }

        [XmlIgnore]
        public bool IsFrozen { get; internal set; }

        #endregion


        [XmlIgnore]
        public override string this[string columnName]
        {
            // Returns a validation message for the named property, or null when it is valid. For
            // example, "Properties" with an empty list yields the no-properties message, and any
            // other column name yields null.
            get
            {
                if (columnName == nameof(Name) && string.IsNullOrEmpty(Name))
                {
                    return CommonResources.ProjectTemplate_Error_EmptyName;
                }

                if (columnName == nameof(Properties) && Properties.Count == 0)
                {
                    return CommonResources.ProjectTemplate_Error_NoProperties;
                }

                return null;
            }
        }

        public ProjectTemplate()
        {
            _properties = new ObservableCollection<string>();

            Id = Guid.NewGuid();
        }
    }
}
