/*
 * Modal dialog whose hyperlink points at the licensing address from ApplicationLinks. Open builds
 * the dialog through the app hub's Invoke at Send priority, registers it and shows it. Clicking
 * the link hands the address to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using System.Windows.Threading;
using Prirodor.Base.App;
using Prirodor.Base.Support;
using Common;

namespace Prirodor.Base.Dialogs {
	/// <summary>
	/// Логика взаимодействия для FreeVersionLimitDialog.xaml
	/// </summary>
	public partial class FreeVersionLimitDialog : WindowBase {
		public FreeVersionLimitDialog() {
			InitializeComponent();
			// Once the window has loaded, keyboard focus goes to the close button.
			Loaded += (sender, e) => _closeButton.Focus();

			_hyperlink.NavigateUri = new Uri(ApplicationLinks.GetUrl(PermalinkUrl.Licensing));
		}

		public static void Open() {
			var appHub = Locator.Instance.GetInstance<IAppHub>();
			appHub.Invoke(() => {
				var dialog = new FreeVersionLimitDialog();
				appHub.RegisterWindow(dialog);
				// ShowDialog blocks until the dialog is closed.
				dialog.ShowDialog();
			}, DispatcherPriority.Send);
		}

		private void OnClose(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void OnRequestNavigate(object sender, RequestNavigateEventArgs e) {
			Process.Start(new ProcessStartInfo(e.Uri.ToString()));
		}
	}
}
