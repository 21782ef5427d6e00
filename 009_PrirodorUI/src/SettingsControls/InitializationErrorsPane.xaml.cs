/*
 * Shows the initialization manager's errors in a grid and lets the user back up the file behind an
 * error, either from a row button or from the context menu, or clear the whole log after a yes/no
 * confirmation. The three services are resolved from Locator in the constructor before the XAML is
 * built. The clear button's enabled state is recomputed on first load and after clearing, and it
 * is handed to every backup call as a callback.
 */
namespace Prirodor.UI.SettingsControls
{
    using Prirodor.Base.App;
    using Prirodor.Base.Controls;
    using Prirodor.Base.Model;
    using Prirodor.Base.UI;
    using Common;
    using Common.Res;
    using System.Windows;
    using System.Windows.Controls;

    public partial class InitializationErrorsPane : ContentPane
    {
        private readonly IDialogHelper _dialogHelper;
        private readonly ITaskWorkerFactory _taskWorkerFactory;
        private readonly IInitializationManager _initializationManager;

        public IInitializationManager InitializationManager => _initializationManager;

        public InitializationErrorsPane()
        {
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();
            _initializationManager = Locator.Instance.GetInstance<IInitializationManager>();

            InitializeComponent();
            Padding = new Thickness(0);

            // Button state and node count are set on first load rather than in the constructor.
            LoadedFirstTime += OnLoadedFirstTime;
        }

        private void UpdateClearButton()
        {
            // Enabled only while at least one error is listed: a count of 0 disables it.
            _clearButton.IsEnabled = InitializationManager.Errors.Count > 0;
        }

        private void OnLoadedFirstTime(object sender, System.EventArgs e)
        {
            UpdateClearButton();

            // Links the node's count to the manager's Errors.Count, using a path taken from a
            // lambda rather than a literal string.
            Node.SetCount(InitializationManager, ReflectionHelper<IInitializationManager>.GetPath(x => x.Errors.Count));
        }

        private void BackupButton_OnMouseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // A row button's DataContext is the error of its own row; the cast throws if it holds
            // anything else.
            InitializationError error = (InitializationError)((FrameworkElement)sender).DataContext;
            // UpdateClearButton is passed to the manager as a callback rather than called here.
            InitializationManager.BackupFile(_taskWorkerFactory, error, UpdateClearButton);
        }

        private void BackupMenuItem_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The 'as' cast yields null when nothing is selected, and the click then does nothing.
            InitializationError error = _dataGrid.SelectedItem as InitializationError;

            if (error != null)
            {
                InitializationManager.BackupFile(_taskWorkerFactory, error, UpdateClearButton);
            }
        }

        protected override void TabularControl_OnContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            base.TabularControl_OnContextMenuOpening(sender, e);

            // Runs after the base handling, enabling backup only while a row is selected.
            _backupMenuItem.IsEnabled = _dataGrid.SelectedItem != null;
        }

        private void ClearButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The log is cleared only when the user answers Yes.
            if (_dialogHelper.ShowYesNo(CommonResources.DialogText_ClearLogAndDeleteFiles, CommonResources.Title_InitializationErrors))
            {
                InitializationManager.ClearLog();
                UpdateClearButton();
            }
        }
    }
}
