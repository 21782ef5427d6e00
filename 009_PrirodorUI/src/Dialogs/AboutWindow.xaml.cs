/*
 * Shows the modal About dialog. The constructor resolves its services from the Locator. It then
 * fills the license label with the licensee's details or with the unlicensed text, and shows a
 * plugin count. Escape or the close button closes the window, and a URL label opens its own text
 * as a link. Open builds the window, registers it with the app hub and then shows it modally.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Licensing;
using Prirodor.Base.Updates;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;
using System.Windows.Controls;

namespace Prirodor.UI.Dialogs
{
	/// <summary>
	/// About screen.
	/// </summary>
	public partial class AboutWindow : WindowBase
	{
		private readonly ISoftwareDefaults _softwareDefaults;
		private readonly IRunHelper _runHelper;

		#region		Public properties

		/// <summary>
		/// Gets software defaults.
		/// </summary>
		public ISoftwareDefaults SoftwareDefaults
		{
			get
			{
				return _softwareDefaults;
			}
		}

		/// <summary>
		/// Gets the run helper.
		/// </summary>
		public IRunHelper RunHelper
		{
			get
			{
				return _runHelper;
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="AboutWindow"/> class.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public AboutWindow()
		{
			// Both services must be set before the license text is built, because SoftwareDefaults
			// supplies the date format used below.
			_softwareDefaults = Locator.Instance.GetInstance<ISoftwareDefaults>();
			_runHelper = Locator.Instance.GetInstance<IRunHelper>();

			InitializeComponent();
			KeyUp += new KeyEventHandler(OnAnyKeyUp);

			var plugins = Locator.Instance.GetInstance<IPluginsManager>();
			var ls = Locator.Instance.GetInstance<ILicensesManager>();
			if(ls.IsLicensed)
			{
				var info = ls.GetLicenseInfo();
				// The arguments are name, email, the license type's display name, and the
				// subscription expiry converted to local time and formatted with DateFormat.
				_licenseLabel.Text = string.Format(
					CommonResources.AboutWindow_Text_LicensedTo,
					info.Name,
					info.Email,
					EnumHelper.GetDisplayName(info.LicenseType),
					info.SubscriptionExpirationDate.ToLocalTime().ToString(SoftwareDefaults.DateFormat));
			}
			else
			{
				_licenseLabel.Text = CommonResources.AboutWindow_Text_Unlicensed;
			}

			// The label shows a difference, not a total: for example AllPluginsCount 10 and
			// PluginsCount 7 display 3.
			var count = plugins.AllPluginsCount - plugins.PluginsCount;
			_pluginsLabel.Content = string.Format(CommonResources.AboutWindow_Text_PluginsInstalled, count);
		}

		[ExcludeFromCodeCoverage]
		void OnAnyKeyUp(object sender, KeyEventArgs e)
		{
			if(e.Key == Key.Escape)
			{
				Close();
			}
		}

		/// <summary>
		/// Handles MouseUp event from Url Label.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		[ExcludeFromCodeCoverage]
		void OnUrlLabelMouseUp(object sender, MouseButtonEventArgs e)
		{
			// Both casts assume the handler is attached to a Label whose Content is a string;
			// anything else throws InvalidCastException.
			var label = (Label)sender;
			var url = (string)label.Content;

			NetHelper.OpenUrl(url, null);
		}

		/// <summary>
		/// Opens a modal window.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public static void Open()
		{
			var win = new AboutWindow();

			// The window is registered before ShowDialog, because ShowDialog blocks until the
			// window closes.
			Locator.Instance.GetInstance<IAppHub>().RegisterWindow(win);
			win.ShowDialog();
		}

		[ExcludeFromCodeCoverage]
		void OnCloseButtonClick(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
