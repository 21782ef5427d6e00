// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell): a file known to the
// shell, with its properties. Only files given by path are supported.
using System;
using System.IO;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public class ShellObject
    {
        private readonly ShellProperties _properties;

        private ShellObject(string path)
        {
            _properties = new ShellProperties(path);
        }

        /// <exception cref="FileNotFoundException">No file has that path.</exception>
        public static ShellObject FromParsingName(string parsingName)
        {
            if (parsingName == null)
                throw new ArgumentNullException(nameof(parsingName));

            string path = Uri.TryCreate(parsingName, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : parsingName;
            if (!File.Exists(path))
                throw new FileNotFoundException(null, path);

            return new ShellObject(path);
        }

        public ShellProperties Properties
        {
            get { return _properties; }
        }
    }
}
