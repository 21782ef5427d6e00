/*
 * Base pane for project settings views; it resolves its dialog, analyzer and hub services from the
 * locator when it is constructed. Nothing else happens until the first load. Then the pane can
 * bind its enabled state to the hub's run status, subscribes to the analyzer's project events and
 * calls InitializeProject once. Derived panes override InitializeProject to reload their controls
 * from the current project, and it runs again on each project change or applied template. They
 * override ProjectChanged for work that should happen on a project change only.
 */
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using System.Windows;
using System.Windows.Controls;
using Common;
using System;
using Prirodor.Base.Converters;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Common.WPF;
using System.Windows.Data;
using Prirodor.Libraries.Urls;
using Common.Res;
using Prirodor.Base.App;
using Prirodor.Base.AnalysisBase;
using DevComponents.WpfRibbon;
using Prirodor.UI.Ribbons;

namespace Prirodor.UI.ProjectSettingsControls
{
    public class SettingsPane : ContentPane
    {
        public SettingsPane()
        {
            DialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            SiteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
            AppHub = Locator.Instance.GetInstance<IAppHub>();

            // Read only in the first-load handler, so a derived pane that must stay enabled during
            // runs has to clear it in its own constructor.
            DisableDuringRun = true;
            LoadedFirstTime += SettingsPane_LoadedFirstTime;
            RibbonTabs.Add(new ProjectSettingsRibbon());
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        protected IDialogHelper DialogHelper { get; }

        public ISiteAnalyzer SiteAnalyzer { get; }

        public IAppHub AppHub { get; }

        protected bool DisableDuringRun { get; set; }

        void SettingsPane_LoadedFirstTime(object sender, EventArgs e)
        {
            // IsEnabled follows AppHub.RunningInfo through the converter with
            // RunningSource.Analyzer, so the pane greys out during a project run.
            if (DisableDuringRun)
                WpfHelper.SetupBinding(this, UIElement.IsEnabledProperty, ReflectionHelper<IAppHub>.GetPath(x => x.RunningInfo), AppHub,
                    BindingMode.OneWay, RunningInfoToBooleanConverter.Instance, RunningSource.Analyzer);

            // Both handlers go on the same event: one reloads through InitializeProject and the
            // other calls the ProjectChanged hook, so a project switch reaches both overrides.
            SiteAnalyzer.ProjectChanged += SiteAnalyzer_ProjectChanged;
            SiteAnalyzer.ProjectChanged += SiteAnalyzer_ProjectChangedNotify;
            SiteAnalyzer.ProjectTemplateApplied += SiteAnalyzer_ProjectTemplateApplied;
            // The subscriptions above only cover later changes, so the project already open at
            // load time needs this direct call to get the same setup.
            InitializeProject();
        }

        protected Style GetStyle(ProjectSettingStyle style) => (Style)new SettingsStyleExtension(style).ProvideValue(new System.Windows.Markup.ServiceProviders());

        protected virtual void InitializeProject()
        {

        }

        protected virtual void ProjectChanged()
        {

        }
        
        void SiteAnalyzer_ProjectChanged(object sender, ProjectEventArgs e) => InitializeProject();

        void SiteAnalyzer_ProjectChangedNotify(object sender, ProjectEventArgs e) => ProjectChanged();

        void SiteAnalyzer_ProjectTemplateApplied(object sender, EventArgs e) => InitializeProject();
    }
}
