/*
 * Decides whether an update check should run and then shows the matching dialog. AutoUpdate skips
 * the check when the software is expired, the subscription excludes updates, there is no network,
 * the beta-update argument is present, or the last check was under three days ago. Otherwise it
 * checks on a background task and sends every dialog back to the UI through the application hub.
 * Consecutive too-early results are counted in a registry value, so the failure dialog appears
 * only after repeated misses. CheckForUpdates is the manual path: it runs on the caller's thread
 * and opens its dialogs directly.
 */
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Prirodor.Base.Updates;
using Common;
using Common.Res;
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Prirodor.UI.Interfaces;

namespace Prirodor.UI.Dialogs
{
    /// <summary>
    /// Provides updating methods.
    /// </summary>
    public class UpdateHelper : IUpdateHelper
    {
        /// <summary>
        /// Registry value counting the failed automatic update checks in a row.
        /// </summary>
        private static class RegistryKeys
        {
            public const string DefaultErrorCount = "DefaultErrorCount";
        }

        private readonly ISoftwareDefaults _softwareDefaults;
        private readonly IRegistrySettings _registrySettings;
        private readonly ISubscriptionHelper _subscriptionManager;
        private readonly IUpdater _updater;
        private readonly IDialogHelper _dialogHelper;
        private readonly IAppHub _appHub;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Prirodor.UI.Dialogs.UpdateHelper" /> class.
        /// </summary>
        /// <param name="softwareDefaults">The software defaults.</param>
        /// <param name="registrySettings">The registry settings.</param>
        /// <param name="subscriptionManager">The subscription helper.</param>
        /// <param name="updater">The updater.</param>
        /// <param name="dialogHelper">The dialog helper.</param>
        /// <param name="appHub">The application hub.</param>
        public UpdateHelper(ISoftwareDefaults softwareDefaults, IRegistrySettings registrySettings, ISubscriptionHelper subscriptionManager, IUpdater updater, IDialogHelper dialogHelper, IAppHub appHub)
        {
            // Every dependency is required, so a missing one fails here at construction rather
            // than later inside the background task.
            _softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
            _registrySettings = registrySettings ?? throw new ArgumentNullException(nameof(registrySettings));
            _subscriptionManager = subscriptionManager ?? throw new ArgumentNullException(nameof(subscriptionManager));
            _updater = updater ?? throw new ArgumentNullException(nameof(updater));
            _dialogHelper = dialogHelper ?? throw new ArgumentNullException(nameof(dialogHelper));
            _appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
        }

