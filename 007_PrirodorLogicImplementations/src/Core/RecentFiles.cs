/*
 * Keeps, for each caller-chosen id, a most-recent-first list of file paths in a text file in a
 * machine-scoped isolated store, and names that file by a SHA1 checksum of the id. Nothing is
 * cached in memory between calls. Each public method loads the list from storage, reshapes it and
 * writes it back whole. Writes and deletes then raise the Action handlers registered for that id.
 * Those handlers are found through one cached RecentFileId instance per checksum.
 */
#region Using Directives

using Prirodor.Base.IO;
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

#endregion

namespace Prirodor.Logic.Implementations.Core
{
    public class RecentFiles : IRecentFiles
    {
        #region Fields

        /// <summary>
        /// Holds the change handlers added through RegisterChanged, keyed by RecentFileId objects.
        /// </summary>
        private readonly EventHandlerList m_Events;
        /// <summary>
        /// Ids that have handlers, kept so ClearAll knows whom to notify after wiping the store.
        /// </summary>
        private readonly List<string> m_RegisteredIds;
        /// <summary>
        /// Cache of one RecentFileId per checksum. EventHandlerList matches keys by reference, so
        /// handlers are found again only if the same instance is reused.
        /// </summary>
        private readonly List<RecentFileId> m_FileIds;

        #endregion

        #region Methods

        private IsolatedStorageFile GetIsolatedStorage()
        {
            // Machine scope makes the store shared by every user of the machine, isolated by
            // assembly identity.
            return IsolatedStorageFile.GetStore(
                IsolatedStorageScope.Assembly | IsolatedStorageScope.Machine, null, null);
        }

