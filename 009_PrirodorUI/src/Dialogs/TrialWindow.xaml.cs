/*
 * Shows a modal trial notice with the number of trial days left. It offers three ways out: open
 * the Licensing link, close and run the load-license command, or just close.
 */
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Licensing;
using Prirodor.Base.Support;
using Common;
using System.Windows;

namespace Prirodor.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for TrialWindow.xaml
    /// </summary>
    public partial class TrialWindow : WindowBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrialWindow" /> class.
        /// </summary>
        public TrialWindow()
        {
            // InitializeComponent must run first so that the named _left element exists before the
            // day count is appended to its inlines.
            InitializeComponent();
            var licensesManager = Locator.Instance.GetInstance<ILicensesManager>();
            _left.Inlines.Add(licensesManager.TrialLeftDays.ToString());
        }

        /// <summary>
        /// Opens this dialog.
        /// </summary>
        public static void Open()
        {
            var assistant = new TrialWindow();
            // The window is registered with the app hub before ShowDialog, which blocks until the
            // dialog closes.
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(assistant);
            assistant.ShowDialog();
        }

      
        private void ButtonPurchase_Click(object sender, RoutedEventArgs e)
        {
            ApplicationLinks.Open(PermalinkUrl.Licensing);
        }

        private void ButtonLoadLicense_Click(object sender, RoutedEventArgs e)
        {
            // The dialog closes before the command runs, so the load-license flow never starts
            // while this modal window is still open.
            Close();
            SupportCommands.LoadLicense.Execute();
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
