namespace Prirodor.UI.DetailedViews
{
    using Prirodor.Base;
    using Prirodor.Base.UI;
    using Prirodor.Libraries.Web.Sitemaps;
    using Prirodor.UI.Panes;
    using Common;
    using Common.WPF;
    using System.Linq.Expressions;
    using System.Windows;

    /// <summary>
    /// Interaction logic for SitemapIndexDetailedPane.xaml.
    /// </summary>
    public partial class SitemapIndexDetailedPane
    {
        /// <summary>
        /// Gets or sets selected item.
        /// </summary>
        public SitemapIndexItem SelectedItem
        {
            // A null or non-SitemapIndexItem value yields null rather than an exception.
            get { return this.GetValue(SelectedItemProperty) as SitemapIndexItem; }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SitemapIndexDetailedPane"/> class.
        /// </summary>
        public SitemapIndexDetailedPane()
        {
            this.InitializeComponent();
            // Has to follow InitializeComponent so that _ribbon and _grid exist.
            this.SetRibbonBinding(
                this._ribbon,
                () => this.SelectedItem,
                this._grid);
        }

        /// <inheritdoc />
        protected override string GetUrl(object item)
        {
            // Sitemap index entries keep their address in Location, not in Url.
            return ((SitemapIndexItem)item).Location;
        }

        /// <inheritdoc/>
        protected override void SelectedItemChanged()
        {
            // Shows the chosen entry's XML; the selection is cleared when the grid gets another
            // page's items.
            this._sourceCodeViewer.SourceCode = this.SelectedItem?.OuterXml;
        }

        /// <inheritdoc/>
        protected override void OnBottomContentChanged()
        {
            var bottomContent = this.BottomContent;
            if (bottomContent == null)
            {
                return;
            }

            // The bottom content takes the chosen entry as its DataContext, so it follows the grid
            // selection.
            bottomContent.SetupBinding(
                FrameworkElement.DataContextProperty,
                ReflectionHelper.GetPropertyName(() => this.SelectedItem),
                this);
        }
    }
}
