/*
 * Builds WPF pack URIs to resource files compiled into this assembly, reading the assembly's short
 * name once and caching it.
 */
using System;
using System.Reflection;

namespace DevComponents.WPF.Controls
{
    public static class UriExtensions
    {
        public static Uri MakePackUri(this string relativeFile)
        {
            string uriString = "pack://application:,,,/" + AssemblyShortName + ";component/" + relativeFile;
            return new Uri(uriString);
        }

        static string _assemblyShortName;
        private static string AssemblyShortName
        {
            get
            {
                if (_assemblyShortName == null)
                {
                    // The assembly's display name starts with its simple name before the first
                    // comma, followed by version, culture and key token.
                    Assembly a = typeof(UriExtensions).Assembly;

                    // Pull out the short name.
                    _assemblyShortName = a.ToString().Split(',')[0];
                }
                return _assemblyShortName;
            }
        }
    }
}
