/*
 * Shows one PageSeoTip in an expanded pane, keeping it in the shared SelectedItem dependency
 * property that the ribbon and grid are bound to, and making it the DataContext of any bottom
 * content.
 */
using System.Windows;
using System.Windows.Data;

using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.SEO;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
	/// <summary>
	/// An expanded view over a given <see cref="PageSeoTip"/>.
	/// </summary>
	public partial class SeoTipsDetailedPane
	{
		public PageSeoTip SelectedItem
		{
			// The "as" cast yields null when the stored value is not a PageSeoTip.
			get { return GetValue(BaseResultPane.SelectedItemProperty) as PageSeoTip; }
			set { SetValue(BaseResultPane.SelectedItemProperty, value); }
		}

		/// <inheritdoc />
		public SeoTipsDetailedPane()
		{
			InitializeComponent();
			this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
			SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.SeoTips;
		}

		/// <inheritdoc />
		protected override string GetText(dynamic item)
		{
			return ((PageSeoTip)item).Message;
		}

		/// <inheritdoc />
		protected override void OnBottomContentChanged()
		{
			var bottomContent = BottomContent;
			// When bottom content is cleared, there is nothing to bind.
			if (bottomContent == null) return;

			var selectedItemPropertyName = ReflectionHelper.GetPropertyName(() => SelectedItem);
			// The one-way binding updates the bottom content whenever SelectedItem changes.
			bottomContent.SetupBinding(FrameworkElement.DataContextProperty, selectedItemPropertyName, this, BindingMode.OneWay);
		}
	}
}
