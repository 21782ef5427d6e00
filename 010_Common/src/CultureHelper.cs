using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Common
{
    /// <summary>
    /// The program's culture and the culture-fixed values it reads and writes data with.
    /// </summary>
    public static class CultureHelper
    {
        /// <summary>
        /// The US English culture, whose formats the web uses (e.g. RFC 1123 dates).
        /// </summary>
        public static readonly CultureInfo UsCultureInfo = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// The encoding of the data exchanged with the program's servers.
        /// </summary>
        public static readonly Encoding DataEncoding = Encoding.UTF8;

        /// <summary>
        /// Makes the culture the one of the current thread and of every new thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupCulture(CultureInfo culture)
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        /// <summary>
        /// Gets the localized "Yes" or "No".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BooleanToString(bool value)
        {
            return value ? CommonRes.CultureHelper_Text_Yes : CommonRes.CultureHelper_Text_No;
        }
    }
}
