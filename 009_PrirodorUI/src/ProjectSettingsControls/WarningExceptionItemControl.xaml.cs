/*
 * User control for one warning exception entry. After the user confirms in a yes/no dialog, it
 * raises Remove with itself as the sender so that its owner can drop the entry.
 */
using System.Windows;
using Prirodor.Base.UI;
using Common;
using Common.Res;

namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Interaction logic for WarningExceptionItemControl.xaml
    /// </summary>
    public partial class WarningExceptionItemControl : System.Windows.Controls.UserControl
    {
        public event System.EventHandler Remove;

        public WarningExceptionItemControl()
        {
            InitializeComponent();
        }

        private void ImageButton_MouseClick(object sender, RoutedEventArgs e)
        {
            
            // Remove is raised only on a yes answer, and with no subscribers the ?.Invoke call
            // does nothing.
            if (Locator.Instance.GetInstance<IDialogHelper>().ShowYesNo(CommonResources.DialogText_RemoveWarningException, CommonResources.Title_RemoveException))
                Remove?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
