/*
 * Shows a page data-extraction result. SetRibbonBinding ties the ribbon to SelectedItem together
 * with _grid, and any bottom content receives SelectedItem as its DataContext through a one-way
 * binding.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
	public partial class DataExtractionDetailedPane : BaseDetailedPane
	{
		public PageDataExtraction SelectedItem
		{
			get {
				return GetValue(SelectedItemProperty) as PageDataExtraction;
			}

			set {
				SetValue(SelectedItemProperty, value);
			}
		}

		public DataExtractionDetailedPane() : base()
		{
			InitializeComponent();

			this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);

			SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.DataExtraction;
		}

		protected override void OnBottomContentChanged()
		{
			var bottomContent = BottomContent;
			if (bottomContent == null)
				return;

			// This binding is set again each time the bottom content changes, so new content picks
			// up the current selection.
			WpfHelper.SetupBinding(bottomContent, DataContextProperty, ReflectionHelper.GetPropertyName<PageDataExtraction>(() => SelectedItem), this, BindingMode.OneWay, null, null, UpdateSourceTrigger.Default, null, null, false);
		}
	}
}
