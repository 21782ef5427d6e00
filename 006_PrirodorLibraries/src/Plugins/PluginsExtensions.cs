using Prirodor.API;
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
            // The checks run in a fixed order and the first match wins. A type that implements
            // both IAnalysisPlugin and IValidationPlugin is classed as Analysis, so reordering
            // these checks changes how such types are classed.
            if (ReflectionHelper.Implements(type, typeof(IAnalysisPlugin)))
            {
                return PluginType.Analysis;
            }

            if (ReflectionHelper.Implements(type, typeof(IBaseUrlPlugin)))
            {
                return PluginType.BaseUrls;
            }

            if (ReflectionHelper.Implements(type, typeof(IValidationPlugin)))
            {
                return PluginType.Validation;
            }

            // A type that implements none of the three interfaces yields Unknown instead of an
            // exception, so callers must handle that value.
            return PluginType.Unknown;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToDataFormat(this EulaFormat format)
        {
            // Only PlainText and RichText have a clipboard format. Any other EulaFormat value
            // throws ArgumentOutOfRangeException, so each new member needs its own arm here.
            return format switch
            {
                EulaFormat.PlainText => DataFormats.Text,
                EulaFormat.RichText => DataFormats.Rtf,
                _ => throw new ArgumentOutOfRangeException(nameof(format))
            };
        }
    }
}
