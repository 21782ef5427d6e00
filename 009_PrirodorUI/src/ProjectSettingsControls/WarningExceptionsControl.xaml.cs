using System.Windows;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Common;
using Common.Res;
using Prirodor.UI.Dialogs;

namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Interaction logic for WarningExceptionsControl.xaml
    /// </summary>
    public partial class WarningExceptionsControl : System.Windows.Controls.UserControl
    {
        private BasicAnalysisWarningSetting Item => DataContext as BasicAnalysisWarningSetting;

        public WarningExceptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sender's DataContext must be an AnalysisWarningException, and this control's
        /// DataContext must be a BasicAnalysisWarningSetting, or Item is null and this throws.
        /// </summary>
        private void Item_OnRemove(object sender, System.EventArgs e)
        {
            var item = (AnalysisWarningException)((WarningExceptionItemControl)sender).DataContext;
            Item.Exceptions.Remove(item);
        }
    }
}
