using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.Base;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Common;
using Common.Res;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class LinksCheckerSettingsPane : SettingsPane
    {
        public LinksCheckerSettingsPane()
        {
            InitializeComponent();

            // The default ResourceType value (None) is kept out of the checkbox choices.
            _checkResourceTypesBoxList.ItemsSource = EnumDescription<ResourceType>.Generate(
                new ResourceType[]
                {
                    default(ResourceType)
                }, EnumDescriptionOption.Exclude);

            // The default DestinationType value is kept out in the same way for the destination
            // list.
            _checkDestinationTypesBoxList.ItemsSource = EnumDescription<DestinationType>.Generate(
                new DestinationType[]
                {
                    default(DestinationType)
                }, EnumDescriptionOption.Exclude);

            // Unlike the checkbox lists, nothing is excluded here, so the mode combo box gets
            // every value.
            _linkCheckingModeComboBox.ItemsSource =
                EnumDescription<LinksCheckerMode>.Generate(false);
        }

        /// <summary>
        /// Refreshes both checkbox lists when a project is loaded so their checks match its
        /// settings.
        /// </summary>
        protected override void InitializeProject()
        {
            _checkDestinationTypesBoxList.Refresh();
            _checkResourceTypesBoxList.Refresh();
        }

        private void ExclusionsTIC_OnSort(object sender, System.EventArgs e)
        {
            AnalysisHelper.SortAlphabetically(SiteAnalyzer.Project.Settings.LinksCheckerExclusions);

            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }
    }
}
