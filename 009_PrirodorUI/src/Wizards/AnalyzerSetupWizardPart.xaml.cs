/*
 * Sets up the analyzer page of the wizard: it sets the title and description, lets the user
 * continue at once, and ties a checkbox to the project's download speed limit, where a null limit
 * means none is set.
 */
using System.Windows;
using Prirodor.Libraries.Projects;

namespace Prirodor.UI.Wizards
{
    /// <summary>
    /// Interaction logic for AnalyzerSetupWizardPart.xaml
    /// </summary>
    public partial class AnalyzerSetupWizardPart
    {
        public AnalyzerSetupWizardPart()
        {
            InitializeComponent();

            Title = Common.Res.CommonResources.AnalyzerSetupWizardPart_Text_Title;
            Description = Common.Res.CommonResources.AnalyzerSetupWizardPart_Text_Description;
            CanContinue = true;
        }

        private void _bpsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // A default of 100000 is written only when no limit exists, so a value already set
            // survives a recheck.
            if (Project.Settings.DownloadSpeedLimit == null)
            {
                Project.Settings.DownloadSpeedLimit = 100000;
            }
        }

        private void _bpsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            Project.Settings.DownloadSpeedLimit = null;
        }
    }
}
