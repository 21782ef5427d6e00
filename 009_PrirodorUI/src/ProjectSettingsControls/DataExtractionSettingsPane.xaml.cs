/*
 * Project settings pane whose three sort handlers each reorder one list of data extraction
 * definitions in the current project's settings, then show an items-were-sorted notification.
 */
using Prirodor.Base.Controls;
using Prirodor.Libraries.Content;
using Common;
using Common.Res;
using System;

namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Interaction logic for DataExtractionSettingsPane.xaml
    /// </summary>
    public partial class DataExtractionSettingsPane : SettingsPane
    {
        public DataExtractionSettingsPane()
        {
            InitializeComponent();
        }

        private void RegexDataExtractionDefinitions_Sort(object sender, EventArgs e)
        {
            // Regex definitions are keyed by their Title, whereas the XPath and tag lists below
            // are keyed by their Definition text.
            CollectionsHelper.Sort(SiteAnalyzer.Project.Settings.DataExtractionRegexDefinitions, x => x.Title);
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        private void RxpathDataExtractionDefinitions_Sort(object sender, EventArgs e)
        {
            CollectionsHelper.Sort(SiteAnalyzer.Project.Settings.DataExtractionXPathDefinitions, x => x.Definition);
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        private void DataExtractionTagDefinitions_Sort(object sender, EventArgs e)
        {
            // Tag definitions use the same Definition key as the XPath list.
            CollectionsHelper.Sort(SiteAnalyzer.Project.Settings.DataExtractionTagDefinitions, x => x.Definition);
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }
    }
}
