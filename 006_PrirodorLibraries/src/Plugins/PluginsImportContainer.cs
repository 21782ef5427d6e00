/*
 * Wraps the three kinds of imported plugins (analysis, SEO tip, report), checks each one's
 * metadata, and serves filtered, name-sorted arrays of them. A composition container fills the
 * import fields, then ReloadPlugins turns each imported array into a list of PluginWrapper objects
 * marked enabled or disabled with a reason. Every query reads only those lists, so until
 * ReloadPlugins has run after composition, the queries return empty results. PackageId comes from
 * the subclass and is stamped on every wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Runtime.CompilerServices;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Reports;
using Prirodor.API.SEO;
using Prirodor.Base.App;

namespace Prirodor.Libraries.Plugins
{
    public abstract class PluginsImportContainer
    {
        #region Imported collections for handling

        /// <summary>
        /// With recomposition allowed, the container can swap this array for a new one. The wrapped
        /// lists keep the old set until ReloadPlugins runs again.
        /// </summary>
        [ImportMany(typeof(AnalysisPlugin), AllowRecomposition = true)]
        private Lazy<AnalysisPlugin, IPluginMetadata>[] _analysisPlugins;

        [ImportMany(typeof(SeoTipPlugin), AllowRecomposition = true)]
        private Lazy<SeoTipPlugin, IPluginMetadata>[] _seoPlugins;

        [ImportMany(typeof(ReportPlugin), AllowRecomposition = true)]
        private Lazy<ReportPlugin, IPluginMetadata>[] _reportPlugins;

        #endregion

        #region Other imported objects

        /// <summary>
        /// Because AllowDefault is set, this stays null when no PackageDetails export exists.
        /// </summary>
        [Import(typeof(PackageDetails), AllowRecomposition = true, AllowDefault = true)]
        protected PackageDetails PackageDetailsImport;

        #endregion

        /// <summary>
        /// These lists are readonly, so the references never change; ReloadPlugins replaces their
        /// contents in place.
        /// </summary>
        private readonly List<PluginWrapper<AnalysisPlugin>> _analysisPluginsFinal;
        private readonly List<PluginWrapper<SeoTipPlugin>> _seoTipPluginsFinal;
        private readonly List<PluginWrapper<ReportPlugin>> _reportPluginsFinal;

        protected ComposablePartCatalog Catalog;
        protected CompositionContainer CompositionContainer;
        protected readonly ISoftwareDefaults SoftwareDefaults;

        public abstract string PackageId { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PluginsImportContainer(ISoftwareDefaults softwareDefaults)
        {
            _analysisPluginsFinal = new List<PluginWrapper<AnalysisPlugin>>();
            _seoTipPluginsFinal = new List<PluginWrapper<SeoTipPlugin>>();
            _reportPluginsFinal = new List<PluginWrapper<ReportPlugin>>();

            this.SoftwareDefaults = softwareDefaults;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PluginWrapper<TPlugin> GetPlugin<TPlugin>(string identifier) where TPlugin : APlugin
        {
            // Only enabled plugins are searched. The result is null when no enabled plugin has the
            // identifier, and SingleOrDefault throws if two enabled plugins share it.
            return GetPlugins<TPlugin>(true).SingleOrDefault(i => i.Metadata.Identifier == identifier);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(bool onlyEnabled) where TPlugin : APlugin
        {
            // Each branch builds an array of one concrete wrapper type. Dynamic lets that array
            // convert to PluginWrapper<TPlugin>[] at runtime, which works because the branch was
            // chosen by TPlugin itself.
            dynamic output;

            // The match is on the exact type, so APlugin itself or any subclass of these three
            // falls through to the exception.
            if (typeof(TPlugin) == typeof(AnalysisPlugin))
                output = GetEnumerable(_analysisPluginsFinal, onlyEnabled);
            else if (typeof(TPlugin) == typeof(SeoTipPlugin))
                output = GetEnumerable(_seoTipPluginsFinal, onlyEnabled);
            else if (typeof(TPlugin) == typeof(ReportPlugin))
                output = GetEnumerable(_reportPluginsFinal, onlyEnabled);
            else
                throw new ArgumentOutOfRangeException();

            return output;
        }

        public virtual int PluginsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetAllPlugins(true).Length; }
        }

        public virtual int AllPluginsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetAllPlugins(false).Length; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PluginWrapper[] GetAllPlugins(bool onlyEnabled)
        {
            // Groups are appended in a fixed order: analysis, then SEO tips, then reports. Each
            // group is sorted by name, but the combined array is not.
            var allPlugins = new List<PluginWrapper>();
            allPlugins.AddRange(GetPlugins<AnalysisPlugin>(onlyEnabled));
            allPlugins.AddRange(GetPlugins<SeoTipPlugin>(onlyEnabled));
            allPlugins.AddRange(GetPlugins<ReportPlugin>(onlyEnabled));
            return allPlugins.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PluginWrapper<TPlugin>[] GetPlugins<TPlugin>(IEnumerable<PluginMetadata> plugins) where TPlugin : APlugin
        {
            dynamic output;

            if (typeof(TPlugin) == typeof(AnalysisPlugin))
                output = GetEnumerable(_analysisPluginsFinal, plugins);
            else if (typeof(TPlugin) == typeof(SeoTipPlugin))
                output = GetEnumerable(_seoTipPluginsFinal, plugins);
            else if (typeof(TPlugin) == typeof(ReportPlugin))
                output = GetEnumerable(_reportPluginsFinal, plugins);
            else
                throw new ArgumentOutOfRangeException();

            return output;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PluginWrapper<TPlugin>[] GetEnumerable<TPlugin>(List<PluginWrapper<TPlugin>> list, bool onlyEnabled) where TPlugin : APlugin
        {
            // When onlyEnabled is false the filter passes everything. Example: with five wrapped
            // plugins, two of them disabled, true gives three and false gives five.
            return list.Where(i => !onlyEnabled || i.Enabled).OrderBy(i => i.Metadata.Name).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PluginWrapper<TPlugin>[] GetEnumerable<TPlugin>(List<PluginWrapper<TPlugin>> list, IEnumerable<PluginMetadata> plugins) where TPlugin : APlugin
        {
            // Disabled plugins are always left out here, even when their identifier is listed. An
            // empty plugins sequence yields an empty array.
            return list.Where(i => i.Enabled && plugins.Any(e => e.Identifier == i.Metadata.Identifier)).OrderBy(i => i.Metadata.Name).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ReloadPlugins()
        {
            // Clearing first keeps repeated reloads from duplicating entries.
            _analysisPluginsFinal.Clear();
            _analysisPluginsFinal.AddRange(AddPluginsLists(_analysisPlugins));

            _seoTipPluginsFinal.Clear();
            _seoTipPluginsFinal.AddRange(AddPluginsLists(_seoPlugins));

            _reportPluginsFinal.Clear();
            _reportPluginsFinal.AddRange(AddPluginsLists(_reportPlugins));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PluginWrapper<TPlugin>[] AddPluginsLists<TPlugin>(Lazy<TPlugin, IPluginMetadata>[] plugins) where TPlugin : APlugin
        {
            var plugList = new List<PluginWrapper<TPlugin>>();
            foreach (var plugin in plugins)
            {
                // Every wrapper is created, including one that will be disabled, so disabled
                // plugins still show up in queries that ask for all plugins.
                var plugEntity = new PluginWrapper<TPlugin>(PackageId, plugin);
                // An enabled plugin gets a null DisabledReason. A disabled one gets the reason
                // from the first check that failed.
                plugEntity.Enabled = IsPluginEnabled(plugin.Metadata, out var disableReason);
                plugEntity.DisabledReason = disableReason;
                plugList.Add(plugEntity);
            }

            // This orders each list by name once at load time; the query methods also sort their
            // results by name.
            return plugList.OrderBy(i => i.Metadata.Name).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPluginEnabled(IPluginMetadata metadata, out PluginDisableReason? reason)
        {
            // Starting from null means a plugin that passes every check reports no reason.
            reason = null;

            if (String.IsNullOrWhiteSpace(metadata.Name))
            {
                reason = PluginDisableReason.EmptyName;
                return false;
            }

            if (!PluginPackage.IsValidId(metadata.Id))
            {
                reason = PluginDisableReason.InvalidId;
                return false;
            }

            // The first check that fails sets the reason, so a plugin with an empty name reports
            // EmptyName even if its id is also invalid. A null or malformed MinVersion
            // marks only that plugin as not compatible.
            if (!Version.TryParse(metadata.MinVersion, out var minVersion) || minVersion > SoftwareDefaults.ProductVersion)
            {
                // Example: MinVersion "2.1" against a ProductVersion of 2.0 gives 2.1 > 2.0, so
                // the plugin is disabled. MinVersion "2.0" is not greater, so it passes.
                reason = PluginDisableReason.NotCompatible;
                return false;
            }

            return true;
        }
    }
}
