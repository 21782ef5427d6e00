/*
 * Settings pane listing installed spellcheck dictionaries in a grid bound directly to the
 * manager's Dictionaries collection, with context menu commands to install, uninstall and browse
 * for more. Installing picks a file, marks the pane busy and hands the manager a callback that
 * clears the busy state on the UI thread. Uninstalling asks for confirmation first. Once the pane
 * first loads, the node's counter follows Dictionaries.Count.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Ribbons;
using Prirodor.Base.UI;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.SettingsControls
{
	public partial class SpellcheckDictionariesPane
    {
        private readonly ISpellcheckManager _spellcheckManager;
        private readonly IFileManager _fileManager;
        private readonly IDialogHelper _dialogHelper;

	    public SpellcheckDictionariesPane()
        {
            _spellcheckManager = Locator.Instance.GetInstance<ISpellcheckManager>();
            _fileManager = Locator.Instance.GetInstance<IFileManager>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();

            InitializeComponent();

            Padding = new Thickness(0);
            _dataGrid.ItemsSource = _spellcheckManager.Dictionaries;
            // The count path is built from an expression, so the property path string follows the
            // Dictionaries.Count member rather than a literal.
            LoadedFirstTime += (sender, e) => Node.SetCount(_spellcheckManager, ReflectionHelper<ISpellcheckManager>.GetPath(i => i.Dictionaries.Count));
        }

        private void _installMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            string f;

            // A cancelled dialog returns false and the method exits before SetBusy, so the pane is
            // never left busy by a cancel.
            if (!_fileManager.OpenFile(LocationGroup.SpellcheckDictionary, CommonResources.FileDialog_ChooseDictionaryExtension, DialogFilters.OpenSpellcheckDictionary, out f))
            {
                return;
            }

            SetBusy();
            // The completion callback can arrive off the UI thread, so ClearBusy goes through
            // InvokeIfRequired at Normal priority.
            _spellcheckManager.InstallDictionary(f, () => WpfHelper.InvokeIfRequired(this, ClearBusy, DispatcherPriority.Normal));
        }

        private void _uninstallMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            var d = _dataGrid.SelectedItem as SpellcheckDictionary;

            // Nothing happens when no row is selected or the user answers No; the dictionary's
            // display name is inserted into the confirmation text.
            if (d != null && _dialogHelper.ShowYesNo(TextHelper.StringFormat(CommonResources.DialogText_UninstallDictionary, d.DisplayName), CommonResources.Title_DictionaryUninstallation))
            {
                _spellcheckManager.UninstallDictionary(d);
            }
        }

        private void _updateMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the public dictionary catalogue in the browser; the pane's list itself is not
            // changed.
            NetHelper.OpenUrl("https://extensions.libreoffice.org/extension-center?getCategories=Dictionary", null);
        }

        protected override void TabularControl_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            base.TabularControl_OnContextMenuOpening(sender, e);
            // Uninstall is enabled only while a row is selected, in line with the null check in
            // its click handler.
            _uninstallMenuItem.IsEnabled = _dataGrid.SelectedItem != null;
        }
    }
}
