/*
 * Settings pane that fills the encoding and cache-level combo boxes and switches three optional
 * limits in the project settings on or off from check boxes. Each limit is a nullable value.
 * Checking its box sets a default only when the value is null, and unchecking stores null. One
 * more box sets RemoveDuplicates to true when checked. Every handler writes through
 * SiteAnalyzer.Project.Settings, so that object must exist before any box changes.
 */
using System.Text;
using System.Windows;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Http;
using Common;

namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Interaction logic for AnalyzerSetupSettingsPane.xaml
    /// </summary>
    public partial class AnalyzerSetupSettingsPane : SettingsPane
    {
        public AnalyzerSetupSettingsPane()
        {
            InitializeComponent();
            // Encoding.GetEncodings returns EncodingInfo entries, so the items and the selection
            // in this box are EncodingInfo objects, not Encoding instances.
            _encodingComboBox.ItemsSource = Encoding.GetEncodings();
            _cacheComboBox.ItemsSource = EnumDescription<CacheLevel>.Generate(false);
        }

        private void _urlsLimitCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Example: a null UrlsLimit becomes 1, while a UrlsLimit that is already 250 stays 250
            // when the box is checked.
            if (!SiteAnalyzer.Project.Settings.UrlsLimit.HasValue)
                SiteAnalyzer.Project.Settings.UrlsLimit = 1;
        }

        private void _urlsLimitCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SiteAnalyzer.Project.Settings.UrlsLimit = null;
        }

        private void _downloadLimitCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (!SiteAnalyzer.Project.Settings.DownloadBytesLimit.HasValue)
                SiteAnalyzer.Project.Settings.DownloadBytesLimit = 500000;
        }

        private void _downloadLimitCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SiteAnalyzer.Project.Settings.DownloadBytesLimit = null;
        }

        private void _bpsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (!SiteAnalyzer.Project.Settings.DownloadSpeedLimit.HasValue)
                SiteAnalyzer.Project.Settings.DownloadSpeedLimit = 100000;
        }

        private void _bpsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SiteAnalyzer.Project.Settings.DownloadSpeedLimit = null;
        }

        /// <summary>
        /// The box is bound to RemoveDuplicates, so clearing it sets the setting back to false.
        /// </summary>
        private void HelpCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SiteAnalyzer.Project.Settings.RemoveDuplicates = true;
        }
    }
}
