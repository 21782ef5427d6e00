/*
 * Offers an available update in a modal window, with labels filled from UpdateInfo and the product
 * name. Declining calls the updater's SetUpdateCheck and closes. Accepting passes the same
 * UpdateInfo and the Download link URL to UpdateDownloadDialog.Start.
 */
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Support;
using Prirodor.Base.Updates;
using Common;
using System;
using System.Windows;

namespace Prirodor.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for UpdateDialog.xaml
    /// </summary>
    public partial class UpdateDialog : WindowBase
    {
        /// <summary>
        /// Set only by Open through the object initializer, and later passed on unchanged to the
        /// download dialog.
        /// </summary>
        private UpdateInfo _updateInfo;
        /// <summary>
        /// This is the manual download page, which the download dialog falls back to on failure.
        /// </summary>
        private string _url;
        private readonly IUpdater _updater;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateDialog" /> class.
        /// </summary>
        public UpdateDialog()
        {
            _updater = Locator.Instance.GetInstance<IUpdater>();
            InitializeComponent();
        }

        /// <summary>
        /// Opens this dialog.
        /// </summary>
        /// <param name="updateInfo">Information about the update.</param>
        public static void Open(UpdateInfo updateInfo)
        {
            if (updateInfo == null) throw new ArgumentNullException(nameof(updateInfo));

            // The object initializer runs after the constructor has called InitializeComponent, so
            // _nameLabel and _dateLabel already exist here. The name joins the product name and
            // the version cut to three components with a single space.
            var dialog = new UpdateDialog
            {
                _updateInfo = updateInfo,
                _url = ApplicationLinks.GetUrl(PermalinkUrl.Download),
                _nameLabel = { Content = string.Join(" ", Locator.Instance.GetInstance<ISoftwareDefaults>().ProductName, updateInfo.GetLatestVersion().ToString(3)) },
                _dateLabel = { Text = updateInfo.ReleaseDate.ToString("M/d/yyyy") },
                DataContext = updateInfo
            };
            dialog.ShowDialog();
        }

        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            // The updater is told about the refusal before the window closes.
            _updater.SetUpdateCheck();
            Close();
        }

        private void ButtonUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Start blocks inside its own ShowDialog, so this dialog closes only after the
            // download window returns. If the download succeeds, the process exits before that
            // happens.
            UpdateDownloadDialog.Start(_updateInfo, _url);
            Close();
        }
    }
}
