/*
 * One shared read-only en-US culture, built without user overrides.
 */
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    public static class Global
    {
        public static CultureInfo InvariantEnglishUS = CultureInfo.ReadOnly(new CultureInfo("en-us", false));
    }
}
