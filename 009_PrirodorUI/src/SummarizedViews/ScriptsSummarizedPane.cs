/*
 * Shows the site's scripts in a grid tied to a ribbon, with the selected script's source code in a
 * viewer below. When the selection changes, the code comes from the script's own link check if it
 * holds any. Otherwise it comes from the resources cache, or from a download that is then handed
 * to the cache. Any bottom content gets the selected script as its DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Controls;
using Prirodor.Base.Net;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.UI.Ribbons;
using Prirodor.UI.Panes;
using Microsoft.Win32;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    public partial class ScriptsSummarizedPane
    {
        public SiteScript SelectedItem
        {
            get => GetValue(SelectedItemProperty) as SiteScript;
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Used only by the fetch lambda in SelectedItemChanged, so a URL already in the cache is
        /// not downloaded again.
        /// </summary>
        private readonly IResourcesCache _resCache;

        public ScriptsSummarizedPane()
        {
            _resCache = Locator.Instance.GetInstance<IResourcesCache>();

            InitializeComponent();

            this.SetRibbonBinding<SiteScript>(_ribbon, () => SelectedItem, _grid);
        }

        protected override string GetUrl(object item)
        {
            return ((SiteScript) item).Url;
        }

        protected override void SelectedItemChanged()
        {
            // A download still pending for an earlier selection no longer ends the loading state,
            // so it is ended here; the download branch below starts it again.
            _sourceSection.ShowLoading = false;
            _sourceCodeViewer.Visibility = Visibility.Visible;

            if (SelectedItem != null)
            {
                // Captured so that both the fetch and the staleness check use the script selected
                // now, not whatever SelectedItem holds when the lambda runs.
                var item = SelectedItem;

                if (!string.IsNullOrEmpty(item.LinkCheck?.SourceCode))
                {
                    _sourceCodeViewer.SourceCode = item.LinkCheck.SourceCode;
                }
                else
                {
                    _sourceSection.ShowLoading = true;
                    _sourceCodeViewer.Visibility = Visibility.Collapsed;

                    // The last argument lets DisplaySourceCode tell whether this script is still
                    // selected when the code arrives.
                    Helper.DisplaySourceCode(() =>
                    {
                        string sourceCode;
                        if (!_resCache.GetSourceCode(item.Url, out sourceCode))
                        {
                            // On a cache miss the text is downloaded; if DownloadText returns
                            // null, sourceCode becomes null and is still passed to AddSourceCode.
                            sourceCode = NetProvider.DownloadText(UrlLogSource.Analyzer, new Uri(item.Url))?.Result;
                            _resCache.AddSourceCode(item.Url, sourceCode);
                        }
                        return sourceCode;
                    }, _sourceCodeViewer, _sourceSection, DialogHelper, () => item == SelectedItem);
                }
            }
            else
            {
                // With nothing selected, the viewer is emptied rather than left showing the
                // previous script.
                _sourceCodeViewer.SourceCode = string.Empty;
            }
        }

        protected override void OnBottomContentChanged()
        {
            var bc = BottomContent;
            if (bc == null)
            {
                return;
            }

            // The property name comes from an expression, so renaming SelectedItem keeps the
            // binding path in step; OneWay means the bottom content never writes back into the
            // selection.
            bc.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
        }
    }
}
