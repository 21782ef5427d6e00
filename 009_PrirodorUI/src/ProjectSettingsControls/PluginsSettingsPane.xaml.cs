/*
 * Code-behind for a pane that moves analysis plugins between an available list and the project's
 * chosen plugin list. The available list is rebuilt from the plugins manager whenever a project is
 * initialized or the manager raises PluginsChanged. Any plugin whose identifier is already in the
 * project settings is left out of it. The add and remove commands, also triggered by
 * double-clicking either list, move the selected items in each direction. Removal returns an item
 * to the available list only if the manager still knows a plugin with that identifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.API;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class PluginsSettingsPane
    {
        /// <summary>
        /// The same collection instance is given to the list box as ItemsSource, so later adds and
        /// removes appear there without rebinding.
        /// </summary>
        private readonly ObservableCollection<PluginMetadata> _availablePlugins;
        private RelayCommand _addCommand;
        private readonly IPluginsManager _pluginsManager;
        private RelayCommand _removeCommand;

        public RelayCommand AddCommand
        {
            // Created on first access and reused afterwards; RemoveCommand follows the same
            // pattern.
            get { return _addCommand ?? (_addCommand = new RelayCommand(ExecuteAddCommand, CanExecuteAddCommand)); }
        }

        public RelayCommand RemoveCommand
        {
            get
            {
                return _removeCommand ?? (_removeCommand = new RelayCommand(ExecuteRemoveCommand,
                    CanExecuteRemoveCommand));
            }
        }

        public PluginsSettingsPane()
        {
            _availablePlugins = new ObservableCollection<PluginMetadata>();
            _pluginsManager = Locator.Instance.GetInstance<IPluginsManager>();

            InitializeComponent();

            _pluginsManager.PluginsChanged += OnPluginsLoaded;
        }

        protected override void InitializeProject()
        {
            InitializeLists();
        }

        private void InitializeLists()
        {
            // Clearing first keeps repeated rebuilds on PluginsChanged from piling up duplicates.
            _availablePlugins.Clear();
            _availablePlugins.AddRange(_pluginsManager.GetPlugins<API.Analysis.AnalysisPlugin>(true).Select(plugin => plugin.Metadata));

            foreach (PluginMetadata info in SiteAnalyzer.Project.Settings.Plugins)
            {
                // Matching is by Identifier rather than by object reference. SingleOrDefault
                // throws if two available plugins share the same identifier.
                PluginMetadata item = _availablePlugins.SingleOrDefault(i => i.Identifier == info.Identifier);

                if (item != null)
                {
                    _availablePlugins.Remove(item);
                }
            }

            _availablePluginsListBox.ItemsSource = _availablePlugins;
        }

        private void OnPluginsLoaded(object sender, EventArgs e)
        {
            InitializeLists();
        }

        private bool CanExecuteAddCommand(object target)
        {
            // The null check covers calls that arrive before InitializeComponent has created the
            // list box.
            return _availablePluginsListBox != null && _availablePluginsListBox.SelectedItems.Count > 0;
        }

        private void ExecuteAddCommand(object target)
        {
            IList selectedItems = _availablePluginsListBox.SelectedItems;
            // The selected items are collected first and removed afterwards, because removing
            // items from the bound collection changes SelectedItems while it is being enumerated.
            var movedItems = new List<PluginMetadata>();

            foreach (PluginMetadata item in selectedItems)
            {
                SiteAnalyzer.Project.Settings.Plugins.Add(item);
                movedItems.Add(item);
            }

            foreach (PluginMetadata item in movedItems)
            {
                _availablePlugins.Remove(item);
            }
        }

        private bool CanExecuteRemoveCommand(object target)
        {
            return _pluginsListBox != null && _pluginsListBox.SelectedItems.Count > 0;
        }

        private void ExecuteRemoveCommand(object target)
        {
            IList selectedItems = _pluginsListBox.SelectedItems;
            var movedItems = new List<PluginMetadata>();

            foreach (PluginMetadata item in selectedItems)
            {
                movedItems.Add(item);

                // A plugin the manager no longer knows is dropped from the project without being
                // offered again as available.
                if (_pluginsManager.GetPlugin<API.Analysis.AnalysisPlugin>(item.Identifier) != null)
                {
                    _availablePlugins.Add(item);
                }
            }

            // This removal runs after the loop for the same reason as in ExecuteAddCommand: the
            // project list feeds SelectedItems.
            foreach (PluginMetadata item in movedItems)
            {
                SiteAnalyzer.Project.Settings.Plugins.Remove(item);
            }
        }

        private void OnAvailablePluginMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking runs the same transfer as the add command.
            AddCommand.Execute();
        }

        private void OnIncludedPluginMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            RemoveCommand.Execute();
        }
    }
}
