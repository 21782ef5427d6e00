/*
 * Counts usage for free-licensed installs and keeps the totals in an XML file in machine-wide
 * isolated storage. AddStart begins a session, and if the stored period began on an earlier UTC
 * day it uploads the file on a background task and then deletes it. The Add methods raise
 * in-memory counters. AddFinish records crashes and the session length, then saves by reading the
 * file, summing it with the in-memory counters and overwriting it. Each public method does nothing
 * unless the license is free.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Prirodor.Base.Net;
using Prirodor.Base.Support;
using Common;

namespace Prirodor.Logic.Implementations.Base
{
    public sealed partial class AnalysisStatsManager : IAnalysisStatsManager
    {
        /// <summary>
        /// Built once in the static constructor and shared for reading the file, writing it and
        /// building the uploaded payload.
        /// </summary>
        private static readonly XmlSerializer Serializer;

        /// <summary>
        /// The file in the isolated store that holds the collected statistics.
        /// </summary>
        private const string AnalysisStatsFileName = "AnalysisStats.xml";

        /// <summary>
        /// Counters for the current session only; saving adds them to the file's totals and does
        /// not clear them.
        /// </summary>
        private readonly AnalysisStats _stats;
        /// <summary>
        /// Set by AddStart; AddFinish measures the session length from it, so AddStart has to run
        /// first.
        /// </summary>
        private DateTime _startTime;
        private readonly ISoftwareDefaults _softwareDefaults;
        private readonly INetProvider _netProvider;
        private readonly ILicensesManager _licensesManager;

        /// <summary>
        /// Every public recording method returns early when this is false, so paid installs neither
        /// count, store nor upload anything.
        /// </summary>
        private bool IsFree { get { return _licensesManager.IsFree; } }

        public AnalysisStatsManager(ISoftwareDefaults softwareDefaults, INetProvider netProvider, ILicensesManager licensesManager)
        {
            if (softwareDefaults == null)
            {
                throw new ArgumentNullException("softwareDefaults");
            }

            if (netProvider == null)
            {
                throw new ArgumentNullException("netProvider");
            }

            if (licensesManager == null)
            {
                throw new ArgumentNullException("licensesManager");
            }

            _softwareDefaults = softwareDefaults;
            _netProvider = netProvider;
            _licensesManager = licensesManager;

            _stats = new AnalysisStats();
            // Local date; Merge keeps the earlier of this and the file's From, so an older stored
            // period keeps its start.
            _stats.From = DateTime.Today;
        }

        public void AddAnalysis(double minutes)
        {
            if (!IsFree)
            {
                return;
            }

            _stats.AnalysesCount++;
            _stats.AnalysisMinutes += minutes;
        }

        public void AddAnalyzedUrls(int count)
        {
            // Zero and negative counts are ignored so totals only grow; the other count methods
            // repeat this guard.
            if (count <= 0)
            {
                return;
            }

            if (!IsFree)
            {
                return;
            }

            _stats.AnalyzedUrls += count;
        }

        public void AddRestrictedUrls(int count)
        {
            if (count <= 0)
            {
                return;
            }

            if (!IsFree)
            {
                return;
            }

            _stats.RestrictedUrls += count;
        }

        public void AddErrors(int count)
        {
            if (count <= 0)
            {
                return;
            }

            if (!IsFree)
            {
                return;
            }

            _stats.Errors += count;
        }

        public void AddWarnings(int count)
        {
            if (count <= 0)
            {
                return;
            }

            if (!IsFree)
            {
                return;
            }

            _stats.Warnings += count;
        }

        public void AddBrokenLinks(int count)
        {
            if (count <= 0)
            {
                return;
            }

            if (!IsFree)
            {
                return;
            }

            _stats.BrokenLinks += count;
        }

        public void AddSeoTips(int count)
        {
            if (count <= 0)
            {
                return;
            }

            if (!IsFree)
            {
                return;
            }

            _stats.SeoTips += count;
        }

        public void AddResults(int count)
        {
            if (count <= 0)
            {
                return;
            }

            if (!IsFree)
            {
                return;
            }

            _stats.AllResults += count;
        }

        public void AddStart()
        {
            if (!IsFree)
            {
                return;
            }

            // With no file, or a file that cannot be read, From is the current UTC time, so the
            // day comparison below matches and nothing is published.
            AnalysisStats stats = GetAnalysisStats();
            // A stored record without a from element deserializes From to the default value and is
            // skipped here.
            if (stats.From != default(DateTime))
            {
                var utcString = DateTime.UtcNow.ToString("yyyy-MM-dd");
                // Calendar days are compared as text: when the file's From is a previous day the
                // stored totals are sent, and within the same UTC day they keep accumulating.
                if (utcString != stats.From.ToString("yyyy-MM-dd"))
                {
                    PublishStats();
                }
            }

            _startTime = DateTime.UtcNow;
            // One run per AddStart, so each finished session adds exactly one run to the file.
            _stats.Runs++;
        }

        public void AddAnalysisStop()
        {
            if (!IsFree)
            {
                return;
            }

            _stats.AnalysisStops++;
        }

        public void AddFinish(bool crash)
        {
            if (!IsFree)
            {
                return;
            }

            if (crash)
            {
                _stats.Crashes++;
            }

            // Assigned rather than added, and the cast truncates: 90 seconds gives 1 and 59
            // seconds gives 0. Merge adds this session's value to the stored total.
            _stats.Minutes = (int)((DateTime.UtcNow - _startTime).TotalMinutes);

            // Each call adds all of _stats to the file and _stats is not reset, so a session is
            // expected to finish once.
            SaveStats();
        }

        private void PublishStats()
        {
            // AddStart does not wait for this task, and the upload reads the stored file again
            // rather than using _stats.
            Task.Factory.StartNew(
                () =>
                {
                    try
                    {
                        IWebClient webClient = _netProvider.CreateWebClient();

                        using (StringWriter writer = new StringWriter())
                        {
                            Serializer.Serialize(writer, GetAnalysisStats());
                            String serializedStats = writer.ToString();

                            webClient.UploadValues(UrlLogSource.Internal, ApplicationLinks.Statistics, new NameValueCollection()
                            {
                                { "ProductVersion", _softwareDefaults.ProductVersion.ToString() },
                                { "Stats", serializedStats }
                            });
                        }

                        // Deletion runs only after UploadValues returns without throwing; on any
                        // failure the file remains and is offered again on a later start.
                        DeleteStats();
                    }
                    catch (Exception)
                    {
                        // The exception does not reach the caller; only an attached debugger is
                        // stopped.
                        AppHelper.BreakAttachedDebugger();
                    }
                });
        }

        private static IsolatedStorageFile GetStore()
        {
            // Machine and assembly scope means every user running this assembly on the machine
            // shares the same file.
            return IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.Machine, null, null);
        }

        private static AnalysisStats GetAnalysisStats()
        {
            IsolatedStorageFile store = GetStore();

            AnalysisStats result = new AnalysisStats() { From = DateTime.UtcNow };

            if (store.FileExists(AnalysisStatsFileName))
            {
                try
                {
                    using (MemoryStream readStream = new MemoryStream())
                    using (IsolatedStorageFileStream stream = store.OpenFile(AnalysisStatsFileName, FileMode.Open))
                    {
                        StreamHelper.CopyStream(stream, readStream);
                        StreamHelper.ResetStream(readStream);

                        // On a read or parse failure, result stays the empty record with From set
                        // to now, so the next save overwrites the unreadable file with only the
                        // new counters.
                        result = (AnalysisStats)Serializer.Deserialize(readStream);
                    }
                }
                catch (Exception)
                {
                    AppHelper.BreakAttachedDebugger();
                }
            }

            return result;
        }

        private static void DeleteStats()
        {
            IsolatedStorageFile store = GetStore();

            if (store.FileExists(AnalysisStatsFileName))
            {
                store.DeleteFile(AnalysisStatsFileName);
            }
        }

        private void SaveStats()
        {
            // The file is read at save time, so totals stored by another run since this session
            // started are kept.
            SaveStats(Merge(GetAnalysisStats(), _stats));
        }

        private static AnalysisStats Merge(AnalysisStats analysisStatsFromFile, AnalysisStats analysisStatsToSave)
        {
            AnalysisStats merged = new AnalysisStats();
            // The earliest start and the latest end win; _stats.To is never set, so its default
            // value leaves the file's To in place.
            merged.From = new[] { analysisStatsFromFile.From, analysisStatsToSave.From }.Min();
            merged.To = new[] { analysisStatsFromFile.To, analysisStatsToSave.To }.Max();
            // Each counter is a plain sum: 3 stored analyses plus 1 from this session gives 4.
            merged.AnalysesCount = analysisStatsFromFile.AnalysesCount + analysisStatsToSave.AnalysesCount;
            merged.AnalyzedUrls = analysisStatsFromFile.AnalyzedUrls + analysisStatsToSave.AnalyzedUrls;
            merged.RestrictedUrls = analysisStatsFromFile.RestrictedUrls + analysisStatsToSave.RestrictedUrls;
            merged.Errors = analysisStatsFromFile.Errors + analysisStatsToSave.Errors;
            merged.BrokenLinks = analysisStatsFromFile.BrokenLinks + analysisStatsToSave.BrokenLinks;
            merged.Warnings = analysisStatsFromFile.Warnings + analysisStatsToSave.Warnings;
            merged.SeoTips = analysisStatsFromFile.SeoTips + analysisStatsToSave.SeoTips;
            merged.AllResults = analysisStatsFromFile.AllResults + analysisStatsToSave.AllResults;
            merged.AnalysisStops = analysisStatsFromFile.AnalysisStops + analysisStatsToSave.AnalysisStops;
            merged.Runs = analysisStatsFromFile.Runs + analysisStatsToSave.Runs;
            merged.Minutes = analysisStatsFromFile.Minutes + analysisStatsToSave.Minutes;
            merged.AnalysisMinutes = analysisStatsFromFile.AnalysisMinutes + analysisStatsToSave.AnalysisMinutes;
            merged.Crashes = analysisStatsFromFile.Crashes + analysisStatsToSave.Crashes;

            return merged;
        }

        private static void SaveStats(AnalysisStats analysisStats)
        {
            // Stamped on every save, so To is the local date of the last saved session.
            analysisStats.To = DateTime.Today;

            IsolatedStorageFile store = GetStore();

            using (StringWriter writer = new StringWriter())
            {
                Serializer.Serialize(writer, analysisStats);
                String serializedStats = writer.ToString();

                using (IsolatedStorageFileStream fileStream = store.OpenFile(AnalysisStatsFileName, FileMode.Create))
                {
                    // StringWriter reports UTF-16, so the XML declaration says utf-16, and the
                    // bytes are written in that same encoding for the reader to match.
                    byte[] buffer = Encoding.Unicode.GetBytes(serializedStats);

                    foreach (byte item in buffer)
                    {
                        fileStream.WriteByte(item);
                    }
                }
            }
        }

        static AnalysisStatsManager()
        {
            // Created once per process because building an XmlSerializer for a type is costly.
            Serializer = new XmlSerializer(typeof(AnalysisStats));
        }
    }
}
