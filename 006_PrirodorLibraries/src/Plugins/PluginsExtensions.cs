using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Reports;
using Prirodor.API.SEO;
using Common;
using System;
using System.IO;
using System.Windows;

namespace Prirodor.Libraries.Plugins
{
    /// <summary>
    /// Static helpers that build plugin metadata, classify plugin types and map licence formats.
    /// </summary>
    public static class PluginsExtensions
    {
        /// <summary>
        ///     Converts plugin metadata to the <see cref="PluginMetadata" /> model.
        /// </summary>
        /// <param name="metadata">The plugin metadata.</param>
        /// <param name="namespace">The namespace where the plugin resides.</param>
        /// <param name="pluginType">Type of the plugin.</param>
        /// <returns>An instance of <see cref="PluginMetadata" />.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PluginMetadata ToClass(this IPluginMetadata metadata, string @namespace, PluginType pluginType)
        {
            return PluginMetadata.Create(metadata, @namespace, pluginType);
        }

        /// <summary>
        ///     Gets the type of the plugin.
        /// </summary>
        /// <param name="type">The type of the plugin.</param>
        /// <returns>An instance of <see cref="PluginType" /></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PluginType GetPluginType(Type type)
        {
            // The checks run in a fixed order and the first match wins, as in
            // PluginMetadata.Create: Analysis before SeoTip before Report.
            if (ReflectionHelper.Implements(type, typeof(AnalysisPlugin)))
            {
                return PluginType.Analysis;
            }

            if (ReflectionHelper.Implements(type, typeof(SeoTipPlugin)))
            {
                return PluginType.SeoTip;
            }

            if (ReflectionHelper.Implements(type, typeof(ReportPlugin)))
            {
                return PluginType.Report;
            }

            // A type of no known plugin kind yields None instead of an exception, so callers must
            // handle that value.
            return PluginType.None;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToDataFormat(this EulaFormat format)
        {
            // Only Text and Rtf have a clipboard format. Any other EulaFormat value
            // throws ArgumentOutOfRangeException, so each new member needs its own arm here.
            return format switch
            {
                EulaFormat.Text => DataFormats.Text,
                EulaFormat.Rtf => DataFormats.Rtf,
                _ => throw new ArgumentOutOfRangeException(nameof(format))
            };
        }
    }
}
