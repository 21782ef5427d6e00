/*
 * Code-behind for a content-type filter panel that offers check-all and uncheck-all commands over
 * the site analyzer's shared FilteredItems.ContentTypes set. Both commands are created on first
 * access. Their can-execute checks read the same set, so each command is disabled when running it
 * would change nothing.
 */
using System.Windows.Controls;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Common;
using Common.WPF;


namespace Prirodor.UI.DetailedViews.Filters
{
	/// <summary>
	/// Interaction logic for ContentTypesFilterControl.xaml
	/// </summary>
	public partial class ContentTypesFilterControl : BaseDetailedResultsFilter
	{
		#region Private members
		private RelayCommand _checkAllCommand;
		private RelayCommand _uncheckAllCommand;

		private readonly ISiteAnalyzer _siteAnalyzer;
		#endregion


		#region Public properties
		/// <summary>
		/// Created once on the first get, so every binding receives the same command instance.
		/// </summary>
		public RelayCommand CheckAllCommand => _checkAllCommand ?? (_checkAllCommand = new RelayCommand(CheckAll, CanCheckAll));

		public RelayCommand UncheckAllCommand => _uncheckAllCommand ?? (_uncheckAllCommand = new RelayCommand(UncheckAll, CanUncheckAll));
		#endregion


		#region Constructor

		public ContentTypesFilterControl()
		{
			// Set before InitializeComponent, so any can-execute check raised while the XAML loads
			// already finds the analyzer.
			_siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();

			InitializeComponent();
		}
		#endregion


		#region Command Methods
		private bool CanCheckAll(object parameter)
		{
			return !_siteAnalyzer.Data.FilteredItems.ContentTypes.HasAllValues;
		}

		private void CheckAll(object parameter)
		{
			_siteAnalyzer.Data.FilteredItems.ContentTypes.SetAllValues();
		}

		private bool CanUncheckAll(object parameter)
		{
			return _siteAnalyzer.Data.FilteredItems.ContentTypes.Count > 0;
		}

		private void UncheckAll(object parameter)
		{
			_siteAnalyzer.Data.FilteredItems.ContentTypes.Clear();
		}
		#endregion
	}
}