        /// <summary>
        /// Starts automatically checking for updates.
        /// </summary>
        public void AutoUpdate()
        {
            if (_updater.IsExpired()) return; // Software is expired, don't bother checking for updates.
            if (_subscriptionManager.DontUpdate()) return; // User doesn't have a product with updates available

            if (!NetworkStatus.IsAvailable)
                return; // No internet

            var args = Environment.GetCommandLineArgs();
            // Index 0 of GetCommandLineArgs is the program itself, so args[1] is the first real
            // argument; only that position is compared with the beta-update argument.
            if (args.Length > 1 && args[1] == _softwareDefaults.Arguments.BetaUpdate)
                return;

            DateTime? lastCheckTime = _updater.GetLastUpdateCheck();
            if (lastCheckTime != null)
            {
                // A check 2.5 days ago gives TotalDays 2.5, which is under 3, so nothing runs; a
                // last-check time in the future gives a negative span and also skips the check.
                if ((DateTime.Now - lastCheckTime.Value).TotalDays < 3) return; // Less than 3 days passed since the last check
            }

            // AutoUpdate returns at once while the network check runs on a worker thread, which is
            // why every dialog below is passed to _appHub.Invoke instead of being opened directly.
            Task.Factory.StartNew(() =>
            {
                UpdateInfo updateInfo;
                bool tooEarly;
                bool failed;

                if (_updater.CanUpdate(ApplicationLinks.UpdateCheckUrl, false, out updateInfo, out tooEarly, out failed))
                {
                    // A successful check ends any run of failures, so the counter starts again
                    // from zero.
                    _registrySettings.SetKey(RegistryKeys.DefaultErrorCount, 0);

                    // Display Update Dialog
                    _appHub.Invoke(() =>
                    {
                        UpdateDialog.Open(updateInfo);
                    }, DispatcherPriority.Normal);
                }
                else
                {
                    // Check for error
                    if (tooEarly)
                    {
                        // A missing value reads as null and is treated as no earlier failures.
                        int? timesFailed = _registrySettings.GetKey<int?>(RegistryKeys.DefaultErrorCount);

                        if (timesFailed == null || timesFailed < 3)
                        {
                            // The counter goes null→1, 1→2, 2→3; when it already holds 3, the else
                            // branch runs instead, so the dialog appears on the fourth too-early
                            // result in a row.
                            int newValue = timesFailed == null ? 1 : timesFailed.Value + 1;
                            _registrySettings.SetKey(RegistryKeys.DefaultErrorCount, newValue);
                        }
                        else
                        {
                            // Display error
                            _appHub.Invoke(UpdateFailedDialog.Open, DispatcherPriority.Normal);
                            // The counter is reset after the dialog is shown, so the next dialog
                            // needs another four consecutive too-early results.
                            _registrySettings.SetKey(RegistryKeys.DefaultErrorCount, 0);
                        }
                        return;
                    }

                    // Every result other than too-early clears the counter, so only uninterrupted
                    // runs are counted.
                    _registrySettings.SetKey(RegistryKeys.DefaultErrorCount, 0);

                    // updateInfo can be null when the check produced no data, so it is tested
                    // before VersionExpired is read.
                    if (updateInfo != null && updateInfo.VersionExpired)
                    {
                        // Display version expired message and exit.
                        _appHub.Invoke(ExpiredVersionWindow.Open, DispatcherPriority.Normal);
                        _updater.Expire();
                    }
                }


            });

        }

        /// <summary>
        /// Starts an update check with the specified URL to check for an update.
        /// </summary>
        /// <param name="url">The URL to verify for an update. If null or empty, the value of <see cref="ApplicationLinks.UpdateCheckUrl" /> will be used.</param>
        public void CheckForUpdates(string url = null)
        {
            if (_subscriptionManager.DontUpdate())
            {
                SubscriptionExpiredDialog.Open();
                return;
            }

            if (!NetworkStatus.IsAvailable)
            {
                _dialogHelper.ShowStop(CommonResources.DialogText_InternetAccessNotAvailable, CommonResources.Title_NetworkNotAvailable);
                return;
            }

            // Only null is replaced by the default URL; any other string, including an empty one,
            // is passed on unchanged.
            url = url ?? ApplicationLinks.UpdateCheckUrl;

            if (_updater.IsExpired())
            {
                ExpiredVersionWindow.Open();
                return;
            }

            UpdateInfo updateInfo;
            bool error;

            // The result has three states: null means the user cancelled the check dialog, false
            // means no update, and true means updateInfo describes one.
            var canUpdate = UpdateCheckDialog.CanUpdate(url, true, out updateInfo, out error);

            // Displays dialog with error message
            if (error)
            {
                // The error flag is checked first, so a failed check shows the failure dialog
                // whatever canUpdate holds.
                UpdateFailedDialog.Open();
                return;
            }

            if (canUpdate == null) return; // User canceled, stop this method here.

            if (canUpdate == false)
            {
                _dialogHelper.ShowInfo(CommonResources.DialogText_NoUpdatesAvailable, CommonResources.Title_SoftwareUpdate);
                return;
            }

            // Reached only when canUpdate is true and no error was reported.
            UpdateDialog.Open(updateInfo);
        }
    }
}
