/*
 * A WPF options dialog that shows every settings panel from the options base manager in a list box
 * and displays one panel at a time in a holder. The constructor resolves services, builds one list
 * item per panel, then applies an empty filter so every item is listed. Selecting an item swaps
 * CurrentSettings, and typing in the search box rebuilds the list and highlights the keyword on
 * the shown panel. Panels raise CanApplyChanges to set _isDirty, which enables Apply; Save, Reset
 * and panel reset clear it. Open is the intended entry point, since it registers the window with
 * the app hub and picks the first panel to show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Res;
using Common.WPF;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;

namespace Prirodor.Base.Options
{
    public partial class OptionsWindow : WindowBase, INotifyPropertyChanged
    {
        #region Commands

        /// <summary>
        /// Each command gets an empty gesture collection, so none has a built-in keyboard shortcut;
        /// Escape is handled separately in OptionsWindow_KeyUp.
        /// </summary>
        public static readonly RoutedUICommand ApplyCommand = new RoutedUICommand(nameof(ApplyCommand), nameof(ApplyCommand), typeof(OptionsWindow), new InputGestureCollection());
        public static readonly RoutedUICommand OkCommand = new RoutedUICommand(nameof(OkCommand), nameof(OkCommand), typeof(OptionsWindow), new InputGestureCollection());
        public static readonly RoutedUICommand CancelCommand = new RoutedUICommand(nameof(CancelCommand), nameof(CancelCommand), typeof(OptionsWindow), new InputGestureCollection());
        public static readonly RoutedUICommand ResetCommand = new RoutedUICommand(nameof(ResetCommand), nameof(ResetCommand), typeof(OptionsWindow), new InputGestureCollection());
        public static readonly RoutedUICommand ResetPanelCommand = new RoutedUICommand(nameof(ResetPanelCommand), nameof(ResetPanelCommand), typeof(OptionsWindow), new InputGestureCollection());

        public static readonly RoutedUICommand ImportCommand = new RoutedUICommand(nameof(ImportCommand), nameof(ImportCommand), typeof(OptionsWindow), new InputGestureCollection());
        /// <summary>
        /// Unlike the others, this command's name and text are the literal "Export" rather than
        /// nameof, so its Name is not "ExportCommand".
        /// </summary>
        public static readonly RoutedUICommand ExportCommand = new RoutedUICommand("Export", "Export", typeof(OptionsWindow), new InputGestureCollection());

        #endregion Commands

        #region Fields

        /// <summary>
        /// Maps each list item to its panel. Save and Reset walk this map rather than the visible
        /// list, so panels hidden by the search filter are still applied or reset.
        /// </summary>
        private readonly Dictionary<ListBoxItem, OptionsBase> _panels = new Dictionary<ListBoxItem, OptionsBase>();
        /// <summary>
        /// Set by any panel's CanApplyChanges and read by ApplyCommand_CanExecute, so Apply is
        /// enabled only after some panel reports a change.
        /// </summary>
        private bool _isDirty;
        /// <summary>
        /// Holds the upper-cased search key, or null or empty when there is no filter; each newly
        /// shown panel receives it for highlighting.
        /// </summary>
        private string _searchText;
        private readonly IOptionsManager _optionsManager;
        private readonly IOptionsBaseManager _optionsBaseManager;
        private readonly IDialogHelper _dialogHelper;
        private readonly ITaskWorkerFactory _taskWorkerFactory;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The holder keeps at most one child, the shown panel. The getter returns null before the
        /// holder exists, when it is empty, or when its child is not an OptionsBase.
        /// </summary>
        public OptionsBase CurrentSettings
        {
            get
            {
                if (_settingsHolder == null || _settingsHolder.Children.Count == 0)
                {
                    return null;
                }
                return _settingsHolder.Children[0] as OptionsBase;
            }
            set
            {
                // Reference comparison: reselecting the shown panel skips rebuilding the holder
                // and raising PropertyChanged.
                if (value == CurrentSettings)
                {
                    return;
                }
                // The highlight is set before the panel is added, so it appears already marked
                // with the current search.
                value.SetHighlightedKeyword(_searchText);

                _settingsHolder.Children.Clear();
                _settingsHolder.Children.Add(value);

                OnPropertyChanged();
            }
        }

        #endregion Properties

        #region Ctors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OptionsWindow()
        {
            _optionsManager = Locator.Instance.GetInstance<IOptionsManager>();
            _optionsBaseManager = Locator.Instance.GetInstance<IOptionsBaseManager>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            // LoadPanels needs both the resolved manager and the named XAML elements, so it must
            // come after the service lookups and InitializeComponent.
            InitializeComponent();

            LoadPanels();

            // Escape closes without saving, the same as Cancel.
            KeyUp += OptionsWindow_KeyUp;
        }

        #endregion Ctors

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Open(AppOptionsPart? part = null)
        {
            // Only one options window exists at a time. If one is already open it is just
            // activated, and the requested part is not applied to it.
            if (Locator.Instance.GetInstance<IAppHub>().IsOpen(typeof(OptionsWindow)))
            {
                Locator.Instance.GetInstance<IAppHub>().Activate(typeof(OptionsWindow));

                return;
            }

            var window = new OptionsWindow();
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(window);
            // With no part requested, the first panel in _panels is shown; an empty settings list
            // makes First throw.
            window.SetPart(part ?? window._panels.First().Value.Part);
            window.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OptionsWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPanels()
        {
            CreateUI();
            SetListFilter();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateUI()
        {
            // Panels are ordered by the numeric value of Part, so list order follows the enum
            // order. The Tag carries the panel so the selection handler can recover it, and panels
            // with a ParentPart get the ChildListItem style.
            foreach (var setting in _optionsBaseManager.Settings.OrderBy(i => (int)i.Part))
            {
                var listItem = new ListBoxItem();
                listItem.Tag = setting;
                listItem.Content = setting.Part.GetDisplayName();
                listItem.Style = setting.ParentPart != null ? (Style)Resources["ChildListItem"] : (Style)Resources["ListItem"];
                listItem.Height = 22;

                // The handler is attached before Init runs, so a CanApplyChanges raised during
                // Init already marks the window dirty.
                setting.CanApplyChanges += Panel_CanApplyChanges;

                _panels.Add(listItem, setting);

                setting.Init();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetListFilter(string key = null)
        {
            // Matching uses the upper-cased key, so typing "font" looks for "FONT" in each panel's
            // Keywords.
            if (!string.IsNullOrEmpty(key))
            {
                key = key.ToUpperInvariant();
            }

            _searchText = key;

            // The list is rebuilt from scratch on every keystroke. If clearing drops the
            // selection, the selection handler sees null and returns, so the shown panel stays in
            // the holder even when it is filtered out.
            _settingsListBox.Items.Clear();

            foreach (var kvp in _panels)
            {
                if (string.IsNullOrEmpty(key) || kvp.Value.Keywords.Contains(key))
                {
                    _settingsListBox.Items.Add(kvp.Key);
                }
            }

            // The shown panel is re-highlighted with the new key even when it no longer appears in
            // the list.
            CurrentSettings?.SetHighlightedKeyword(key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPart(AppOptionsPart part)
        {
            // Single throws if no panel, or more than one panel, has this part.
            var selectedItem = _panels.Single(p => p.Value.Part == part);
            CurrentSettings = selectedItem.Value;
            // Setting SelectedItem fires the selection handler, which resolves to the panel just
            // assigned and returns early through the equality check in the setter.
            _settingsListBox.SelectedItem = selectedItem.Key;
            selectedItem.Key.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _settingsListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, such as the one after the list is cleared, is ignored so the
            // holder keeps its panel.
            var selectedItem = _settingsListBox.SelectedItem as ListBoxItem;

            if (selectedItem == null)
            {
                return;
            }

            CurrentSettings = selectedItem.Tag as OptionsBase;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Save()
        {
            // Every panel is applied, whether or not it changed or is currently listed.
            foreach (var panel in _panels)
            {
                panel.Value.Apply();
            }

            _isDirty = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdvTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetListFilter(_searchTextBox.Text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Panel_CanApplyChanges(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        #endregion Methods

        #region Command Handlers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _isDirty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Save();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Save();
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // After confirmation, every panel is reset and Apply is disabled until a panel reports
            // a new change.
            if (_dialogHelper.ShowYesNo(CommonResources.DialogText_ResetAllOptions, CommonResources.Title_OptionsReset))
            {
                foreach (var panel in _panels)
                {
                    panel.Value.Reset();
                }

                _isDirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PanelResetCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CurrentSettings != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PanelResetCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Only the shown panel is reset, and only after the user confirms.
            if (_dialogHelper.ShowYesNo(CommonResources.DialogText_ResetPaneOptions, CommonResources.Title_OptionsReset))
            {
                CurrentSettings.Reset();
                _isDirty = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The user confirms first because a successful import restarts the application;
            // declining does nothing. The worker shows an open-file dialog in the settings
            // location and passes the chosen path to Import.
            if (_dialogHelper.ShowYesNo(CommonResources.DialogText_RestartAfterOptionsImport, CommonResources.FileDialog_ImportOptions))
            {
                _taskWorkerFactory
                    .Create(CommonResources.Title_Options, TaskWorkerAction.Import)
                    .SetPremiumFeature()
                    .OpenFileDialog(LocationGroup.Settings, CommonResources.FileDialog_ImportOptions, FileSystemHelper.CombineDialogFilters(DialogFilters.OpenSettings, DialogFilters.All))
                    .DoWork((w, p) => _optionsManager.Import(p))
                    .OnFinish(a =>
                    {
                        // The restart happens only when the import work succeeded.
                        if (a.Succeeded)
                        {
                            WpfHelper.ApplicationRestart();
                        }
                    })
                    .Run();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The worker shows a save-file dialog, writes the options to the chosen path through
            // the options manager, and then selects the new file in the file explorer.
            _taskWorkerFactory
                .Create(CommonResources.Title_Options, TaskWorkerAction.Export)
                .SetPremiumFeature()
                .SaveFileDialog(LocationGroup.Settings, CommonResources.FileDialog_ExportSettings, FileSystemHelper.CombineDialogFilters(DialogFilters.SaveSettings, DialogFilters.All))
                .DoWork((w, p) => _optionsManager.Save(p))
                .SelectInFileExplorer()
                .Run();
        }

        #endregion Command Handlers

        #region Notifications

        /// <summary>
        /// CallerMemberName fills in the calling member's name, so a call from the CurrentSettings
        /// setter reports "CurrentSettings".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Notifications
    }
}
