/*
 * Code-behind for an HTML settings pane. Its two sort handlers put the project's ignored tags and
 * attributes list, and its ignored global attributes and events list, into alphabetical order in
 * place, and then show an items-sorted notification.
 */
using Prirodor.Base;
using Prirodor.Libraries.Analysis;
using Common;
using Common.Res;
using System.Windows;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class HtmlSettingsPane
    {
        public HtmlSettingsPane()
        {
            InitializeComponent();
        }

        private void ElementsTIC_OnSort(object sender, System.EventArgs e)
        {
            // The sort runs before the notification, so the message only appears once the list has
            // been reordered.
            AnalysisHelper.SortAlphabetically(SiteAnalyzer.Project.Settings.IgnoredTagsAndAttributes);

            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        private void AttributesTIC_OnSort(object sender, System.EventArgs e)
        {
            AnalysisHelper.SortAlphabetically(SiteAnalyzer.Project.Settings.IgnoredGlobalAttributesAndEvents);

            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }
    }
}
