/*
 * Code-behind for the filter panel that resolves the site analyzer and detailed view manager from
 * the locator, lists the filterable views in an items control and fills the operator combo box
 * from FilterOperator descriptions. Two lazily built commands tick or clear every view in the
 * analyzer's shared DataFilters collection.
 */
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews.Filters
{
    public partial class DataFilterControl
    {
		public ISiteAnalyzer SiteAnalyzer => _siteAnalyzer;
		private readonly ISiteAnalyzer _siteAnalyzer;


		private RelayCommand _checkAll;
		private RelayCommand _uncheckAll;


		/// <summary>
		/// Each command is created on first read and then reused, so bindings always get the same
		/// instance.
		/// </summary>
		public RelayCommand CheckAllCommand => _checkAll ?? (_checkAll = new RelayCommand(CheckAll, CheckAll_CanExecute));
		public RelayCommand UncheckAllCommand => _uncheckAll ?? (_uncheckAll = new RelayCommand(UncheckAll, UncheckAll_CanExecute));




		public DataFilterControl()
		{
			_siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
			var detailedViewManager = Locator.Instance.GetInstance<IDetailedViewManager>();

			// The named elements used below are assigned by InitializeComponent, so they must be
			// touched only after it.
			InitializeComponent();
			_itemsControl.ItemsSource = detailedViewManager.GetFilterable();
		    _operatorComboBox.ItemsSource = EnumDescription<FilterOperator>.Generate(false);
        }


		private bool CheckAll_CanExecute(object parameter)
		{
			// Check all is disabled once the filter already holds every value.
			return !SiteAnalyzer.Data.FilteredItems.DataFilters.HasAllValues;
		}
		private void CheckAll(object parameter)
		{
			SiteAnalyzer.Data.FilteredItems.DataFilters.SetAllValues();
		}
		private bool UncheckAll_CanExecute(object parameter)
		{
			// Uncheck all is enabled only while at least one view is filtered.
			return SiteAnalyzer.Data.FilteredItems.DataFilters.Count > 0;
		}
		private void UncheckAll(object parameter)
		{
			SiteAnalyzer.Data.FilteredItems.DataFilters.Clear();
		}
	}
}
