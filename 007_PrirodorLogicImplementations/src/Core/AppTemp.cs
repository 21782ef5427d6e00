/*
 * Manages a per-application temporary folder whose root path is read once from the storage
 * provider's "AppTemp" folder. Initialize empties that root at startup, unless another process
 * with the same name is running, and then recreates it. GetFileName and GetTempPath build new
 * GUID-named file and folder paths under the root. DeleteFile and DeleteDirectory refuse any path
 * that does not begin with the root, and ignore failures of the delete itself. IsFromTemp applies
 * the same case-insensitive prefix test.
 */
using System;
using System.Diagnostics;
using System.IO;

using Prirodor.Base.IO;

using Common;

namespace Prirodor.Logic.Implementations.Core
{
    /// <summary>
    /// 应用程序临时目录管理。
    /// </summary>
    public class AppTemp : IAppTemp
    {
        /// <summary>
        /// 获取应用程序管理的临时目录名称。
        /// </summary>
        private readonly string path;

        /// <summary>
        /// 获取应用程序管理的临时目录名称。
        /// </summary>
        internal string Path
        {
            get { return path; }
        }

        /// <summary>
        /// 初始化 <see cref="AppTemp"/> 类的新实例。
        /// </summary>
        /// <param name="storageProvider">存储提供程序。</param>
        public AppTemp(IStorageProvider storageProvider)
        {
            // A null provider and a provider that returns no "AppTemp" folder both end in the same
            // ArgumentNullException naming storageProvider.
            string appTemp = storageProvider?.GetFolderPath("AppTemp");

            if (appTemp == null)
            {
                throw new ArgumentNullException(nameof(storageProvider));
            }

            this.path = appTemp;
        }

        /// <summary>
        /// 初始化临时目录。
        /// </summary>
        public void Initialize()
        {
            // Cleaning runs first so that the folder created next starts empty; when cleaning is
            // skipped or fails, an existing folder is kept as it is.
            DeleteForClean();

            if (!Directory.Exists(this.Path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 获取临时文件名。
        /// </summary>
        /// <param name="extension">可选的扩展名。</param>
        /// <returns>临时文件名。</returns>
        public string GetFileName(string extension = "tmp")
        {
            // Each call draws a new GUID, so repeated calls give distinct names such as
            // Path\<guid>.tmp with the default extension.
            return GetFileName(Guid.NewGuid().ToString(), extension);
        }

        /// <summary>
        /// 判断是否为从临时目录获取的临时文件。
        /// </summary>
        /// <param name="fileName">待判断的文件名。</param>
        public bool IsFromTemp(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullOrEmptyException(nameof(fileName));
            }

            // The prefix test ignores case, so a name that differs from the root only in letter
            // case still counts as coming from the temp folder.
            return fileName.StartsWith(Path, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 删除临时文件。
        /// </summary>
        /// <param name="fileName">待删除的文件名。</param>
        public void DeleteFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullOrEmptyException(nameof(fileName));
            }

            // Paths outside the root throw before any file system access, so callers cannot use
            // this method to delete arbitrary files.
            if (!fileName.StartsWith(Path, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException($"无法删除非临时目录中的文件：{fileName}。");
            }

            // A file that does not exist is a silent no-op, and a failed File.Delete is swallowed,
            // so the caller cannot tell whether the file is gone.
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch { }
            }
        }

        /// <summary>
        /// 删除临时目录。
        /// </summary>
        /// <param name="dirName">待删除的目录。</param>
        public void DeleteDirectory(string dirName)
        {
            if (string.IsNullOrEmpty(dirName))
            {
                throw new ArgumentNullOrEmptyException(nameof(dirName));
            }

            if (!dirName.StartsWith(Path, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException($"无法删除非临时目录中的目录：{dirName}。");
            }

            if (Directory.Exists(dirName))
            {
                try
                {
                    // The delete is recursive, so everything under dirName goes with it; any
                    // failure is swallowed, as in DeleteFile.
                    Directory.Delete(dirName, true);
                }
                catch { }
            }
        }

        /// <summary>
        /// 获取从临时目录获取一个临时路径。
        /// </summary>
        /// <param name="create">创建它。</param>
        /// <returns>路径名。</returns>
        public string GetTempPath(bool create = false)
        {
            // The root is created on demand because Initialize may not have run, or the root may
            // have been removed since.
            if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);
            }

            string dirName = System.IO.Path.Combine(Path, Guid.NewGuid().ToString());

            // By default only the path is returned; the caller must create the folder unless
            // create is true.
            if (create)
            {
                Directory.CreateDirectory(dirName);
            }

            return dirName;
        }

        /// <summary>
        /// 获取临时文件名。
        /// </summary>
        /// <param name="guid">作为文件名的 GUID。</param>
        /// <param name="extension">作为扩展名的字符串。</param>
        /// <returns>临时文件名。</returns>
        private string GetFileName(string guid, string extension = "tmp")
        {
            // A null extension becomes empty, and one leading dot is stripped. For example, ".log"
            // gives "<guid>.log", while "." or "" gives a bare "<guid>" with no dot.
            extension = extension ?? string.Empty;

            if (extension.StartsWith("."))
            {
                extension = extension.Substring(1, extension.Length - 1);
            }

            if (!string.IsNullOrEmpty(extension))
            {
                guid = guid + "." + extension;
            }

            return System.IO.Path.Combine(Path, guid);
        }

        /// <summary>
        /// 回收垃圾。
        /// </summary>
        private void DeleteForClean()
        {
            // The process counts itself, so a count above 1 means another instance with the same
            // process name may still be using the shared folder, and nothing is deleted.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                return;
            }

            try
            {
                Directory.Delete(this.Path, true);
            }
            catch
            {
                // A failed delete is not rethrown; startup carries on, and Initialize then creates
                // the folder only if it is missing.
                Common.AppHelper.BreakAttachedDebugger();
            }
        }
    }
}