        private string GetIsolatedStorageFileName(string id)
        {
            // The file name is the checksum plus ".txt", which is the pattern DeleteAllFromStorage
            // depends on.
            return GetFileId(id).Id + ".txt";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private RecentFileId GetFileId(string id)
        {
            string hash = SecurityHelper.CreateChecksum(id, HashAlgorithms.SHA1);
            // Checksums that differ only in letter case map to the same cached entry.
            var fileId = m_FileIds.SingleOrDefault(i => string.Equals(i.Id, hash, StringComparison.OrdinalIgnoreCase));

            if (fileId != null)
                return fileId;

            var newFileId = new RecentFileId(hash);

            // The cache only grows: one entry is added for each distinct id that is ever read,
            // written, cleared or registered.
            m_FileIds.Add(newFileId);

            return newFileId;
        }

        private string ReadIsolatedStorageFile(string id)
        {
            var isolatedStorage = GetIsolatedStorage();
            string isolatedStorageFileName = GetIsolatedStorageFileName(id);

            if (!isolatedStorage.FileExists(isolatedStorageFileName))
                return string.Empty;

            // The stored bytes are copied to a temporary file, read back with File.ReadAllText,
            // and the temporary file is then deleted. A missing store file yields an empty string.
            string fileName = Path.GetTempFileName();

            using (var fileStream = File.Create(fileName))
            {
                using (var stream = isolatedStorage.OpenFile(isolatedStorageFileName, FileMode.Open))
                    StreamHelper.CopyStream(stream, fileStream);
            }

            string content = File.ReadAllText(fileName);

            File.Delete(fileName);

            return content;
        }

        /// <summary>
        /// Writes each path as UTF-8 bytes followed by Environment.NewLine. FileMode.Create
        /// replaces any earlier content.
        /// </summary>
        private void WriteIsolatedStorageFile(string id, string[] ids)
        {
            var isolatedStorage = GetIsolatedStorage();
            string isolatedStorageFileName = GetIsolatedStorageFileName(id);

            using (var stream = isolatedStorage.OpenFile(isolatedStorageFileName, FileMode.Create))
            {
                // Caps the list at ten entries, so with eleven paths the last (oldest) one is
                // dropped on this write.
                foreach (string fileId in ids.Take(10))
                {
                    foreach (byte b in Encoding.UTF8.GetBytes(fileId))
                        stream.WriteByte(b);

                    foreach (byte b in Encoding.UTF8.GetBytes(Environment.NewLine))
                        stream.WriteByte(b);
                }
            }

            // Runs after the stream is closed, so handlers that read the list see the new content.
            RaiseInvokeChanged(id);
        }

        /// <summary>
        /// Empty entries are removed, so a missing or empty file gives an empty array rather than
        /// one blank path.
        /// </summary>
        private string[] GetIdFiles(string id)
        {
            return ReadIsolatedStorageFile(id).Split(new[] { Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries);
        }

        private void DeleteFromStorage(string id)
        {
            var isolatedStorage = GetIsolatedStorage();
            string isolatedStorageFileName = GetIsolatedStorageFileName(id);

            if (isolatedStorage.FileExists(isolatedStorageFileName))
                isolatedStorage.DeleteFile(isolatedStorageFileName);

            // Handlers fire even when no file existed.
            RaiseInvokeChanged(id);
        }

        /// <summary>
        /// Deletes every .txt file in the store, including lists for ids never registered in this
        /// instance. It then notifies only the registered ids.
        /// </summary>
        private void DeleteAllFromStorage()
        {
            var isolatedStorage = GetIsolatedStorage();

            foreach (string fileName in isolatedStorage.GetFileNames("*.txt"))
                isolatedStorage.DeleteFile(fileName);

            foreach (var id in m_RegisteredIds)
                RaiseInvokeChanged(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseInvokeChanged(string id)
        {
            // Null when nothing is registered for this id, in which case nothing is invoked.
            var action = m_Events[GetFileId(id)] as Action;

            if (action != null)
                action();
        }

        /// <summary>
        /// Wraps a checksum so it can serve as a reference-identity key in the EventHandlerList.
        /// </summary>
        private class RecentFileId
        {
            private readonly string m_Id;

            public string Id
            {
                get { return m_Id; }
            }

            #region Constructors

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RecentFileId(string id)
            {
                m_Id = id;
            }
            #endregion

            public override string ToString()
            {
                return Id;
            }
        }

        #endregion

        #region IRecentFiles Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetRecentFiles(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentNullOrWhiteSpaceException("id");

            return GetIdFiles(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetMostRecentFile(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentNullOrWhiteSpaceException("id");

            // Returns null when the list is empty.
            return GetIdFiles(id).FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRecentFile(string id, string filePath)
        {
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentNullOrWhiteSpaceException("id");

            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentNullOrWhiteSpaceException("filePath");

            string[] recentfiles = GetIdFiles(id);

            // The comparison is ordinal and case-sensitive, so paths that differ only in case stay
            // separate entries.
            if (recentfiles.Contains(filePath))
                recentfiles = recentfiles.Except(new[] { filePath }).ToArray();

            // Moves the path to the front. With stored [b, a, c], setting a gives [a, b, c], and
            // setting d gives [d, b, a, c]. Except also drops any repeated entries in the rest.
            recentfiles = new[] { filePath }.Concat(recentfiles).ToArray();

            WriteIsolatedStorageFile(id, recentfiles);

            // Also adds the path to the Windows shell's recent-documents list.
            User32.SHAddToRecentDocs(User32.ShellAddToRecentDocsFlags.Path, filePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(string id, string filePath)
        {
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentNullOrWhiteSpaceException("id");

            string[] recentfiles = GetIdFiles(id);

            // A path not in the list, null included, leaves storage untouched and raises no
            // notification.
            if (recentfiles.Contains(filePath))
            {
                recentfiles = recentfiles.Except(new[] { filePath }).ToArray();

                WriteIsolatedStorageFile(id, recentfiles);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentNullOrWhiteSpaceException("id");

            // Raises the change handlers even if nothing was stored.
            DeleteFromStorage(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearAll()
        {
            DeleteAllFromStorage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterChanged(Action invokeMethod, string id)
        {
            if (string.IsNullOrWhiteSpace(id))
                throw new ArgumentNullOrWhiteSpaceException("id");

            // Handlers added repeatedly for one id are combined into one delegate, and each of
            // them runs on every change.
            m_Events.AddHandler(GetFileId(id), invokeMethod);

            if (!m_RegisteredIds.Contains(id))
                m_RegisteredIds.Add(id);
        }

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecentFiles()
        {
            m_Events = new EventHandlerList();
            m_RegisteredIds = new List<string>();
            m_FileIds = new List<RecentFileId>();
        }
        #endregion
    }
}
