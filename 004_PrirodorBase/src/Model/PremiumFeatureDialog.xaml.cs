using System.Windows;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Common;

namespace Prirodor.Base.Model
{

    /// <summary>
    /// Dialog informing about a premium feature
    /// </summary>
    public partial class PremiumFeatureDialog : WindowBase
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public PremiumFeatureDialog()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Open the dialog
        /// </summary>
        public static void Open()
        {
            PremiumFeatureDialog wnd = new PremiumFeatureDialog();
            // The window is registered with the app hub before it is shown modally.
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(wnd);
            // ShowDialog blocks until the dialog closes.
            wnd.ShowDialog();
        }


        /// <summary>
        /// On the key down event
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Only a plain Escape closes it; Escape with a modifier key held is ignored.
            if (e.Key == Key.Escape && Keyboard.Modifiers == ModifierKeys.None)
            {
                Close();
            }
        }
    }
}
