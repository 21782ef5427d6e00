/*
 * URL normalization settings pane that maps each tagged checkbox to one flag of the project's
 * UrlNormalizationSettings and sorts its directory index and removed variable lists. Checking sets
 * the flag with OR and unchecking clears it with AND NOT. A shared guard flag keeps the write from
 * re-entering these handlers.
 */
using Common;
using Prirodor.Libraries.Analysis;
using System;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.UI;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;
using Common.Res;
using Prirodor.Libraries.Content;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class UrlNormalizationSettingsPane
    {
        /// <summary>
        /// Set while a handler writes the setting, so Checked or Unchecked events that arrive
        /// during that write are ignored.
        /// </summary>
        bool updatingOption;

        public UrlNormalizationSettingsPane()
        {
            InitializeComponent();
        }

        void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (updatingOption)
                return;

            var option = (UrlNormalizationSettings)((CheckBox)sender).Tag;

            using (new Suspend(x => updatingOption = x))
                SiteAnalyzer.Project.Settings.UrlNormalizationSettings = SiteAnalyzer.Project.Settings.UrlNormalizationSettings | option;
        }

        void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (updatingOption)
                return;

            var option = (UrlNormalizationSettings)((CheckBox)sender).Tag;

            using (new Suspend(x => updatingOption = x))
                SiteAnalyzer.Project.Settings.UrlNormalizationSettings &= ~option;
        }

        void DirectoryIndexes_Sort(object sender, EventArgs e)
        {
            SiteAnalyzer.Project.Settings.UrlNormalizationDirectoryIndexes.SortAlphabetically();
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        void RemovedVariables_Sort(object sender, EventArgs e)
        {
            SiteAnalyzer.Project.Settings.UrlNormalizationRemovedVariables.SortAlphabetically();
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }
    }
}
