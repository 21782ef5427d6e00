namespace Prirodor.UI.ProjectSettingsControls
{
    using System;
    using System.Linq;
    using Prirodor.API;
    using Prirodor.API.SEO;
    using Prirodor.Libraries.Analysis;
    using Prirodor.Libraries.Interfaces;
    using Prirodor.Libraries.SEO;
    using Prirodor.UI.Dialogs;
    using Common;
    using Common.Res;

    /// <summary>
    ///     Panel which contains SEO setings.
    /// </summary>
    public partial class SeoSettingsPane : SettingsPane
    {
        /// <summary>
        ///     The plugin manager instance.
        /// </summary>
        private readonly IPluginsManager _pluginManager;

        /// <summary>
        ///     Initializes a new instance of the <see cref="SeoSettingsPane"/> class.
        /// </summary>
        public SeoSettingsPane()
        {
            // The plugin manager is resolved before InitializeComponent, so it is already set when
            // the constructor builds the SEO tips list.
            _pluginManager = Locator.Instance.GetInstance<IPluginsManager>();
            InitializeComponent();

            // Duplicate content
            _duplicateContentCheckBoxList.ItemsSource = EnumDescription<PageArea>.Generate(new PageArea[1], default(EnumDescriptionOption), false);

            // SEO Tips
            _pluginManager.PluginsChanged += (sender, e) => GenerateSeoTipsChecBoxList();
            // Fills the list once now, because PluginsChanged only covers later plugin changes.
            GenerateSeoTipsChecBoxList();
        }

        /// <summary>
        ///     Initialize project.
        /// </summary>
        protected override void InitializeProject()
        {
            // The item sources are built in the constructor and rebuilt only when plugins change,
            // so loading a project only refreshes both lists.
            _seoTipsCheckBoxList.Refresh();
            _duplicateContentCheckBoxList.Refresh();
        }

        /// <summary>
        ///     Generates the seo tips checbox list.
        /// </summary>
        private void GenerateSeoTipsChecBoxList()
        {
            // Each plugin change replaces the whole list with a new array. Ordering by metadata
            // name keeps the check boxes in a stable order however the manager returns them.
            _seoTipsCheckBoxList.ItemsSource = _pluginManager.GetPlugins<SeoTipPlugin>(true)
                .OrderBy(i => i.Metadata.Name)
                .Select(i => i.Metadata)
                .ToArray();
        }

        /// <summary>
        ///     Handles the Sort event of the ExceededTargetKeywordsDensity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ExceededTargetKeywordsDensity_Sort(object sender, EventArgs e)
        {
            // Target keywords are entries sorted by their Keyword text. The other lists go through
            // AnalysisHelper.SortAlphabetically instead.
            SiteAnalyzer.Project.Settings.TargetKeywords.Sort(i => i.Keyword);
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        /// <summary>
        /// Handles the Sort event of the ExcludedKeywords control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ExcludedKeywords_Sort(object sender, EventArgs e)
        {
            AnalysisHelper.SortAlphabetically(SiteAnalyzer.Project.Settings.ExcludedKeywords);
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }

        /// <summary>
        /// Handles the Sort event of the StopParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void StopParameters_Sort(object sender, EventArgs e)
        {
            // The stop parameters field in the markup is backed by
            // SemanticUrlDisallowedStatements.
            AnalysisHelper.SortAlphabetically(SiteAnalyzer.Project.Settings.SemanticUrlDisallowedStatements);
            AppHub.ShowNotification(CommonResources.Notification_ItemsWereSorted);
        }
    }
}
