namespace Prirodor.UI.Controls
{
	using System.Windows;
	using System.Windows.Controls;

	using Prirodor.Base.Controls;
	using Prirodor.Libraries.Web;

	using Common;

	/// <summary>
	/// Interaction logic for DnsListLookupResultControl.xaml
	/// </summary>
	public partial class DnsListLookupResultControl:UserControl
	{
		#region Constructor

		/// <summary>Creates new instance of <see cref="DnsListLookupResultControl"/> .</summary>
		public DnsListLookupResultControl()
		{
			this.InitializeComponent();
		}

		#endregion Constructor

		#region Event

		/// <summary>Called when the mouse click for <see cref="TextButton"/> control .</summary>
		/// <param name="sender">The source of the event .</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data .</param>
		private void DnsListName_MouseClick(object sender, RoutedEventArgs e)
		{
			// The cast assumes DataContext is always a DnsListLookupResult; any other or null
			// DataContext throws here instead of skipping the click.
			string sWebsite = ((DnsListLookupResult)this.DataContext).List.Website;
			// Only a website that passes the URL check is opened, so a missing or malformed
			// address does nothing.
			if(TextHelper.IsUrl(sWebsite))
			{
				NetHelper.OpenUrl(sWebsite, null);
			}
		}

		#endregion Event
	}
}
