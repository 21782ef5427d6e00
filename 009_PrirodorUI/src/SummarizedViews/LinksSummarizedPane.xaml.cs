using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Data;
using Prirodor.Base;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.UI.Panes;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WPF.Controls;
using Prirodor.Libraries.LinksChecking;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for LinksSummarizedPane.xaml
    /// </summary>
    public partial class LinksSummarizedPane
    {
        #region SelectedItem property

        #region 
        /// <summary>
        /// Gets or sets the selected <see cref="SiteLink"/> item.
        /// </summary>
        public new SiteLink SelectedItem
        {
            // Shares the base pane's SelectedItem property, so the ribbon, grid and bottom binding
            // all see the same value; a selection that is not a SiteLink reads back as null.
            get { return GetValue(BaseResultPane.SelectedItemProperty) as SiteLink; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a panel that shows sites and their URLs.
        /// </summary>
        public LinksSummarizedPane()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because _ribbon and _grid are only assigned once
            // the XAML has loaded.
            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets the URL of the specified <paramref name="item"/>.
        /// </summary>
        protected override string GetUrl(object item)
        {
            // The dynamic step lets the runtime apply any user-defined conversion to SiteLink; an
            // item that cannot convert to SiteLink and then SiteLinkItem throws instead of
            // returning null.
            return ((SiteLinkItem)(SiteLink)(dynamic)item).Url;
        }

        /// <summary>
        /// Invoked when the <see cref="BaseSummarizedPane.BottomContent"/> property value has changed.
        /// </summary>
        protected override void OnBottomContentChanged()
        {
            // Bottom content may be cleared, and there is nothing to bind then.
            if (null == BottomContent)
                return;

            // we bind the pages data context to the selected item
            BottomContent.SetupBinding(System.Windows.FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
        }
        #endregion
    }
}
