/*
 * Downloads an update file and launches it, showing progress in a modal window. Start checks its
 * arguments, stores the release info and the fallback URL in fields, then calls ShowDialog. The
 * Loaded handler reads those fields, asks the updater for a local file path and starts an
 * asynchronous download. Progress events update the label and the bar on the window's dispatcher.
 * On success the file is started, cleanup runs and the process exits. On error or cancellation the
 * window closes and the manual download URL is opened instead.
 */
using Prirodor.Base.Dialogs;
using Prirodor.Base.Net;
using Prirodor.Base.UI;
using Prirodor.Base.Updates;
using Common;
using Common.Res;
using Common.WPF;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows;
using System.Windows.Threading;

namespace Prirodor.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for UpdateDownloadDialog.xaml
    /// </summary>
    public partial class UpdateDownloadDialog : WindowBase
    {
        /// <summary>
        /// Assigned by Start's object initializer after construction, and read only inside the
        /// Loaded handler.
        /// </summary>
        private UpdateInfo _releaseInfo;
        private string _downloadFilePath;
        /// <summary>
        /// This fallback URL is opened whenever the download fails, is cancelled or cannot be
        /// launched.
        /// </summary>
        private string _url;
        private readonly INetProvider _netProvider;
        private readonly IUpdater _updater;
        private readonly IDialogHelper _dialogs;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateDownloadDialog" /> class.
        /// </summary>
        public UpdateDownloadDialog()
        {
            _netProvider = Locator.Instance.GetInstance<INetProvider>();
            _updater = Locator.Instance.GetInstance<IUpdater>();
            _dialogs = Locator.Instance.GetInstance<IDialogHelper>();
            InitializeComponent();

            // The download waits for Loaded because the fields are set in the object initializer
            // after the constructor returns. Reading _releaseInfo in the constructor body would
            // see null.
            Loaded += delegate
            {
                _label.Content = CommonResources.UpdateDownloadDialog_Text_Starting;
                _downloadFilePath = _updater.GenerateDownloadFilePath(_releaseInfo.UpdateFileExtension);

                IWebClient webClient = _netProvider.CreateWebClient();
                webClient.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs e)
                {
                    // InvokeIfRequired moves the label and bar update onto the window's dispatcher
                    // when the event arrives from another thread.
                    this.InvokeIfRequired(() =>
                    {
                        _label.Content = String.Format(CommonResources.DialogText_UpdateProgress_Downloading, e.ProgressPercentage);
                        _progressBar.Value = (double) e.ProgressPercentage;
                    }, DispatcherPriority.Render);
                };
                webClient.DownloadFileCompleted += delegate(object sender, AsyncCompletedEventArgs e)
                {
                    // Only an error shows a message; a cancellation closes silently. Both cases
                    // fall back to opening the manual URL.
                    if (e.Error != null || e.Cancelled)
                    {
                        Close();
                        if (e.Error != null)
                            _dialogs.ShowError(TextHelper.StringFormat(CommonResources.DialogText_UpdateError, e.Error.Message), CommonResources.Title_ErrorOccurred);
                        NetHelper.OpenUrl(_url);
                        return;
                    }

                    try
                    {
                        // Starts the downloaded file by its path. A Win32Exception here, for
                        // example when the file cannot be started, leads to the catch branch
                        // below.
                        Process.Start(_downloadFilePath);
                        ExitCleanup.RunCleanup();
                        // Exit ends the process without returning, so Close is never called on
                        // success. Cleanup must therefore run first.
                        Environment.Exit(0);
                    }
                    catch (Win32Exception ex)
                    {
                        // Only Win32Exception is handled here; any other exception from starting
                        // the file propagates.
                        Close();
                        _dialogs.ShowError(TextHelper.StringFormat(CommonResources.DialogText_UpdateError, ex.Message), CommonResources.Title_ErrorOccurred);
                        NetHelper.OpenUrl(_url);
                    }
                };
                // The download starts only after both handlers are attached, so no early progress
                // or completion event is missed.
                webClient.DownloadFileAsync(UrlLogSource.Internal, new Uri(_releaseInfo.UpdateUrl), _downloadFilePath);
            };
        }

        /// <summary>
        /// Starts the update process and creates this dialog.
        /// </summary>
        /// <param name="updateInfo">The update information.</param>
        /// <param name="manualDownloadUrl">The download URL.</param>
        /// <exception cref="System.ArgumentNullException">updateInfo or manualDownloadUrl is null or empty.</exception>
        public static void Start(UpdateInfo updateInfo, string manualDownloadUrl)
        {
            if (updateInfo == null) throw new ArgumentNullException(nameof(updateInfo));
            // An empty URL is rejected as well, because this URL is the only fallback when the
            // download fails.
            if (String.IsNullOrEmpty(manualDownloadUrl)) throw new ArgumentNullException(nameof(manualDownloadUrl));

            var update = new UpdateDownloadDialog
            {
                _releaseInfo = updateInfo,
                _url = manualDownloadUrl,
            };
            update.ShowDialog();
        }
    }
}
