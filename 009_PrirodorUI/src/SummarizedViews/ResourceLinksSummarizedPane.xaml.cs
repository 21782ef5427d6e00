/*
 * Presents resource links in a grid, with SelectedItem exposing the chosen link through the base
 * pane's dependency property. When the selection changes to a link, a preview control for its URL
 * is built in _contentSection, using the network provider, the shared resources cache and the
 * link's check result. The bottom content's DataContext is bound one-way to SelectedItem, and the
 * context menu copies the URL.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.UI.Panes;
using Common.WPF;
using Microsoft.Win32;
using MoreLinq;
using Common;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for ResourceLinksSummarizedPane.xaml
    /// </summary>
    public partial class ResourceLinksSummarizedPane : BaseSummarizedPane
    {
        /// <summary>
        /// Taken from the locator in the constructor and passed on to every preview built in
        /// SelectedItemChanged.
        /// </summary>
        private readonly IResourcesCache _resourcesCache;

        public SiteResourceLink SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as SiteResourceLink; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public ResourceLinksSummarizedPane()
        {
            // Fetched before InitializeComponent, so the cache is already set if control creation
            // raises selection changes.
            _resourcesCache = Locator.Instance.GetInstance<IResourcesCache>();
            InitializeComponent();

            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        /// <summary>
        /// Supplies the URL for the base pane, where the other panes supply text through GetText.
        /// </summary>
        protected override string GetUrl(object item)
        {
            return ((SiteResourceLink)item).Url;
        }

        protected override void SelectedItemChanged()
        {
            // A null selection builds nothing, so the preview last built stays in _contentSection.
            if (SelectedItem != null)
                Helper.CreateControlForContent(NetProvider, _resourcesCache, _contentSection, SelectedItem.Url, SelectedItem.LinkCheck);
        }

        protected override void OnBottomContentChanged()
        {
            var content = BottomContent;
            if (content == null)
                return;

            var binding = Common.ReflectionHelper.GetPropertyName<SiteResourceLink>(() => SelectedItem);
            // One-way binding means edits made in the bottom panel never write back to
            // SelectedItem.
            content.SetupBinding(DataContextProperty, binding, this, BindingMode.OneWay);
        }

        #region Click Commands
        void CopyUrlMenuItemClick(object sender, RoutedEventArgs e)
        {
            var links = _grid.SelectedItems.Cast<SiteResourceLink>().ToList();
            if (!links.Any())
                return;

            // Copies only the first selected URL, and does nothing when no row is selected.
            Clipboard.SetText(links[0].Url);
        }
        #endregion
    }
}
