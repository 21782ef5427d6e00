/*
 * Edits a UrlNormalizationSetup through checkboxes, starting from the URL normalization values of
 * a freshly created project settings object. Each checkbox's Tag holds a UrlNormalizationSettings
 * flag. Checking ORs that flag into Settings.Settings and unchecking removes it with AND NOT.
 * Directory indexes and excluded parameters are turned into strings by
 * AnalysisHelper.GenerateString.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;
using Common;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Tools
{
    public partial class UrlNormalizerSettingsControl : UserControl
    {
        public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register(nameof(Settings), typeof(UrlNormalizationSetup), typeof(UrlNormalizerSettingsControl));
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(nameof(IsExpanded), typeof(bool), typeof(UrlNormalizerSettingsControl));

        public UrlNormalizationSetup Settings
        {
            get { return GetValue(SettingsProperty) as UrlNormalizationSetup; }
            set { SetValue(SettingsProperty, value); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public UrlNormalizerSettingsControl()
        {
            InitializeComponent();

            // SettingsProperty is registered without a default value, so Settings would be null
            // and the checkbox handlers would fail on Settings.Settings without this assignment.
            Settings = new UrlNormalizationSetup();
            var pluginsManager = Locator.Instance.GetInstance<IPluginsManager>();
            var optionsManager = Locator.Instance.GetInstance<Base.Options.IOptionsManager>();
            var projectSettings = ProjectSettings.CreateNew(pluginsManager, optionsManager);
            Settings.Settings = projectSettings.UrlNormalizationSettings;
            Settings.DirectoryIndexes = AnalysisHelper.GenerateString(projectSettings.UrlNormalizationDirectoryIndexes);
            Settings.ExcludeParameters = AnalysisHelper.GenerateString(projectSettings.UrlNormalizationRemovedVariables);
        }

        /// <summary>
        /// Reentry guard, set through Suspend's callback while a handler writes Settings.Settings,
        /// so that nested Checked or Unchecked calls return early.
        /// </summary>
        private bool _suspend;

        private void CheckBox_SettingsChecked(object sender, RoutedEventArgs e)
        {
            if (_suspend)
                return;

            var cb = (CheckBox)sender;
            // The Tag must hold a UrlNormalizationSettings value, or this cast throws.
            var v = (UrlNormalizationSettings)cb.Tag;

            using (var s = new Suspend(state => _suspend = state))
            {
                // Example: with Settings holding A|B and Tag C, the result is A|B|C. Checking a
                // flag that is already set leaves the value unchanged.
                Settings.Settings = Settings.Settings | v;
            }
        }

        private void CheckBox_SettingsUnchecked(object sender, RoutedEventArgs e)
        {
            if (_suspend)
                return;

            var cb = (CheckBox)sender;
            var v = (UrlNormalizationSettings)cb.Tag;

            using (var s = new Suspend(state => _suspend = state))
            {
                // Clears only the Tag's bits, so A|B|C & ~C leaves A|B. Unchecking a flag that is
                // not set changes nothing.
                Settings.Settings = Settings.Settings & ~v;
            }
        }
    }
}
