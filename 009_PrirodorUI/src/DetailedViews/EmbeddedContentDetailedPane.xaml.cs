/*
 * Displays the page source for a selected embedded-content item in a browser control, and connects
 * the pane to a ribbon and a summarized view. SelectedItem is stored in the shared
 * BaseResultPane.SelectedItemProperty dependency property. SelectedItemChanged renders that item;
 * this pane calls it on first load and again whenever arguments arrive after that. Any bottom
 * content gets its DataContext bound to SelectedItem.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Support;
using Prirodor.Base;
using Prirodor.Libraries.Html;
using Prirodor.Base.AnalysisBase;
using Common;
using Common.WPF;
using Prirodor.UI.Panes;
using Prirodor.UI.Browsers;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for EmbeddedContentDetailedPane.xaml
    /// </summary>
    public partial class EmbeddedContentDetailedPane : BaseDetailedPane
    {        
        public PageEmbeddedContent SelectedItem
        {
            // The "as" cast yields null when the stored value is not a PageEmbeddedContent, and
            // SelectedItemChanged treats null as nothing to show.
            get { return GetValue(BaseResultPane.SelectedItemProperty) as PageEmbeddedContent; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }

        public EmbeddedContentDetailedPane()
        {
            InitializeComponent();

            this.SetRibbonBinding<PageEmbeddedContent>(_ribbon, () => SelectedItem, _grid);
            this.SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.EmbeddedContent;


            // Covers the first render, because OnReceiveArguments skips rendering until
            // FirstTimeLoaded is set.
            this.LoadedFirstTime += (sender, e) => {
                this.SelectedItemChanged(); };

            
        }

        protected override void OnReceiveArguments(params object[] args)
        {
            if (FirstTimeLoaded)
            {
                SelectedItemChanged();
            }
        }

        protected override string GetUrl(object item)
        {
            return ((PageEmbeddedContent)item).GetAbsoluteUrl();
        }

        protected override void SelectedItemChanged()
        {
            if (SelectedItem == null) return;

            // The null check above returns without touching the browser, so clearing the selection
            // leaves the previous content displayed.
            Helper.Display(_browser, SelectedItem.Page.GetSourceCode(SelectedItem.SourcePosition), SelectedItem.PageUrl);
            
        }

        protected override void OnBottomContentChanged()
        {
            var control = BottomContent;
            if (control == null) return;
            // The property name comes from the lambda, so the binding path follows a rename of
            // SelectedItem.
            control.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);

        }
    }
}
