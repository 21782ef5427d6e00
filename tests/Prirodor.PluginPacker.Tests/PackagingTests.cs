using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Prirodor.API;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Logic.Implementations.Plugins;
using Xunit;

namespace Prirodor.PluginPacker.Tests
{
    // The PluginPacker cannot run under Mono: Mono compiles Program.OnProcessingRequired before
    // it parses any argument, and that method builds OptionsManager (a PresentationCore field)
    // and AppHub, so the process ends with a TypeLoadException. The packaging it hands on to,
    // PluginDeploy.GeneratePackage, is tested here on a folder with two files.
    public class PackagingTests
    {
        // The program's defaults with the settings folder in a fresh temporary folder
        // (BaseSoftwareDefaults.ApplicationDataFolder goes through Common.AppHelper, which needs
        // PresentationCore).
        sealed class TemporaryFolderDefaults : SoftwareDefaults
        {
            public TemporaryFolderDefaults() : base(0)
            {
                ApplicationDataFolder = Path.Combine(Path.GetTempPath(), "prirodor-packer-tests-" + Guid.NewGuid().ToString("N"));
            }

            public override string ApplicationDataFolder { get; }
        }

        // The PluginPacker hands in PluginsManager over an AppHub (WPF); packaging only checks that
        // a manager is given.
        sealed class PluginsManagerDouble : IPluginsManager
        {
            public string PackageId => throw new NotSupportedException();
            public ObservableCollection<PluginErrorEventArgs> Errors => throw new NotSupportedException();
            public int PluginsCount => throw new NotSupportedException();
            public int AllPluginsCount => throw new NotSupportedException();
            public event PluginErrorEventHandler PluginError { add { } remove { } }
            public event EventHandler PluginsChanged { add { } remove { } }
            public event EventHandler PackagesChanged { add { } remove { } }
            public void Initialize() => throw new NotSupportedException();
            public PluginPackage[] GetInstalledPackages() => throw new NotSupportedException();
            public PluginPackage LoadPackage(string packagePath, out string[] errors) => throw new NotSupportedException();
            public PluginPackage InstallPackage(string packagePath) => throw new NotSupportedException();
            public void UninstallPackage(PluginPackage package) => throw new NotSupportedException();
            public PluginPackage GetPackage(string id) => throw new NotSupportedException();
            public PluginWrapper<TPlugin> GetPlugin<TPlugin>(string identifier) where TPlugin : APlugin => throw new NotSupportedException();
            public PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin => throw new NotSupportedException();
            public PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(IEnumerable<PluginMetadata> plugins) where TPlugin : APlugin => throw new NotSupportedException();
            public PluginWrapper<TPlugin>[] GetBuildinPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin => throw new NotSupportedException();
            public PluginWrapper<TPlugin>[] GetExternalPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin => throw new NotSupportedException();
            public PluginMetadata[] GetMissingPlugins(IEnumerable<PluginMetadata> plugins) => throw new NotSupportedException();
            public void InvokePluginError(PluginMetadata plugin, Exception exception) => throw new NotSupportedException();
        }

        // The PluginPacker ends both with exit code 1: an id the package rules refuse, and two
        // files of which none holds a plug-in.
        [Theory]
        [InlineData("My..Package")]
        [InlineData("my.package")]
        public void RefusesPackageWithInvalidIdOrWithoutPlugin(string packageId)
        {
            var defaults = new TemporaryFolderDefaults();
            var appTemp = new AppTemp(new StorageProvider(defaults));
            var folder = Directory.CreateDirectory(Path.Combine(defaults.ApplicationDataFolder, "input")).FullName;
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "readme");
            File.WriteAllText(Path.Combine(folder, "licence.txt"), "licence");
            var info = new PluginPackageInfo { PackageId = packageId, PackageName = "Test", Created = DateTime.UtcNow.Date };

            Assert.Throws<PackageValidationException>(() =>
                PluginDeploy.GeneratePackage(new PluginsManagerDouble(), defaults, appTemp, info, folder, Directory.GetFiles(folder)));
            Assert.False(File.Exists(Path.Combine(folder, PluginPackage.PackageFileName)));
        }
    }
}
