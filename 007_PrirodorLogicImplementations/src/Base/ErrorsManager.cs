/*
 * Keeps application errors in memory, decides when to open the errors dialog, and uploads them as
 * a zipped XML report. Unhandled exceptions are appended as new entries on every call, while
 * handled ones are merged by their output text and section and counted. A handled pair that was
 * part of a successfully sent report is still stored, but it is excluded from TotalCount and
 * raises no notification. A successful SendReport records the report's handled errors as sent and
 * clears the collection. ShowErrors relies on the newErrors flag, which the Add methods set and
 * which is reset when the dialog opens.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.Support;
using Common;
using Common.Res;
using Microsoft.VisualBasic.Devices;

namespace Prirodor.Logic.Implementations.Base
{
    public class ErrorsManager : IErrorsManager, INotifyPropertyChanged
    {
        /// <summary>
        /// Built once and shared by every instance to serialize reports in SendReport.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof (ApplicationErrorReport));
        private readonly INetProvider netProvider;
        private readonly ISoftwareDefaults softwareDefaults;
        private readonly IAppTemp appTemp;
        private readonly IOptionsManager optionsManager;
        private readonly ObservableCollection<ApplicationError> errors;
        /// <summary>
        /// Handled errors from reports that uploaded successfully; AddHandled compares against them
        /// by Error and Section so that repeats are excluded from the count and from notification.
        /// </summary>
        private readonly List<HandledError> sentHandledErrors;
        /// <summary>
        /// Set by AddUnhandled, and by AddHandled for a new entry that was not already sent;
        /// cleared only when ShowErrors opens the dialog.
        /// </summary>
        private bool newErrors;
        public event EventHandler<EventArgs<HandledError>> ErrorOccurred;
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<ApplicationError> Errors => errors;
        /// <summary>
        /// Only included entries count, e.g. included entries with Count 2 and 3 plus an excluded
        /// one with Count 5 give 5.
        /// </summary>
        public int TotalCount => errors.Where(i => i.Include).Sum(i => i.Count);

        
        public ErrorsManager(INetProvider netProvider, ISoftwareDefaults softwareDefaults, IAppTemp appTemp, IOptionsManager optionsManager)
        {
            this.errors = new ObservableCollection<ApplicationError>();
            this.sentHandledErrors = new List<HandledError>();
            this.netProvider = netProvider ?? throw new ArgumentNullException("netProvider");
            this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException("softwareDefaults");
            this.appTemp = appTemp ?? throw new ArgumentNullException("appTemp");
            this.optionsManager = optionsManager ?? throw new ArgumentNullException("optionsManager");

            // Register base for collection changed
            errors.CollectionChanged += ErrorsCollectionChanged;
        }

        /// <summary>
        /// Returns false when ex or its direct InnerException matches one of the listed
        /// runtime-fatal types, e.g. a wrapper whose inner exception is an OutOfMemoryException;
        /// deeper nesting is not examined.
        /// </summary>
        public bool LogException(Exception ex)
        {
            if (ex == null)
            {
                throw new ArgumentNullException("ex");
            }

            return !(MatchesException(ex, typeof (StackOverflowException)) ||
                     MatchesException(ex, typeof (OutOfMemoryException)) ||
                     MatchesException(ex, typeof (System.Threading.ThreadAbortException)) ||
                     MatchesException(ex, typeof (System.AccessViolationException)) ||
                     MatchesException(ex, typeof (System.Runtime.InteropServices.SEHException)) ||
                     MatchesException(ex, typeof (AppDomainUnloadedException)));
        }

        /// <summary>
        /// With ifNew false the dialog always opens; with ifNew true it needs the newErrors flag,
        /// plus either a non-handled entry or the option enabled.
        /// </summary>
        public bool ShowErrors(bool ifNew)
        {
            if (ifNew)
            {
                // Check for new errors
                if (!newErrors)
                {
                    return false;
                }

                // Check for registered handled errors
                if (Errors.All(i => i.Handled) && !optionsManager.GetBool(ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey))
                {
                    return false;
                }
            }
            
            // Open the dialog
            ErrorsDialog.Open();
            newErrors = false;
            return true;
        }

        /// <summary>
        /// Splits the current entries by runtime type into the report's two lists, alongside the
        /// product version and a fresh system snapshot.
        /// </summary>
        public ApplicationErrorReport CreateReport()
        {
            ApplicationErrorReport report = new ApplicationErrorReport
            {
                Version = this.softwareDefaults.ProductVersion,
                SystemInfo = GetSystemInfo()
            };
            report.HandledErrors.AddRange(Errors.OfType<HandledError>());
            report.UnhandledErrors.AddRange(Errors.OfType<UnhandledError>());
            return report;
        }

        public void AddUnhandled(Exception exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            // Add an unhandled error
            errors.Add(new UnhandledError
            {
                Created = DateTime.Now,
                Error = exception.Output(true)
            });
            // Any unhandled error marks the collection as new, regardless of duplicates.
            newErrors = true;
        }

        public void AddHandled(Exception exception, string section, string url = null)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            // Check this error does not already exist
            string output = exception.Output(true);
            // The exception output and section together form the key for merging repeated handled
            // errors.
            HandledError handledError = Errors.OfType<HandledError>().FirstOrDefault(i => i.Error.Equals(output) && i.Section.Equals(section));
            bool alreadySent = sentHandledErrors.Any(i => i.Error.Equals(output) && i.Section.Equals(section));
            
            if (handledError == null)
            {
                // Add a new error to the collection
                handledError = new HandledError
                {
                    Title = CommonResources.ErrorsManager_Text_HandledError.StringFormat(section),
                    Section = section,
                    Error = output,
                    Include = !alreadySent,
                };
                errors.Add(handledError);
                // Only a newly created entry changes the flag; merging into an existing entry
                // leaves it as it was.
                newErrors = !alreadySent;
            }

            // Append error url
            if (url != null && !handledError.Urls.Contains(url))
            {
                handledError.Urls.Add(url);
            }

            // Append error
            handledError.Created = DateTime.Now;
            // Every call, including the one that created the entry, refreshes Created and
            // increments Count.
            handledError.Count++;

            // Incrementing Count on an existing entry does not change the collection, so
            // TotalCount must be announced explicitly here instead of through
            // ErrorsCollectionChanged.
            if (!alreadySent)
            {
                // Notify
                OnErrorOccurred(handledError);

                // Notify for total count
                OnPropertyChanged(() => TotalCount);
            }
        }

        public bool SendReport(ApplicationErrorReport report)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }
            // The archive is written to a temporary file, because UploadFile sends a file path
            // rather than a stream.
            string path = appTemp.GetTempPath(false);
            using (ZipArchive zipArchive = ZipFile.Open(path, ZipArchiveMode.Create))
            using (MemoryStream ms = new MemoryStream())
            {
                // Serialize the report
                Serializer.Serialize(ms, report);

                // Append serialized report to the archive
                ms.ResetStream();
                zipArchive.CreateEntry("Collected.xml", ms);
            }

            // Upload the archive
            int tryCount = 1;
            bool success;
            // Up to three attempts, stopping at the first success: tryCount goes 1→2→3 over two
            // failures, the third attempt runs, and then tryCount < 3 ends the loop; success holds
            // the last result.
            for (; !(success = UploadFile(path)) && tryCount < 3; tryCount++) ;
            // The temporary archive is deleted whether or not the upload succeeded.
            appTemp.DeleteFile(path);
            
            // Check for success
            if (success)
            {
                // Move handled errors to sent errors
                sentHandledErrors.AddRange(report.HandledErrors);

                // Clear local errors
                errors.Clear();
            }

            // Return the success
            return success;
        }

        /// <summary>
        /// Any exception from creating the client or uploading is turned into false, so the retry
        /// loop in SendReport continues instead of throwing.
        /// </summary>
        private bool UploadFile(string path)
        {
            try
            {
                using (IWebClient webClient = netProvider.CreateWebClient())
                {
                    webClient.UploadFile(UrlLogSource.Internal, ApplicationLinks.ReportErrors, path);
                    return true;
                }
            }
            catch
            {
                AppHelper.BreakAttachedDebugger();
                return false;
            }
        }

        /// <summary>
        /// Checks the exception's own type with Implements and, failing that, only its immediate
        /// InnerException; an exception without an inner one that does not match returns false.
        /// </summary>
        private static bool MatchesException(Exception exception, Type type)
        {
            if (!exception.GetType().Implements(type))
            {
                var innerException = exception.InnerException;
                if (innerException == null)
                {
                    return false;
                }
                return innerException.GetType().Implements(type);
            }
            return true;
        }

        /// <summary>
        /// Combines OS name and memory figures from ComputerInfo with OS version, runtime version,
        /// processor count and working set from Environment, all read at the moment of the call.
        /// </summary>
        private SystemInfo GetSystemInfo()
        {
            SystemInfo info = new SystemInfo();
            ComputerInfo cinfo = new ComputerInfo();
            info.OsFullName = cinfo.OSFullName;
            info.OsVersion = Environment.OSVersion.VersionString;
            info.OsServicePack = Environment.OSVersion.ServicePack;
            info.AvailablePhysicalMemory = cinfo.AvailablePhysicalMemory;
            info.AvailableVirtualMemory = cinfo.AvailableVirtualMemory;
            info.TotalPhysicalMemory = cinfo.TotalPhysicalMemory;
            info.TotalVirtualMemory = cinfo.TotalVirtualMemory;
            info.DotNetVersion = Environment.Version.ToString();
            info.ProcessorCount = Environment.ProcessorCount;
            info.WorkingSet = Environment.WorkingSet;
            return info;
        }

        #region Notify summary

        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Resolves the property name from a lambda, so callers such as AddHandled can name
        /// TotalCount without a string literal.
        /// </summary>
        private void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            this.OnPropertyChanged(ReflectionHelper.GetPropertyName(propertyExpression));
        }

        /// <summary>
        /// Adding, removing or clearing entries changes the sum, so every collection change
        /// announces TotalCount.
        /// </summary>
        private void ErrorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            OnPropertyChanged(() => TotalCount);
        }

        private void OnErrorOccurred(HandledError error)
        {
            this.ErrorOccurred?.Invoke(this, new EventArgs<HandledError>(error));
        }

        #endregion
    }
}
