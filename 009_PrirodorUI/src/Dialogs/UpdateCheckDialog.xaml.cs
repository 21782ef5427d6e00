/*
 * Runs an update check behind a modal dialog. CanUpdate stores the URL and the user-invoked flag,
 * shows the dialog, and after it closes reads the outcome back from fields. On load a thread-pool
 * task calls the updater, then on the UI thread copies the results, marks completion and closes
 * the window.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Prirodor.Base.Controls;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Base.Updates;
using Common;
using Common.WPF;

namespace Prirodor.UI.Dialogs 
{
    /// <summary>
    /// Interaction logic for UpdateCheckDialog.xaml
    /// </summary>
    public partial class UpdateCheckDialog : WindowBase
    {
        private string _checkUrl;
        private bool _invokedByUser;
        private UpdateInfo _updateInfo;
        private bool _canUpdate;
        private bool _hasError;
        private bool _showDialog;
        private bool _isCompleted;
        private readonly IUpdater _updater;
        private readonly IDialogHelper _dialogHelper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateCheckDialog()
        {
            _updater = Locator.Instance.GetInstance<IUpdater>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            this.InitializeComponent();
            this.Loaded += OnWindowLoaded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? CanUpdate(string checkUrl, bool invokedByUser, out UpdateInfo info, out bool error)
        {
            var window = new UpdateCheckDialog
            {
                _checkUrl = checkUrl,
                _invokedByUser = invokedByUser
            };
            window.ShowDialog();

            info = window._updateInfo;
            error = window._hasError;
            // If the check never marked completion, the result is null. For example, a
            // user-started check that finds the service unavailable returns null rather than
            // false.
            return window._isCompleted ? window._canUpdate : new bool?();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // ReSharper disable once UnusedVariable
            Task task = Task.Factory.StartNew(CheckForUpdatesAsync);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckForUpdatesAsync()
        {
            UpdateInfo info = null;
            bool error = false;
            bool serviceUnavailable = false;
            // _canUpdate is written on the task thread. The other results are set in the UI-thread
            // delegate below.
            _canUpdate = _updater.CanUpdate(_checkUrl, _invokedByUser, out info, out error, out serviceUnavailable);

            WpfHelper.InvokeIfRequired(this, delegate
            {
                _updateInfo = info;
                _hasError = error;
                _isCompleted = true;

                if (_invokedByUser && serviceUnavailable)
                {
                    _dialogHelper.ShowInfo(Common.Res.CommonResources.DialogText_UpdateServiceUnavailable,
                        Common.Res.CommonResources.Title_UpdateServiceUnavailable);
                    // After telling the user, clears completion so the caller receives null
                    // instead of a false answer.
                    _isCompleted = false;
                }

                // Closing ends ShowDialog in CanUpdate, which then reads the fields set above.
                Close();
            });
        }
    }
}
