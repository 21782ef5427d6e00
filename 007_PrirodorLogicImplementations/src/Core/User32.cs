using System.Runtime.InteropServices;

namespace Prirodor.Logic.Implementations.Core
{
    /// <summary>
    /// The Windows shell calls this part makes.
    /// </summary>
    internal static class User32
    {
        internal enum ShellAddToRecentDocsFlags
        {
            Pidl = 0x00000001,
            Path = 0x00000003
        }

        /// <summary>
        /// Adds a file to the shell's list of recent documents.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        internal static extern void SHAddToRecentDocs(ShellAddToRecentDocsFlags flags, string path);
    }
}
