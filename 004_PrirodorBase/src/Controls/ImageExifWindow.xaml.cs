/*
 * A window that lists one file's image metadata and passes global tool tips to its status bar.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Dialogs;
using Common.WPF;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;

namespace Prirodor.Base.Controls
{
	public partial class ImageExifWindow : WindowBase, IToolTipsHandler
	{
		public ImageExifWindow()
		{
			InitializeComponent();
		}

		#region Open

		/// <summary>
		/// Registers the window with the app hub, titles it with the source, loads the properties
		/// and shows it without blocking the caller.
		/// </summary>
		public static void Open(string source, ShellProperties properties)
		{
			var window = new ImageExifWindow();
			Common.Locator.Instance.GetInstance<App.IAppHub>().RegisterWindow(window); // Register in hub
			window.Title = source;
			window._control.Load(properties);
			window.Show();
		}

		#endregion

		#region GlobalToolTips

		public void OnToolTip(GlobalToolTipEventArgs e)
		{
			_statusBar.Handle(e);
		}

		#endregion

	}
}
