/*
 * Hosts a modal dialog that edits the setup for finding similar pages. OpenDialog builds the
 * window around a given or fresh setup, supplies the project settings and shows it, then returns
 * the setup together with a canceled flag. On load the window fills the target list from the
 * analyzer's data and offers only the item sources that the project settings allow, and it
 * disables the form when the data holds a single item. Rows can be added and removed, a new data
 * option re-checks the OK button, and OK copies the chosen option into the setup and closes only
 * when validation finds no errors.
 */
using System;
using System.Linq;
using System.Windows;
using Prirodor.Base.Dialogs;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Common;
using Common.Res;

namespace Prirodor.Extensions.FindSimilarPages
{
    public partial class SetupWindow : WindowBase
    {
        #region Fields

        public static readonly DependencyProperty SettingsProperty =
            DependencyProperty.Register("Settings", typeof(ProjectSettings), typeof(SetupWindow));

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable), typeof(SetupWindow));

        /// <summary>
        /// The change callback means every new selection re-runs the OK button check in
        /// UpdateOkButton.
        /// </summary>
        public static readonly DependencyProperty DataOptionProperty =
            DependencyProperty.Register("DataOption", typeof(DataOptionItem), typeof(SetupWindow),
                new PropertyMetadata(OnDataOptionChanged));

        private readonly FindSimilarPagesSetup setup;
        private readonly ISiteAnalyzer analyzer;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupWindow"/> class.
        /// </summary>
        public SetupWindow(IAnalyzerExtensionSetup setup)
        {
            analyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
            // A setup of any other type, or null, is replaced by a new default setup, so Setup is
            // never null afterwards.
            this.setup = setup as FindSimilarPagesSetup ?? new FindSimilarPagesSetup();

            InitializeComponent();

            // Filling is deferred to Loaded because that code reads Settings, which OpenDialog
            // assigns only after construction.
            Loaded += OnLoaded;

            // Guarantees at least one row for the editor to show when the setup starts out empty.
            if (Setup.Items.Count == 0)
            {
                Setup.Items.Add(new FindSimilarPagesSetupItem());
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Project settings.
        /// </summary>
        public ProjectSettings Settings
        {
            get { return GetValue(SettingsProperty) as ProjectSettings; }
            set { SetValue(SettingsProperty, value); }
        }

        /// <summary>
        /// Gets/sets the available item sources.
        /// </summary>
        public System.Collections.IEnumerable ItemsSource
        {
            get { return GetValue(ItemsSourceProperty) as System.Collections.IEnumerable; }
            set
            {
                // A null assignment clears the local value instead of storing null, so the
                // property falls back to its registered default.
                if (value == null)
                    ClearValue(ItemsSourceProperty);
                else
                    SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// Selected option.
        /// </summary>
        public DataOptionItem DataOption
        {
            get { return (DataOptionItem)GetValue(DataOptionProperty); }
            set { SetValue(DataOptionProperty, value); }
        }

        /// <summary>
        /// Setup.
        /// </summary>
        public FindSimilarPagesSetup Setup
        {
            get { return setup; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets an extension setup.
        /// </summary>
        public static FindSimilarPagesSetup OpenDialog(ProjectSettings settings, IAnalyzerExtensionSetup setup, out Boolean canceled)
        {
            var wnd = new SetupWindow(setup);
            // Must be set before ShowDialog, since OnLoaded reads the IncludeMetaTags and
            // IncludeKeywords flags and would throw on a null Settings.
            wnd.Settings = settings;
            wnd.Owner = Application.Current.MainWindow;
            wnd.ShowDialog();

            // DialogResult stays null when the window is closed without OK, so GetValueOrDefault
            // turns both null and false into canceled = true.
            canceled = !wnd.DialogResult.GetValueOrDefault();

            // The setup is returned even when canceled, and rows added or removed during editing
            // are already applied to it.
            return wnd.Setup;
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        private void OnLoaded(Object sender, RoutedEventArgs routedEventArgs)
        {
            _targetComboBox.ItemsSource = DataOptionItem.Create(analyzer.Data);
            // Selects the first option so a target is chosen from the start.
            _targetComboBox.SelectedIndex = 0;

            var allItems = EnumDescription<FindSimilarPagesSetupItemSource>.Generate(false);

            if (!Settings.IncludeMetaTags)
            {
                _cantRunMetaLabel.Visibility = Visibility.Visible;
                _cantRunBorder.Visibility = Visibility.Visible;

                // Each filter rebuilds the array, so with both flags off MetaDescription, Keywords
                // and UniqueKeywords are all removed from the offered sources.
                allItems = allItems.Where(i => i.Value != FindSimilarPagesSetupItemSource.MetaDescription).ToArray();
            }

            if (!Settings.IncludeKeywords)
            {
                _cantRunKeywordsLabel.Visibility = Visibility.Visible;
                _cantRunBorder.Visibility = Visibility.Visible;

                allItems = allItems.Where(i => i.Value != FindSimilarPagesSetupItemSource.Keywords
                    && i.Value != FindSimilarPagesSetupItemSource.UniqueKeywords).ToArray();
            }

            ItemsSource = allItems;

            // With exactly one data item the header, the rows and OK are all disabled, which
            // leaves closing the window as the only action.
            if (analyzer.Data.Items.Count == 1)
            {
                _cantRunLabel.Visibility = Visibility.Visible;
                _cantRunBorder.Visibility = Visibility.Visible;
                _headerGrid.IsEnabled = _scrollViewer.IsEnabled = false;
                _okButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Validates and accepts the setup.
        /// </summary>
        private void OnOkClick(Object sender, RoutedEventArgs routedEventArgs)
        {
            // Copied before validation so that HasErrors checks the setup including the chosen
            // option.
            Setup.DataOption = DataOption.Value;

            if (ReflectionHelper.HasErrors(Setup))
            {
                // On errors the dialog stays open with its edits intact, so the user can correct
                // them and press OK again.
                Locator.Instance.GetInstance<IDialogHelper>().ShowError(Setup, CommonResources.FindSimilarPagesExtension_Name);
                return;
            }

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Add new.
        /// </summary>
        private void OnAddClick(Object sender, RoutedEventArgs routedEventArgs)
        {
            Setup.Items.Add(new FindSimilarPagesSetupItem());
        }

        /// <summary>
        /// Remove item.
        /// </summary>
        private void _item_OnRemove(Object sender, EventArgs routedEventArgs)
        {
            // The sender is the row control raising Remove from the item template, and its Item
            // is the setup entry to remove.
            var item = ((SetupItemControl)sender).Item;

            // Removal can leave the list empty, because the default row is added only in the
            // constructor.
            Setup.Items.Remove(item);
        }

        /// <summary>
        /// Handles a change of the selected data option.
        /// </summary>
        private static void OnDataOptionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((SetupWindow)sender).UpdateOkButton();
        }

        /// <summary>
        /// Updates.
        /// </summary>
        private void UpdateOkButton()
        {
            // A Count of 0 or 1 disables OK, and a Count of 2 or more enables it.
            _okButton.IsEnabled = DataOption.Count > 1;
        }

        #endregion
    }
}
