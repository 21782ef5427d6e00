/*
 * Shows similar-page results in a grid, with two text boxes whose scrolling is linked. The results
 * array arrives through OnReceiveArguments, and its length becomes the node's count. On first load
 * the first row is selected and scroll syncing is created. Disconnection disposes the syncing and
 * reconnection builds it again. Menu items and image buttons open page URLs.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Prirodor.Base.Model;
using Prirodor.Base.Scrolling;
using Prirodor.Base.UI;
using Prirodor.Libraries.Extensions;
using Common;
using Prirodor.Base.Controls;
using DevComponents.WPF.Controls;

namespace Prirodor.Extensions.FindSimilarPages
{
	public partial class ResultsPane : ContentPane
	{
		public ResultsPane()
		{
			InitializeComponent();
			Padding = new System.Windows.Thickness(0);
			// Selecting the first row and linking scrolling wait until the grid and text boxes
			// have loaded.
			LoadedFirstTime += OnLoadedFirstTime;
		}

		private SynchronizedScrolling _synchronizedScrolling;

		protected override void OnDisconnection()
		{
			_synchronizedScrolling.Dispose();
			_synchronizedScrolling = null;
		}

		protected override void OnReconnection()
		{
			SetupSynchronizedScrolling();
		}

		private void SetupSynchronizedScrolling()
		{
			// Each text box is wrapped so the two stay in step; calling this again builds a new
			// pair.
			_synchronizedScrolling = new SynchronizedScrolling(
				new TextBoxScrollingWrapper(_leftTextBox),
				new TextBoxScrollingWrapper(_rightTextBox)
			);
		}

	    protected override void OnReceiveArguments(params object[] args)
	    {
	        // args[0] must be an array whose items are all FindSimilarPagesResult, or Cast throws
	        // InvalidCastException when ToArray enumerates it.
	        var results = ((IAnalyzerExtensionResult[])args[0]);
			// ToArray copies the items into a concrete array before it becomes the grid's source.
			_dataGrid.ItemsSource = results.Cast<FindSimilarPagesResult>().ToArray();
			Node.SetCount(results.Length);
	    }

		private void OnLoadedFirstTime(object sender, EventArgs eventArgs)
		{
			UIHelper.SetSelectedToFirst(_dataGrid);
			SetupSynchronizedScrolling();
		}

		private void ImageButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Only a string Tag is treated as a URL; any other tag or sender is ignored.
			var tag = (sender as System.Windows.FrameworkElement)?.Tag;
			var url = tag as string;
			if (url != null)
			{
				NetHelper.OpenUrl(url);
			}
		}

		private void SelectedResult1MenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			var selectedItem = _dataGrid.SelectedItem as FindSimilarPagesResult;
			if (selectedItem != null)
			{
				NetHelper.OpenUrl(selectedItem.Page1.ResponseUrl);
			}
		}

		private void SelectedResult2MenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
		{

		    var selectedItem = _dataGrid.SelectedItem as FindSimilarPagesResult;
			if (selectedItem != null)
			{
				NetHelper.OpenUrl(selectedItem.Page2.ResponseUrl);
			}
		}

		private void BothSelectedResultsMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		    var selectedItem = _dataGrid.SelectedItem as FindSimilarPagesResult;
			if (selectedItem != null)
			{
				NetHelper.OpenUrl(selectedItem.Page1.ResponseUrl);
				// Opens the two pages one after the other, Page1 first.
				NetHelper.OpenUrl(selectedItem.Page2.ResponseUrl);
			}
		}

		private void ResultGridSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
		{
			var grid = (Grid) sender;
			// Caps row 2 at the pane's height divided by 1.6; for example, an 800-pixel pane
			// limits it to 500.
			var max = ActualHeight / 1.6;
			grid.RowDefinitions[2].MaxHeight = max;
		}

		private void TabularControl_OnSelectionChanged(object sender, System.Windows.RoutedEventArgs e)
		{
			// When the selection changes, both text boxes go back to the top so the new pair
			// starts aligned.
			_leftTextBox.ScrollToHome();
			_rightTextBox.ScrollToHome();
		}
	}
}
