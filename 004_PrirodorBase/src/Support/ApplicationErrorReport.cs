using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;
using Common.Res;
using JetBrains.Annotations;
// ReSharper disable InconsistentNaming
// ReSharper disable CompareOfFloatsByEqualityOperator
// ReSharper disable RedundantBoolCompare
// ReSharper disable UnusedMember.Global

namespace Prirodor.Base.Support
{
    /// <summary>
    ///     Represents the error report for an application.
    /// </summary>
    [XmlRoot("report")]
    public class ApplicationErrorReport : INotifyPropertyChanged
    {
        private static readonly XmlSerializer _serializer;
        private string _userNote;
        private bool _systemInfoSpecified;
        private bool _includeHandledUrls;
        private bool _userNoteSpecified;
        private Version _version;
        private SystemInfo _systemInfo;
        private List<HandledError> _handledErrors;
        private List<UnhandledError> _unhandledErrors;
        private DateTime _created;

        /// <summary>
        ///     Gets or sets the version of the error report library.
        /// </summary>
        [Display(Name = nameof(CommonResources.ApplicationErrorReport_Version), ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        public Version Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _version;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _version = value;
        }

        /// <summary>
        ///     Gets or sets the version of the error report library.
        /// </summary>
        [XmlElement("version")]
        public string VersionString
        {
            // This string form is what gets serialized as the version element. Version itself is
            // ignored by the serializer, so the two always stay in step through this property.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Version?.ToString();
            // An empty or null string yields a null Version. Any other text must parse as a
            // Version, or the Version constructor throws, and that exception surfaces from XML
            // loading.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => Version = !string.IsNullOrEmpty(value) ? new Version(value) : null;
        }

        /// <summary>
        ///     Gets or sets a note from the user.
        /// </summary>
        [Display(Name = nameof(CommonResources.ApplicationErrorReport_UserNote), ResourceType = typeof(CommonResources))]
        [XmlElement("user-note")]
        public string UserNote
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _userNote;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The event is raised only on a real change, so setting the same value again
                // notifies nothing.
                if (value == _userNote)
                    return;

                _userNote = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether or not the <see cref="UserNote" />
        ///     is specified.
        /// </summary>
        [XmlIgnore]
        public bool UserNoteSpecified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _userNoteSpecified;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike UserNote, setting this flag raises PropertyChanged. It decides whether
                // the note appears in the final report and in the text.
                if (value == _userNoteSpecified)
                    return;

                _userNoteSpecified = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets general information about the user's system.
        /// </summary>
        [Display(Name = nameof(CommonResources.ApplicationErrorReport_SystemInfo), ResourceType = typeof(CommonResources))]
        [XmlElement("system-info")]
        public SystemInfo SystemInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _systemInfo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _systemInfo = value;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether or not the
        ///     <see cref="SystemInfo" />
        ///     is specified.
        /// </summary>
        [XmlIgnore]
        public bool SystemInfoSpecified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _systemInfoSpecified;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This flag decides whether SystemInfo is carried into the final report, or shown
                // as no data in the text.
                if (value == _systemInfoSpecified)
                    return;

                _systemInfoSpecified = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether or not to include
        ///     URLs from handled errors.
        /// </summary>
        [XmlIgnore]
        public bool IncludeHandledUrls
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _includeHandledUrls;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Copied into the final report, where false clears URLs on every kept handled
                // error.
                if (value == _includeHandledUrls)
                    return;

                _includeHandledUrls = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Gets or sets the collection of <see cref="HandledError">handled errors</see>.
        /// </summary>
        [XmlArray("handled-errors")]
        [XmlArrayItem("i")]
        public List<HandledError> HandledErrors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _handledErrors;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _handledErrors = value;
        }

        /// <summary>
        ///     Gets or sets the collection of <see cref="UnhandledError">unhandled errors</see>.
        /// </summary>
        [XmlArray("unhandled-errors")]
        [XmlArrayItem("i")]
        public List<UnhandledError> UnhandledErrors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _unhandledErrors;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _unhandledErrors = value;
        }

        /// <summary>
        ///     Gets or sets the date that the error report was created on.
        /// </summary>
        [XmlAttribute("created")]
        [Display(Name = nameof(CommonResources.ApplicationErrorReport_Created), ResourceType = typeof(CommonResources))]
        public DateTime Created
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _created;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _created = value;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ApplicationErrorReport" /> class.
        /// </summary>
        public ApplicationErrorReport()
        {
            // The field is set directly so no PropertyChanged event fires during construction.
            // System info starts included, while the user note starts excluded.
            _systemInfoSpecified = true;

            HandledErrors   = new List<HandledError>();
            UnhandledErrors = new List<UnhandledError>();

            // Local time from DateTime.Now. Loading from XML replaces it with the stored created
            // attribute.
            Created = DateTime.Now;
        }

