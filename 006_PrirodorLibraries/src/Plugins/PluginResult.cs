using Prirodor.API;
using Prirodor.API.Analysis;
using Common;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Plugins
{
    /// <summary>
    /// Pairs a plugin's metadata with the result it produced. The parameterless constructor lets
    /// XmlSerializer create instances, which needs a public parameterless constructor.
    /// </summary>
    public class PluginResult : INotifyPropertyChanged
    {
        /// <summary>
        ///     Gets the plugin metadata.
        /// </summary>
        [XmlElement("plugin")]
        public PluginMetadata Plugin { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <summary>
        ///     Gets the plugin analysis result.
        /// </summary>
        [XmlElement("result")]
        public AnalysisPluginResult Result { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set; }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Default plugin result constructor
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PluginResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginResult"/> class.
        /// </summary>
        /// <param name="plugin">The plugin.</param>
        /// <param name="result">The analysis result after plugin execution.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PluginResult(PluginMetadata plugin, AnalysisPluginResult result)
        {
            // Neither argument is checked, so Plugin and Result may hold null and readers must
            // allow for it.
            Plugin = plugin;
            Result = result;
        }
    }
}
