using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Prirodor.API;
using Prirodor.Libraries.Plugins;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The built-in plug-ins and the installed plug-in packages.
    /// </summary>
    public interface IPluginsManager
    {
        string PackageId { get; }
        ObservableCollection<PluginErrorEventArgs> Errors { get; }

        void Initialize();
        PluginPackage[] GetInstalledPackages();
        PluginPackage LoadPackage(string packagePath, out string[] errors);
        PluginPackage InstallPackage(string packagePath);
        void UninstallPackage(PluginPackage package);
        PluginPackage GetPackage(string id);
        PluginWrapper<TPlugin> GetPlugin<TPlugin>(string identifier) where TPlugin : APlugin;
        PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin;
        PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(IEnumerable<PluginMetadata> plugins) where TPlugin : APlugin;
        int PluginsCount { get; }
        int AllPluginsCount { get; }

        PluginWrapper<TPlugin>[] GetBuildinPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin;
        PluginWrapper<TPlugin>[] GetExternalPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin;
        PluginMetadata[] GetMissingPlugins(IEnumerable<PluginMetadata> plugins);
        void InvokePluginError(PluginMetadata plugin, Exception exception);

        event PluginErrorEventHandler PluginError;
        event EventHandler PluginsChanged;
        event EventHandler PackagesChanged;
    }
}
