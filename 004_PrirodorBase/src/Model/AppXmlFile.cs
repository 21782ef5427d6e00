/*
 * Base for XML-saved files that carry a writer version and a minimum reader version. Each version
 * is stored as a string element and exposed as a System.Version that raises PropertyChanged on
 * change. The minimum version decides whether this build may open the file, and CheckCompability
 * adds a stop dialog to that test.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Common;
using Common.Res;
using JetBrains.Annotations;
using Prirodor.Base.App;
using Prirodor.Base.UI;

namespace Prirodor.Base.Model
{
    public abstract class AppXmlFile : INotifyPropertyChanged, IDataErrorInfo
    {
        private Version version;
        private Version minVersion;

        [Display(Name = "AppXmlFile_VersionString", ResourceType = typeof(CommonResources))]
        [XmlElement("version")]
        public string VersionString
        {
            get => Version == null ? null : Version.ToString();
            // An empty or null string clears the version. A malformed string such as "1.x" makes
            // the Version constructor throw, which fails deserialization of the whole file.
            set => Version = !string.IsNullOrEmpty(value) ? new Version(value) : null;
        }

        [XmlIgnore]
        public Version Version
        {
            get { return version; }
            set
            {
                // Version's != compares values, so setting an equal version raises no
                // PropertyChanged event.
                if (value != version)
                {
                    version = value;
                    OnPropertyChanged("Version");
                }
            }
        }

        [XmlIgnore]
        public Version MinVersion
        {
            get { return minVersion; }
            set
            {
                if (value != minVersion)
                {
                    minVersion = value;
                    OnPropertyChanged("MinVersion");
                }
            }
        }


        [XmlElement("min-version")]
        [Display(Name = "AppXmlFile_MinVersionString", ResourceType = typeof(CommonResources))]
        public string MinVersionString
        {
            // Mirrors VersionString. The min-version element is what IsCompatible reads once the
            // file is loaded.
            get => MinVersion == null ? null : MinVersion.ToString();
            set => MinVersion = !string.IsNullOrEmpty(value) ? new Version(value) : null;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [XmlIgnore]
        public virtual string this[string columnName] => null;

        [XmlIgnore]
        public string Error => null;

        /// <summary>
        /// Returns the same result as IsCompatible. When the file is not compatible and quiet is
        /// false, it first shows a stop dialog that names the required MinVersion.
        /// </summary>
        public bool CheckCompability(IDialogHelper dialogHelper, ISoftwareDefaults softwareDefaults, bool quiet = false)
        {
            if (!IsCompatible(softwareDefaults))
            {
                if (!quiet)
                {
                    dialogHelper.ShowStop(
                        TextHelper.StringFormat(CommonResources.DialogText_FileNotCompatible, MinVersion),
                        CommonResources.Title_OpenFile);
                }

                return false;
            }

            return true;
        }

        public bool IsCompatible(ISoftwareDefaults softwareDefaults)
        {
            // A missing MinVersion counts as 0.0, so files without min-version always open.
            // Example: MinVersion 2.1 against ProductVersion 2.0.5 gives false.
            return (MinVersion ?? new Version()) <= softwareDefaults.ProductVersion;
        }
    }
}
