/*
 * Wraps a MEF lazy export of a plugin type and its metadata. The metadata is converted to a
 * PluginMetadata class under the given namespace, and the plugin type is derived from TPlugin.
 */
using Prirodor.API;
using System;

namespace Prirodor.Libraries.Plugins
{
    public class PluginWrapper<TPlugin> : PluginWrapper where TPlugin : APlugin
    {
        private readonly Lazy<TPlugin, IPluginMetadata> data;

        public Lazy<TPlugin, IPluginMetadata> Data
        {
            get
            {
                return data;
            }
        }

        public PluginWrapper(string @namespace, Lazy<TPlugin, IPluginMetadata> data)
        {
            this.data = data;
            Metadata = data.Metadata.ToClass(@namespace, PluginsExtensions.GetPluginType(typeof(TPlugin)));
            Type = PluginsExtensions.GetPluginType(typeof(TPlugin));
        }

		/// <summary>
		/// Reading Value creates the plugin instance on first access, and later calls return that
		/// same instance.
		/// </summary>
		public override APlugin GetValue() => Data.Value;
    }
}
