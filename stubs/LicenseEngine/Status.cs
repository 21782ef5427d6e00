// Stand-in for the licence-file runtime of the outside licence service (License.Status in the callers): it loads
// no licence file, so no licence is ever reported and no licence values are read.
using System.Collections;

namespace LicenseCore
{
    public static class Status
    {
        /// <summary>
        /// Always false: the stand-in grants no licence.
        /// </summary>
        public static bool Licensed
        {
            get { return false; }
        }

        /// <summary>
        /// The values of the loaded licence; the stand-in loads none, so it stays empty.
        /// </summary>
        public static SortedList KeyValueList { get; } = new SortedList();

        /// <summary>
        /// Reads nothing: the stand-in accepts no licence file.
        /// </summary>
        public static void LoadLicense(string filePath)
        {
        }
    }
}
