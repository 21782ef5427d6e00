/*
 * Shows an analysed site page and updates the ribbon with that page's request URL each time the
 * data context changes.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.UI.Ribbons;
using Common.WPF;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.DetailedViews
{
	public partial class UrlInfoDetailedPane : BaseDetailedPane
	{
		#region Constructors

		public UrlInfoDetailedPane()
		{
			InitializeComponent();
			DataContextChanged += DataContextOnDataContextChanged;
			VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
		}

		#endregion

		#region Methods

		private void DataContextOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// A null data context sets the ribbon item to null.
			_ribbon.Item = ((SitePage)DataContext)?.Http.RequestUrl;
		}

		#endregion
	}
}
