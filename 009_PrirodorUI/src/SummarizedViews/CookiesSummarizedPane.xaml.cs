/*
 * Lists site cookies in a grid whose selection drives the ribbon. The bottom panel's DataContext
 * is bound to the selected cookie, so the detail view follows the grid.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for CookiesSummarizedPane.xaml
    /// </summary>
    public partial class CookiesSummarizedPane
    {
        #region Public Properties

        public SiteCookie SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as SiteCookie; }
            set { SetValue(SelectedItemProperty, value); }
        }

        #endregion

        public CookiesSummarizedPane()
        {
            InitializeComponent();
            SetRibbonBinding<SiteCookie>(_ribbon, () => SelectedItem, _grid);
        }

        #region Overrides

        protected override void OnBottomContentChanged()
        {
            var bottomControl = BottomContent;
            if (bottomControl == null)
                return;

            // Runs whenever the bottom content is replaced, so each new panel gets the binding;
            // when there is no panel there is nothing to bind.
            bottomControl.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }

        #endregion
    }
}
