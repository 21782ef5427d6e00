/*
 * Code-behind for a view of one site page, taken from the DataContext, that wires its buttons and
 * context-menu items to navigation, the clipboard and external browsers. Page is read again on
 * every event, so each handler works on whatever SitePage is the current DataContext. Navigation
 * calls pass the page twice, once as the subject and once as the argument. Each copy handler
 * writes one page field to the clipboard while a hub suspension is held, then shows a
 * notification.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.UI.Controls;
using Common;
using Common.Res;
using Common.WPF;
using AnalysisBase = Prirodor.Base.AnalysisBase;


namespace Prirodor.UI.DetailedViews
{
	/// <summary>
	/// Interaction logic for SitePageControl.xaml
	/// </summary>
	public partial class SitePageControl : UserControl
	{
		#region Private members
		private readonly INavigation _navigation;
		private readonly IAppHub _hub;
		#endregion


		#region Private properties
		/// <summary>
		/// Evaluates the as-cast on each access, so it follows DataContext changes and yields null
		/// for any other type.
		/// </summary>
		private SitePage Page => DataContext as SitePage;
		#endregion


		#region Events

		#endregion


		#region Constructor

		public SitePageControl()
		{
			_navigation = Locator.Instance.GetInstance<INavigation>();
			_hub        = Locator.Instance.GetInstance<IAppHub>();

			InitializeComponent();
		}

		#endregion


		#region Private methods
		private void OpenDetailsView()
		{
			_navigation.Open(AnalysisBase.DetailedView.Overview, Page, Page);
		}
		#endregion


		#region Button Event Handlers
		private void _toggleButton_OnClick(object sender, RoutedEventArgs e)
		{
			OpenDetailsView();
		}
		#endregion


		#region Form Event Handlers
		private void DetailedViewButton_OnClick(object sender, RoutedEventArgs e)
		{
			// The clicked button's Tag must hold a DetailedView value; anything else makes the
			// unboxing cast throw.
			AnalysisBase.DetailedView detailedView = (AnalysisBase.DetailedView)((ImageButton)sender).Tag;
			_navigation.Open(detailedView, Page, Page);
		}



		private void MenuItem_CopyUrl(object sender, RoutedEventArgs e)
		{
			// SetText and the notification run while the suspension returned by the hub is held;
			// disposing it at the end of the block releases it even if SetText throws.
			using (_hub.SuspendClipboardChange())
			{
				Clipboard.SetText(Page.Uri.AbsoluteUri);
				_hub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
			}
		}

		private void MenuItem_CopyResponseUrl(object sender, RoutedEventArgs e)
		{
			using (_hub.SuspendClipboardChange())
			{
				Clipboard.SetText(Page.ResponseUri.AbsoluteUri);
				_hub.ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
			}
		}

		private void MenuItem_CopyTitle(object sender, RoutedEventArgs e)
		{
			using (_hub.SuspendClipboardChange())
			{
				Clipboard.SetText(Page.Title);
				_hub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
			}
		}

		private void MenuItem_CopyContentType(object sender, RoutedEventArgs e)
		{
			using (_hub.SuspendClipboardChange())
			{
				Clipboard.SetText(Page.ContentType);
				_hub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
			}
		}

		private void MenuItem_CopyStatusDescription(object sender, RoutedEventArgs e)
		{
			using (_hub.SuspendClipboardChange())
			{
				// Copies the display name followed by the numeric code, so a value whose display
				// name is Name and whose number is 404 becomes "Name (404)".
				Clipboard.SetText($"{Page.StatusDescription.GetDisplayName()} ({(int)Page.StatusDescription})");
				_hub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
			}
		}

		private void MenuItem_CopyErrorMessage(object sender, RoutedEventArgs e)
		{
			using (_hub.SuspendClipboardChange())
			{
				Clipboard.SetText(Page.Load.ErrorMessage);
				_hub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
			}
		}



		private void _toggleButton_OnQuickAccess(object sender, QuickAccessRoutedEventArgs e)
		{
			_navigation.Open(e.Result.DetailedView, Page, Page);
		}

		private void OpenUrlCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// A Browser parameter opens the URL in that browser alone; with no parameter, or one
			// of another type, the URL is opened once in each installed browser.
			if (e.Parameter is Browser browser)
			{
				NetHelper.OpenUrl(Page.Url, browser);
			}
			else
			{
				foreach (Browser installedBrowser in AppHelper.InstalledBrowsers)
				{
					NetHelper.OpenUrl(Page.Url, installedBrowser);
				}
			}
		}

		private void TextBox_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var textBox = (TextBox)sender;
			// Only when the box is not yet focused is the selection cleared, focus taken and
			// WpfHelper.DoEvents run at background priority, all before the mouse-down continues
			// to the box.
			if (!textBox.IsFocused)
			{
				textBox.SelectionLength = 0;
				textBox.Focus();
				WpfHelper.DoEvents(DispatcherPriority.Background);
			}
		}

		private void MenuItem_Advanced(object sender, RoutedEventArgs e)
		{
			// Opens the URL info tool with null where other calls pass the page, and with the
			// page's Uri instead of the page as the last argument.
			_navigation.Open(Tool.UrlInfo, null, Page.Uri);
		}

		private void MenuItem_Open(object sender, RoutedEventArgs e)
		{
			OpenDetailsView();
		}
		#endregion
	}
}
