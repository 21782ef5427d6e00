/*
 * Resolves paths under the application data folder taken from the software defaults, and creates
 * that root when the provider is built. Folder and file lookups join the root with the given
 * folder names, one level per name. Folder and file lookups create missing folders, but the
 * existence check never does.
 */
using System;
using System.IO;
using System.Linq;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Common;

namespace Prirodor.Logic.Implementations.Core
{
    public class StorageProvider : IStorageProvider
    {
        private readonly string _rootPath;

        public string RootPath 
        {
            get 
            {
                return _rootPath;
            }
        }

        public StorageProvider(ISoftwareDefaults softwareDefaults)
        {
            if (softwareDefaults == null)
            {
                throw new ArgumentNullException("softwareDefaults");
            }

            _rootPath = softwareDefaults.ApplicationDataFolder;

            // The root is created here so the other methods can rely on it already existing.
            if (!Directory.Exists(RootPath))
            {
                Directory.CreateDirectory(RootPath);
            }
        }

        /// <summary>Checks whether a specified absolute directory path exists. </summary>
        /// <returns>True if the directory exists, and false otherwise.</returns>
        public bool ExistsFolderPath(params string[] dirnames)
        {
            // At least one folder name is required, so the root itself cannot be checked through
            // this method.
            if(dirnames.Length == 0)
            {
                throw new ArgumentEmptyException("dirnames");
            }

            return Directory.Exists(CombinePath(dirnames));
        }

        /// <summary>Gets an absolute folder path. Creates it if it doesn't exist.</summary>
        /// <returns>An absolute folder path.</returns>
        public string GetFolderPath(params string[] dirnames)
        {
            if (dirnames.Length == 0)
            {
                throw new ArgumentEmptyException("dirnames");
            }

            string path = CombinePath(dirnames);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }

        /// <summary>Gets an absolute file path.</summary>
        /// <returns>An absolute file path.</returns>
        public string GetFilePath(string filename, params string[] dirnames)
        {
            if(string.IsNullOrWhiteSpace(filename))
            {
                throw new ArgumentNullOrWhiteSpaceException("filename");
            }

            // With no folder names the file sits directly in the root and nothing is created. With
            // names, for example GetFilePath("a.xml", "logs"), the logs folder under the root is
            // created if needed and the result is root\logs\a.xml.
            string directoryPath = (dirnames.Length == 0) ? RootPath : GetFolderPath(dirnames);
            return Path.Combine(directoryPath, filename);
        }

        private string CombinePath(params string[] dirnames) 
        {
            return Path.Combine(new[] { RootPath }.Concat(dirnames).ToArray());
        }
    }
}
