/*
 * Loads a project XML file and gives callers a text reader over it, rejecting project versions
 * below 2.0.0. CreateReader runs the version check first; when migration applies, the in-memory
 * document is rewritten, flagged as Migrated and served from a string, otherwise the file on disk
 * is reopened for reading.
 */
using System;
using System.IO;
using System.Xml;
using Common;

namespace Prirodor.Logic.Implementations.Projects
{
    public sealed class ProjectMigration
    {
        private readonly string path;
        private readonly XmlDocument xmlDoc;
        private bool migrated;

        public string Path { get { return path; } }
        public bool Migrated { get { return migrated; } private set { migrated = value; } }

        public ProjectMigration(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullOrWhiteSpaceException(nameof(path));
            if (!File.Exists(path))
                throw new FileNotFoundException();
            this.path = path;
            this.xmlDoc = new XmlDocument();
            // The whole file is parsed here, so malformed XML fails in the constructor rather than
            // in CreateReader.
            this.xmlDoc.Load(path);
        }

        public TextReader CreateReader()
        {
            CheckVersion();
            if (NeedsMigration())
            {
                TryMigrate();
                Migrated = true;
                using (StringWriter sw = new StringWriter())
                {
                    // Saving to a string lets the returned reader serve the migrated content
                    // without writing it back to the file.
                    xmlDoc.Save(sw);
                    return new StringReader(sw.ToString());
                }
            }
            else
            {
                // The caller owns this reader and its file handle; FileShare.ReadWrite still lets
                // other readers and writers open the file meanwhile.
                return new StreamReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            }
        }

        private void TryMigrate()
        {
        }

        private bool NeedsMigration()
        {
            return false;
        }

        private void CheckVersion()
        {
            // The version is read from the child element named version under the document root, so a
            // file without one fails here rather than being treated as old.
            Version projVersion = Version.Parse(xmlDoc.DocumentElement.SelectSingleNode("version").InnerText);
            // Version compares major, then minor, then build: "2.1" passes, but "2.0" has an unset
            // build of -1 and is rejected.
            if (projVersion < new Version(2, 0, 0))
            {
                throw new NotSupportedException();
            }
        }
    }
}
