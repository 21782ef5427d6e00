/*
 * Shows a modal window listing the handled and unhandled errors collected in a report from the
 * errors manager. The window lets the user pick which errors to include, view one error's detail
 * or the whole final report, and send it. The report is the data context, and the send command can
 * run only while at least one error is marked for inclusion. The static Open reuses a window that
 * is already open instead of creating a second one. A check box saves whether the dialog should
 * open on new handled errors.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.Base.Support
{
    public partial class ErrorsDialog : WindowBase
    {
        #region fields

        private readonly IErrorsManager _manager;
        private readonly IOptionsManager _optionsManager;
        private readonly IDialogHelper _dialogHelper;
        private readonly ISoftwareDefaults _softwareDefaults;
        private readonly ApplicationErrorReport _report;

        private RelayCommand _sendCommand;

        #endregion

        public RelayCommand SendCommand
        {
            get
            {
                // Created lazily. It can execute only when at least one handled or unhandled error
                // has Include set, so with two errors both unticked, sending is disabled.
                return _sendCommand ?? (_sendCommand = new RelayCommand(
                    c => SendReport(), c => _report.HandledErrors.Any(i => i.Include) || _report.UnhandledErrors.Any(i => i.Include)));
            }
        }

        public ErrorsDialog()
        {
            _manager = Locator.Instance.GetInstance<IErrorsManager>();
            _optionsManager = Locator.Instance.GetInstance<IOptionsManager>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            _softwareDefaults = Locator.Instance.GetInstance<ISoftwareDefaults>();
            // One report is built per dialog and shared by every handler, so Include choices made
            // in the tree are what later gets reviewed or sent.
            _report = _manager.CreateReport();

            // Assigned before InitializeComponent so bindings in the markup resolve against the
            // report when the visual tree is built.
            DataContext = _report;
            InitializeComponent();

            // Setting IsChecked here can raise the Checked or Unchecked handler, which only writes
            // the same stored value back.
            _openCheckBox.IsChecked = _optionsManager.GetBool(ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey);
            _systemInfoCheckBox.HelpToolTip = _report.SystemInfo.ToString();

            // Any unhandled error turns the close action into termination, so the button text
            // changes to match.
            _closeButton.Content = _report.UnhandledErrors.Any() ? CommonResources.Title_Terminate : CommonResources.Title_Close;

            Closing += (s, e) =>
            {
                // The recovery message appears only when both conditions hold. For example, an
                // unhandled error 30 seconds into the session closes the window without it.
                if (_report.UnhandledErrors.Any() && _softwareDefaults.SessionDuration > TimeSpan.FromMinutes(1))
                {
                    _dialogHelper.ShowInfo(CommonResources.DialogText_UnhandledErrorRecovery, CommonResources.Title_ApplicationErrorReport);
                }
            };
        }

        #region Commands

        private void SendReport()
        {
            // The dialog closes only on a successful send. On failure it stays open, keeping the
            // user's selections so they can retry.
            if (_manager.SendReport(_report.ToFinalReport()))
            {
                _dialogHelper.ShowInfo(CommonResources.DialogText_ErrorReportSent, CommonResources.Title_ApplicationErrorReport);
                Close();
            }
            else
            {
                _dialogHelper.ShowInfo(CommonResources.DialogText_SendingErrorFailed, CommonResources.Title_ApplicationErrorReport);
            }
        }
        #endregion

        #region static

        public static void Open()
        {
            // Runs on the UI dispatcher. If this dialog is already open it is brought forward and
            // no new instance is made.
            WpfHelper.InvokeIfRequired(Application.Current.Dispatcher, () =>
            {
                if (Locator.Instance.GetInstance<IAppHub>().IsOpen(typeof(ErrorsDialog)))
                {
                    Locator.Instance.GetInstance<IAppHub>().Activate(typeof(ErrorsDialog));
                    return;
                }

                var window = new ErrorsDialog();
                window.Owner = Application.Current?.MainWindow;
                // Modal, so the dispatched action does not finish until the window closes.
                window.ShowDialog();
            });
        }

        #endregion

        #region event handlers

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ShowDetail_Click(object sender, RoutedEventArgs e)
        {
            ShowErrorDetail();
        }

        private void ShowErrorDetail()
        {
            // The selection may be empty or not an ApplicationError, and in both cases nothing
            // opens.
            var error = _advTree.SelectedItem as ApplicationError;

            if (error != null)
                ReviewDataDialog.Open(this, error.ToString(_report));
        }

        private void ReviewButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Review shows the same final report that sending would build, so the user sees
            // exactly what would leave.
            var finalReport = _report.ToFinalReport();
            ReviewDataDialog.Open(this, finalReport.ToString());
        }

        private void AdvTree_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The detail item is enabled only while a tree item is selected, matching the null
            // check in ShowErrorDetail.
            _showDetailMenuItem.IsEnabled = _advTree.SelectedItem != null;
        }

        private void AdvTree_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ShowErrorDetail();
        }

        /// <summary>
        /// Each toggle is persisted immediately rather than on close.
        /// </summary>
        private void _openCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            _optionsManager.SetBool(ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey, true);
        }

        private void _openCheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            _optionsManager.SetBool(ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey, false);
        }

        #endregion
    }
}
