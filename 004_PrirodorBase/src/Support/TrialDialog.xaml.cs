using System;
using Common.WPF;
using Common;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.UI;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace Prirodor.Base.Support
{
    /// <summary>
    /// Dialog that is shown when the user has started or used the trial for a long period of time.
    /// </summary>
    public partial class TrialDialog : Prirodor.Base.Dialogs.WindowBase
    {
        public TrialDialog()
        {
            InitializeComponent();

            // Focus is set on Loaded because the button cannot take focus until the visual tree
            // exists.
            Loaded += delegate { _continueButton.Focus(); };
            _hyperlink.NavigateUri = new Uri(ApplicationLinks.GetUrl(PermalinkUrl.Licensing));
        }

        /// <summary>
        /// Opens the <see cref="TrialDialog"/>
        /// </summary>
        public static void Open()
        {
            // DispatcherPriority.Send runs the delegate ahead of other queued dispatcher work, so
            // the dialog appears before pending UI operations.
            var appHub = Locator.Instance.GetInstance<IAppHub>();
            // show it with high priority, so that it shows up right away, e.g. after it is closed.
            appHub.Invoke(() =>
            {
                var dlg = new TrialDialog();
                appHub.RegisterWindow(dlg);
                // ShowDialog blocks until Continue or close, so the code that opened it waits for
                // the user.
                dlg.ShowDialog();
            }, System.Windows.Threading.DispatcherPriority.Send);
        }

        private void _hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The URI is handed to the shell, which opens it in the default browser.
            Process.Start(new ProcessStartInfo(e.Uri.ToString()));
        }

        private void ContinueButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
