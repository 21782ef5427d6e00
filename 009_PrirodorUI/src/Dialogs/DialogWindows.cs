/*
 * Three WPF windows that get their services from the locator: two log viewers and a modal
 * trial-expired notice. Each log window takes its log service from the locator, sorts its grid
 * newest first, and can copy a row's name or URL to the clipboard or clear the whole log. Their
 * static Open methods ask the app hub whether a window of that type is already open and bring that
 * one forward, so only one of each exists. Otherwise the new window is registered with the hub and
 * then shown.
 */
namespace Prirodor.UI.Dialogs
{
/*================================================================================*/

using System.Windows;
using Prirodor.Base.Dialogs;
using Common;


/*================================================================================*/
public partial class DnsLogWindow : WindowBase, Common.WPF.IToolTipsHandler
{
	private readonly Base.Net.IDnsLog _dnsLog;


	public Base.Net.IDnsLog DnsLog => _dnsLog;


	public DnsLogWindow()
	{
		// The log is resolved before InitializeComponent, so DnsLog already has a value while the
		// markup is built.
		_dnsLog = Locator.Instance.GetInstance<Base.Net.IDnsLog>();
		InitializeComponent();
		// Sorting the created column in descending order puts the newest lookups at the top.
		_advGrid.SortByColumn( _createdColumn, System.ComponentModel.ListSortDirection.Descending, false );
	}

	public static void Open()
	{
		// The hub is checked by window type, so a second Open call activates the existing window.
		if( Locator.Instance.GetInstance<Base.App.IAppHub>().IsOpen( typeof(DnsLogWindow) ) )
		{
			Locator.Instance.GetInstance<Base.App.IAppHub>().Activate( typeof(DnsLogWindow) );
			return;
		}
		var w = new DnsLogWindow();
		// The window is registered with the hub before Show, so later IsOpen checks can find it.
		Locator.Instance.GetInstance<Base.App.IAppHub>().RegisterWindow( w );
		w.Show();
	}

	public void OnToolTip( Common.WPF.GlobalToolTipEventArgs e )
	{
		_statusBar.Handle( e );
	}


	private void CopyToClipboardMenuItem_OnClick( object a, RoutedEventArgs d )
	{
		var item = (Base.Net.DnsLogItem)Base.UI.UIHelper.GetGridItemDataContext( a );
		// When no row item is found, nothing is copied and no notification appears.
		if( item != null )
		{
			System.Windows.Clipboard.SetText( item.Name );
			base.AppHub.ShowNotification( Common.Res.CommonResources.Notification_NameCopiedToClipboard );
		}
	}

	private void ClearAllMenuItem_OnClick( object a, RoutedEventArgs d )
	{
		_dnsLog.Clear();
	}
}


/*================================================================================*/
public partial class PremiumTrialExpiredDialog : WindowBase
{
	public PremiumTrialExpiredDialog()
	{
		InitializeComponent();
	}

	public static void Open()
	{
		var w = new PremiumTrialExpiredDialog();
		Locator.Instance.GetInstance<Base.App.IAppHub>().RegisterWindow( w );
		// ShowDialog blocks the caller until the user closes the dialog.
		w.ShowDialog();
	}


	private void CloseButton_OnClick( object a, RoutedEventArgs d )
	{
		base.Close();
	}
}


/*================================================================================*/
public partial class UrlsLogWindow : WindowBase, Common.WPF.IToolTipsHandler
{
	private readonly Base.Net.IUrlsLog _logs;


	public Base.Net.IUrlsLog UrlsLog => _logs;


	public UrlsLogWindow()
	{
		_logs = Locator.Instance.GetInstance<Base.Net.IUrlsLog>();
		InitializeComponent();
		// The URL log uses the same newest-first order as the DNS log.
		_advGrid.SortByColumn( _createdColumn, System.ComponentModel.ListSortDirection.Descending, false );
	}

	public static void Open()
	{
		if( Locator.Instance.GetInstance<Base.App.IAppHub>().IsOpen( typeof(UrlsLogWindow) ) )
		{
			Locator.Instance.GetInstance<Base.App.IAppHub>().Activate( typeof(UrlsLogWindow) );
			return;
		}
		var w = new UrlsLogWindow();
		Locator.Instance.GetInstance<Base.App.IAppHub>().RegisterWindow( w );
		w.Show();
	}

	public void OnToolTip( Common.WPF.GlobalToolTipEventArgs e )
	{
		_statusBar.Handle( e );
	}


	private void CopyToClipboardMenuItem_OnClick( object a, RoutedEventArgs d )
	{
		var item = (Base.Net.UrlLogItem)Base.UI.UIHelper.GetGridItemDataContext( a );
		if( item != null )
		{
			System.Windows.Clipboard.SetText( item.Url );
			base.AppHub.ShowNotification( Common.Res.CommonResources.Notification_UrlCopiedToClipboard );
		}
	}

	private void ClearAllMenuItem_OnClick( object a, RoutedEventArgs d )
	{
		_logs.Clear();
	}
}
}
