/*
 * Packages user feedback as an XML-serializable object that WPF views can bind to, validate and
 * upload. The message, email, license and version properties raise change notifications and report
 * validation errors per property. Send runs on a background task: it zips an optional screenshot,
 * an optional inner zip holding the attached file, and the XML form of the object itself, then
 * uploads that archive to the feedback address that ApplicationLinks builds. Load rebuilds an
 * instance from XML using the same static serializer. ApplicationLinks derives all of its site
 * URLs from one base address that its static constructor sets.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Serialization;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Net;
using Common;
using Common.Res;
using JetBrains.Annotations;
using Application = System.Windows.Application;

namespace Prirodor.Base.Support
{
    /// <summary>
    /// Serialized under a root element named feedback. Members marked XmlIgnore stay out of the
    /// XML: the include flags, the raw screenshot and file bytes, and Version, which travels as
    /// VersionString.
    /// </summary>
    [XmlRoot("feedback")]
    public class FeedbackMessage : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Created once in the static constructor and shared by Send and both Load overloads, so
        /// the serializer type is only built once.
        /// </summary>
        private static readonly XmlSerializer _serializer;
        /// <summary>
        /// The entry names inside the feedback archive; Send writes each entry under these names.
        /// </summary>
        public const string ScreenshotImageName = "screenshot.png";
        public const string AttachedFileName = "file.zip";
        public const string FeedbackFileName = "data.xml";

        /// <summary>
        /// Backing fields. Each setter compares the new value with its field and returns early, so
        /// PropertyChanged fires only when a value really changes.
        /// </summary>
        private string _message;
        private string _callerWindow;
        private bool _includeScreenshot;
        private byte[] _screenshot;
        private string _screenshotArea;
        private bool _includeEmail;
        private string _email;
        private LicenseType? _licenseType;
        private Guid? _licenseId;
        private Version _version;
        private bool _includeFile;
        private string _fileName;
        private byte[] _file;

        [XmlElement("message")]
        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _message; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _message) return;
                _message = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("caller")]
        public string CallerWindow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _callerWindow; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _callerWindow) return;
                _callerWindow = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public bool IncludeScreenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _includeScreenshot; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value.Equals(_includeScreenshot)) return;
                _includeScreenshot = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public byte[] Screenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _screenshot; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Equals on arrays compares references. Assigning a different array with identical
                // bytes still notifies, while assigning the same instance again does not.
                if (Equals(value, _screenshot)) return;
                _screenshot = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("screenshot-area")]
        public string ScreenshotArea
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _screenshotArea; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _screenshotArea) return;
                _screenshotArea = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public bool IncludeEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _includeEmail; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value.Equals(_includeEmail)) return;
                _includeEmail = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("email")]
        public string Email
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _email; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _email) return;
                _email = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("license-type")]
        public LicenseType? LicenseType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenseType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The lifted == on the nullable enum treats two nulls as equal and null against
                // any value as unequal.
                if (value == _licenseType) return;
                _licenseType = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("license-id")]
        public Guid? LicenseId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _licenseId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value.Equals(_licenseId)) return;
                _licenseId = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public Version Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Version overloads == to compare components, so assigning a new Version 1.2 over
                // an existing 1.2 raises nothing.
                if (value == _version) return;
                _version = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Carries Version through the XML as text, because Version itself is not serialized.
        /// </summary>
        [XmlElement("version")]
        public string VersionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Version?.ToString(); }
            // Null or empty text clears Version. Any other text goes to the Version constructor:
            // "1.2.3" becomes Version 1.2.3, and text that is not a version throws, which also
            // happens during Load.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Version = !string.IsNullOrEmpty(value) ? new Version(value) : null; }
        }

        [XmlIgnore]
        public bool IncludeFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _includeFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value.Equals(_includeFile)) return;
                _includeFile = value;
                OnPropertyChanged();
            }
        }

        [XmlElement("filename")]
        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == _fileName) return;
                _fileName = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        public byte[] File
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _file; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (Equals(value, _file)) return;
                _file = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Per-property validation for IDataErrorInfo. It returns a localized error text, or null
        /// when the named property is valid or is not checked.
        /// </summary>
        [XmlIgnore]
        public string this[string columnName]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (columnName == ReflectionHelper.GetPropertyName(() => Message) && string.IsNullOrWhiteSpace(Message))
                    return CommonResources.FeedbackMessage_Error_Message;
                // Email is checked only when IncludeEmail is set and the text is not blank, so an
                // empty email with the flag on passes validation.
                if (columnName == ReflectionHelper.GetPropertyName(() => Email) && IncludeEmail &&
                    !string.IsNullOrWhiteSpace(Email) && !TextHelper.IsEmail(Email))
                    return CommonResources.FeedbackMessage_Error_Email;

                return null;
            }
        }

        /// <summary>
        /// Always null, so bindings see no error for the object as a whole, only per-property
        /// errors.
        /// </summary>
        [XmlIgnore]
        public string Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        static FeedbackMessage()
        {
            _serializer = new XmlSerializer(typeof (FeedbackMessage));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeedbackMessage()
        {
        }

        /// <summary>
        /// Uploads the feedback asynchronously and reports the outcome through finish: true and
        /// null on success, false and the exception message on failure. The method returns before
        /// the upload completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Send(INetProvider netProvider, IAppTemp appTemp, Action<bool, string> finish)
        {
            // These checks run on the caller's thread before the task starts, so they throw to the
            // caller instead of reaching finish.
            if (netProvider == null)
                throw new ArgumentNullException("netProvider");
            if (appTemp == null)
                throw new ArgumentNullException("appTemp");

            // The work runs on a thread-pool thread, and finish is invoked from that thread, so a
            // caller that touches WPF controls in finish has to marshal back to the dispatcher
            // itself.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (IWebClient webClient = netProvider.CreateWebClient())
                    {
                        // Two temporary paths: one for the archive that is uploaded, one for the
                        // inner zip that wraps the attached file.
                        string zipFile = appTemp.GetTempPath(false);
                        string fileZipFile = appTemp.GetTempPath(false);

                        // Create archive
                        using (ZipArchive archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
                        {
                            // Add screenshot
                            if (IncludeScreenshot)
                                FileSystemHelper.CreateEntry(archive, ScreenshotImageName, Screenshot);

                            // Add file
                            if (IncludeFile && File != null && File.Length > 0)
                            {
                                // Create inner archive
                                using (ZipArchive fileArchive = ZipFile.Open(fileZipFile, ZipArchiveMode.Create))
                                    FileSystemHelper.CreateEntry(fileArchive, FileName, File);

                                // The attachment is written into its own zip under FileName. That
                                // inner zip is disposed so its file is complete on disk, and then
                                // its bytes are stored in the outer archive as AttachedFileName. A
                                // null or empty File adds nothing, even when IncludeFile is set.
                                FileSystemHelper.CreateEntry(archive, AttachedFileName, System.IO.File.ReadAllBytes(fileZipFile));
                            }

                            // Remove email if no need to include
                            if (!IncludeEmail)
                                Email = null;

                            // Add serialized message
                            using (MemoryStream stream = new MemoryStream())
                            {
                                // Serialization happens after Email may have been cleared, so with
                                // IncludeEmail off the XML holds no email. The clearing changes
                                // this object itself and raises PropertyChanged on the worker
                                // thread.
                                _serializer.Serialize(stream, this);
                                // Serialize leaves the position at the end of the written XML, so
                                // the stream is reset before CreateEntry reads it.
                                stream.ResetStream();
                                FileSystemHelper.CreateEntry(archive, FeedbackFileName, stream);
                            }
                        }

                        // The upload happens only after the outer archive has been disposed, which
                        // completes the zip file on disk.
                        webClient.UploadFile(UrlLogSource.Internal, ApplicationLinks.Feedback, zipFile);
                        // The temporary archive is deleted only after a successful upload. When an
                        // exception occurs earlier, control jumps straight to the catch block.
                        appTemp.DeleteFile(zipFile);
                        finish(true, null);
                    }
                }
                catch (Exception exc)
                {
                    // Any exception inside the task, including a failure from the web client or
                    // the file system, is turned into a false result with its message rather than
                    // being rethrown.
                    finish(false, exc.Message);
                }
            });
        }

        /// <summary>
        /// Reads XML in the format Send writes. Deserialization goes through the property setters,
        /// so VersionString rebuilds Version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FeedbackMessage Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            return (FeedbackMessage) _serializer.Deserialize(stream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FeedbackMessage Load(string text)
        {
            if (text == null)
                throw new ArgumentNullException("text");

            // Wraps the text in a StringReader and uses the same shared serializer as the stream
            // overload.
            return (FeedbackMessage) _serializer.Deserialize(new StringReader(text));
        }

        // Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name. The null-conditional invoke makes
        /// a change with no subscribers a no-op.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Builds the web addresses the application uses. Every site URL is Website followed by a fixed
    /// path, so changing Website in the static constructor moves all of them at once.
    /// </summary>
    public static class ApplicationLinks
    {
        public static readonly string Website;
        public static readonly string WebsiteShort;
        public const string PublicSuffixList = "https://publicsuffix.org/list/effective_tld_names.dat";
        public const string DictionariesDownload = "http://extensions.services.openoffice.org/dictionary";

        /// <summary>
        /// Computed on each access rather than stored, and always read after the static constructor
        /// has set Website.
        /// </summary>
        public static string UpdateCheckUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Website + "/soft/update/soft.php"; }
        }

        public static string ReportErrors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Website + "/soft/report/soft.php?v=3"; }
        }

        public static string Statistics
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Website + "/soft/stats/soft.php?v=3"; }
        }

        public static string Feedback
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Website + "/soft/feedback/soft.php?v=3"; }
        }

        /// <summary>
        /// The enum overloads cast to int and reuse the integer forms, so an enum value and its
        /// number produce the same URL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Open(PermalinkUrl permalink)
        {
            Open((int) permalink);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Open(int permalinkId)
        {
            NetHelper.OpenUrl(GetUrl(permalinkId));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUrl(PermalinkUrl permalink)
        {
            return GetUrl((int) permalink);
        }

        /// <summary>
        /// Appends the id as the last query value. For example, id 5 yields Website followed by the
        /// url endpoint path and v=3&amp;id=5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUrl(int id)
        {
            return Website + "/soft/url/soft.php?v=3&id=" + id;
        }

        /// <summary>
        /// Website and WebsiteShort are readonly and set once here, before any member of the class
        /// is used.
        /// </summary>
        static ApplicationLinks()
        {
            Website = "https://software-vendor.example";
            WebsiteShort = "software-vendor.example";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHelpLink(int code)
        {
            return null;
        }

        /// <summary>
        ///     Gets link to news
        /// </summary>
        /// <returns>Link to news</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetArticles(ISoftwareDefaults softwareDefaults)
        {
            // The format uses ProductVersion for both placeholders, as the bare query text and as
            // utm_source. A null softwareDefaults throws before any text is built.
            return Website + string.Format("/soft/articles/?{0}&utm_medium=program&utm_source={0}", softwareDefaults.ProductVersion);
        }

        /// <summary>
        ///     Gets link to beta article page.
        /// </summary>
        /// <param name="id">Beta version ID.</param>
        /// <returns>Link to the web page.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBetaUrl(string id)
        {
            // The id is appended after the question mark unchanged, with no escaping.
            return Website + "/soft/betaid/?" + id;
        }
    }
}
