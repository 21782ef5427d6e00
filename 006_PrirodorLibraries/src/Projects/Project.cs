/*
 * Models a project as an XML-serializable object that holds its last-update time, settings and URL
 * source, and records whether it has unsaved changes. Value and collection change events from the
 * settings and the URL source are re-raised through the project's own ValueChangeTracker and
 * CollectionChangeTracker events, with the project as sender. Names listed in
 * ProjectSettings.IgnoredPropertyNames are not relayed. Every relayed change sets IsChanged.
 * Replacing Settings or UrlSource moves these subscriptions from the old object to the new one,
 * and SetUnchanged clears the flag again.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Urls;
using Common.Properties;
using Common.Res;

namespace Prirodor.Libraries.Projects
{
    [XmlRoot("project")]
    public class Project : AppXmlFile, IChangeTracker
    {
        /// <summary>
        /// Created once in the static constructor and shared by all instances, because building an
        /// XmlSerializer for a type is costly.
        /// </summary>
        private static readonly XmlSerializer ProjectXmlSerializer;


        private string _path;
        private DateTime _lastUpdate;
        private ProjectSettings _settings;
        private UrlSourceBase _urlSource;
        private bool _isChanged;
        private bool _isMigrated;


        [XmlIgnore]
        public string Path
        {
            get => _path;
            // Like the other setters, this raises PropertyChanged only when the value differs. A
            // Path change does not mark the project as changed.
            set
            {
                if (value != _path)
                {
                    _path = value;
                    OnPropertyChanged(nameof(Path));
                }
            }
        }

        [XmlAttribute("last-update")]
        public DateTime LastUpdate
        {
            get => _lastUpdate;
            set
            {
                if (value != _lastUpdate)
                {
                    _lastUpdate = value;
                    OnPropertyChanged(nameof(LastUpdate));
                }
            }
        }

        [XmlElement("settings")]
        public ProjectSettings Settings
        {
            get => _settings;
            set
            {
                // This is a reference comparison: assigning the same instance does nothing, while
                // an equal but distinct instance counts as a replacement.
                if (!ReferenceEquals(value, _settings))
                {
                    // Detach from the old settings first, so that its later edits no longer flag
                    // this project.
                    if (_settings != null)
                    {
                        _settings.ValueChangeTracker -= Settings_ValueChangeTracker;
                        _settings.CollectionChangeTracker -= Settings_CollectionChangeTracker;
                    }

                    _settings = value;
                    _settings.ValueChangeTracker += Settings_ValueChangeTracker;
                    _settings.CollectionChangeTracker += Settings_CollectionChangeTracker;

                    OnPropertyChanged(nameof(Settings));
                }
            }
        }

        [XmlElement("url-source")]
        public UrlSourceBase UrlSource
        {
            get => _urlSource;
            set
            {
                if (!ReferenceEquals(value, _urlSource))
                {
                    if (_urlSource != null)
                    {
                        _urlSource.ValueChangeTracker -= Settings_ValueChangeTracker;
                        _urlSource.CollectionChangeTracker -= Settings_CollectionChangeTracker;
                    }

                    // UrlSource may be null. It reuses the Settings handlers, so its edits are
                    // filtered by ProjectSettings.IgnoredPropertyNames in the same way.
                    if (value != null)
                    {
                        value.ValueChangeTracker += Settings_ValueChangeTracker;
                        value.CollectionChangeTracker += Settings_CollectionChangeTracker;
                    }

                    _urlSource = value;
                    OnPropertyChanged(nameof(UrlSource));

                    // Unlike Settings, replacing the URL source itself counts as an unsaved
                    // change.
                    IsChanged = true;
                }
            }
        }

        [XmlIgnore]
        public bool IsChanged
        {
            get => _isChanged;
            // Only internal code or SetUnchanged can clear the flag; outside code watches it
            // through PropertyChanged.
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
        public bool IsMigrated
        {
            get => _isMigrated;
            internal set
            {
                if (value != _isMigrated)
                {
                    _isMigrated = value;
                    OnPropertyChanged(nameof(IsMigrated));
                }
            }
        }


        #region ValueChangeTracker: ValueChangeTracker / ProcessValueChange

        public event ValueChangeTrackerEventHandler ValueChangeTracker;

        #endregion


        #region CollectionChangeTracker: CollectionChangeTracker / ProcessCollectionChange

        public event CollectionChangeTrackerEventHandler CollectionChangeTracker;

        #endregion


        static Project()
        {
            ProjectXmlSerializer = new XmlSerializer(typeof(Project));
        }

        public Project()
        {
            // The field is set directly, so no PropertyChanged is raised during construction; that
            // is why the handlers are attached by hand below.
            _settings = new ProjectSettings();
            IsChanged = false;

            _settings.ValueChangeTracker += Settings_ValueChangeTracker;
            _settings.CollectionChangeTracker += Settings_CollectionChangeTracker;
        }


        public void SetUnchanged()
        {
            IsChanged = false;
        }


        /// <summary>
        /// Relays the change to this project's subscribers first and sets IsChanged afterwards, so
        /// subscribers still see the previous IsChanged value. A name in the ignored list is
        /// neither relayed nor flagged.
        /// </summary>
        private void Settings_ValueChangeTracker(object sender, ValueChangeTrackerEventArgs e)
        {
            if (ProjectSettings.IgnoredPropertyNames.Contains(e.PropertyName))
            {
                return;
            }

            ProcessValueChange(e);

            IsChanged = true;
        }

        /// <summary>
        /// Follows the same filter, relay and flag order as the value handler, but for collection
        /// changes.
        /// </summary>
        private void Settings_CollectionChangeTracker(object sender, CollectionChangeTrackerEventArgs e)
        {
            if (ProjectSettings.IgnoredPropertyNames.Contains(e.PropertyName))
            {
                return;
            }

            ProcessCollectionChange(e);

            IsChanged = true;
        }

        private void ProcessValueChange(ValueChangeTrackerEventArgs e)
        {
            ValueChangeTracker?.Invoke(this, e);
        }

        private void ProcessCollectionChange(CollectionChangeTrackerEventArgs e)
        {
            CollectionChangeTracker?.Invoke(this, e);
        }
    }
}
