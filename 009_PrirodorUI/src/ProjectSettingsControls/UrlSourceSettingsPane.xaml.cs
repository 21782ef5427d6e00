/*
 * Lets the user choose how the project's URL source is built, keeping one source object per source
 * type so that switching types and back returns the earlier instance with its settings.
 * InitializeProject resets that cache to the project's current source. The picker's value-change
 * handler swaps the project's source through the cache. The text-conversion handler copies the
 * current result URLs into the cached text source.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Prirodor.Base;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Urls;
using Common;
using Common.WPF;
using AnalysisBase = Prirodor.Base.AnalysisBase;

namespace Prirodor.UI.ProjectSettingsControls
{
    public partial class UrlSourceSettingsPane : SettingsPane
    {
        private bool _changeSuspended = false;
        /// <summary>
        /// Cache keyed by source type; entries survive type switches until InitializeProject clears
        /// them.
        /// </summary>
        private readonly Dictionary<AnalysisBase.UrlSourceType, UrlSourceBase> _urlSourceInputs = new Dictionary<AnalysisBase.UrlSourceType, UrlSourceBase>();

        public UrlSourceSettingsPane()
        {
            DisableDuringRun = false;
            InitializeComponent();
            Padding = new Thickness(0);
            // ReSharper disable once PossibleNullReferenceException
            DependencyPropertyDescriptor.FromProperty(DevComponents.WPF.Controls.EnumPicker.ValueProperty, typeof(DevComponents.WPF.Controls.EnumPicker)).AddValueChanged(_typeEnumPicker, _typeEnumPicker_ValueChanged);
            _typeEnumPicker.DisplayNames = EnumHelper.GetDisplayNames(typeof(AnalysisBase.UrlSourceType));
        }

        protected override void InitializeProject()
        {
            _urlSourceInputs.Clear();
            if (SiteAnalyzer.Project.UrlSource != null)
            {
                _urlSourceInputs.Add(SiteAnalyzer.Project.UrlSource.Type, SiteAnalyzer.Project.UrlSource);
            }
        }

        private void _typeEnumPicker_ValueChanged(object sender, System.EventArgs e)
        {
            // Ignores changes raised while the project is being swapped or while a source is being
            // assigned inside a Suspend scope.
            if (_changeSuspended || SiteAnalyzer.ChangingProject)
            {
                return;
            }
            if (_typeEnumPicker.Value is AnalysisBase.UrlSourceType value)
            {
                // Only a different type replaces the source; reselecting the current type keeps
                // the existing object.
                if (SiteAnalyzer.Project.UrlSource == null || SiteAnalyzer.Project.UrlSource.Type != value)
                {
                    SiteAnalyzer.Project.UrlSource = CreateUrlInput(value);
                }
            }
            if (!SiteAnalyzer.ChangingProject)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new System.Action(AppHub.OnClipboardChange));
            }
        }

        private UrlSourceBase CreateUrlInput(AnalysisBase.UrlSourceType inputType)
        {
            if (!_urlSourceInputs.ContainsKey(inputType))
            {
                _urlSourceInputs.Add(inputType, AnalysisHelper.CreateUrlInput(inputType));
            }
            return _urlSourceInputs[inputType];
        }

        private void _inputUrlControl_OnTransformToTextInput(object sender, System.EventArgs e)
        {
            // The snapshot comes first because, if the current source already is the cached text
            // source, clearing its ResultUrls below would otherwise empty the list being copied.
            var urls = SiteAnalyzer.Project.UrlSource.ResultUrls.ToArray();
            var input = (TextUrlSource)CreateUrlInput(AnalysisBase.UrlSourceType.Text);
            input.Text = string.Join(System.Environment.NewLine, urls);
            input.ResultUrls.Clear();
            input.ResultUrls.AddRange(urls);
            using (new Suspend(a => _changeSuspended = a))
            {
                SiteAnalyzer.Project.UrlSource = input;
            }
        }
    }
}