        /// <summary>
        ///     Creates a final version of the error report after the user has
        ///     made changes to the report for submission.
        /// </summary>
        /// <returns>
        ///     A clone of the current report with any include/exclude
        ///     flags applied.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationErrorReport ToFinalReport()
        {
            // The new report's constructor sets SystemInfoSpecified to true and Created to the
            // current time. Each of these is overwritten below, so the result follows this report
            // rather than the defaults.
            var result = new ApplicationErrorReport();

            result.Version = Version;

            if (UserNoteSpecified)
            {
                result.UserNote          = UserNote;
                result.UserNoteSpecified = true;
            }
            else
                result.UserNoteSpecified = false;

            if (SystemInfoSpecified)
            {
                result.SystemInfo          = SystemInfo;
                result.SystemInfoSpecified = true;
            }
            else
                result.SystemInfoSpecified = false;

            result.IncludeHandledUrls = IncludeHandledUrls;

            // Only errors whose Include is true are copied. The same HandledError and
            // UnhandledError objects are shared with this report, not cloned.
            result.HandledErrors.AddRange(HandledErrors.Where(i => i.Include));

            // UrlsSpecified follows IncludeHandledUrls on every kept handled error. The objects are
            // shared with the source report, so it is set both ways: a later report with the box
            // ticked writes the URLs again.
            result.HandledErrors.ForEach(i => i.UrlsSpecified = IncludeHandledUrls);

            result.UnhandledErrors.AddRange(UnhandledErrors.Where(i => i.Include));

            // Created is copied last so the final report keeps the original creation time, not the
            // time it was finalized.
            result.Created = Created;

            return result;
        }


        /// <summary>
        ///     Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        ///     A <see cref="string" /> that represents this instance.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine($"{CommonResources.ApplicationErrorReport_Version}:");
            sb.AppendLine(VersionString);
            sb.AppendLine();
            sb.AppendLine($"{CommonResources.ApplicationErrorReport_Created}:");
            // "F" is the full date and long time pattern of the current culture, so the text
            // differs between machines.
            sb.AppendLine(Created.ToString("F"));
            sb.AppendLine();
            sb.AppendLine($"{CommonResources.ApplicationErrorReport_SystemInfo}:");
            // When system info is specified but null, AppendLine(null) writes an empty line rather
            // than the no-data text.
            sb.AppendLine(SystemInfoSpecified
                              ? SystemInfo?.ToString()
                              : CommonResources.ApplicationErrorReport_Text_NoData);
            sb.AppendLine();
            sb.AppendLine($"{CommonResources.ApplicationErrorReport_UserNote}:");
            sb.AppendLine(UserNoteSpecified
                              ? UserNote
                              : CommonResources.ApplicationErrorReport_Text_NoData);
            sb.AppendLine();
            sb.AppendLine($"{CommonResources.ApplicationErrorReport_Text_Errors}:");
            sb.AppendLine();

            var i = 1;
            // Unhandled errors are listed before handled ones. Numbering runs across both lists
            // from 1, so with 2 unhandled and 3 handled errors they are shown as Error 1 to Error
            // 5.
            foreach (var error in UnhandledErrors.Cast<ApplicationError>().Concat(HandledErrors))
            {
                sb.AppendLine($"{CommonResources.Title_Error} {i}:");
                sb.AppendLine();
                // Each error receives this report, so its text can depend on report-wide settings.
                sb.AppendLine(error.ToString(this));
                sb.AppendLine();

                i++;
            }

            // TrimEnd drops the blank lines left after the last section or error.
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        ///     Loads an error report from a file.
        /// </summary>
        /// <param name="stream">
        ///     The <see cref="Stream" /> to use as a source for loading
        ///     the error report.
        /// </param>
        /// <returns>
        ///     An <see cref="ApplicationErrorReport" /> for the specified file.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApplicationErrorReport Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            // A malformed or wrong-rooted document makes XmlSerializer throw
            // InvalidOperationException. The stream is neither closed nor rewound here.
            return (ApplicationErrorReport) _serializer.Deserialize(stream);
        }

        /// <summary>
        ///     Loads an error report from an XML string.
        /// </summary>
        /// <param name="text">
        ///     The <see cref="string" /> containing the XML
        ///     of the error report.
        /// </param>
        /// <returns>
        ///     An <see cref="ApplicationErrorReport" /> for the specified XML.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ApplicationErrorReport Load(string text)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            // Same deserialization as the stream overload. An empty string is not rejected up
            // front, so it fails inside the serializer.
            return (ApplicationErrorReport) _serializer.Deserialize(new StringReader(text));
        }

        /// <summary>
        ///     Called when a property value has changed.
        /// </summary>
        /// <param name="propertyName">
        ///     The name of the property that changed.
        ///     This value is optional and
        ///     <see cref="CallerMemberNameAttribute">
        ///         automatically populated
        ///     </see>
        ///     with the current property name.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged([CallerMemberName] String propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        ///     Occurs when property value changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// One serializer for the type is built once, because building an XmlSerializer generates
        /// code and is costly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ApplicationErrorReport() => _serializer = new XmlSerializer(typeof(ApplicationErrorReport));
    }
}
