using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.WPF;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using DevComponents.WPF.Controls;

using res = Common.Res.CommonResources;

namespace Prirodor.UI.Dialogs
{
	/// <summary>
	/// Add URL
	/// </summary>
	public partial class AddUrlDialog : WindowBase
	{
		/// <summary>
		/// URL to add
		/// </summary>
		public string Url
		{
			get { return GetValue(UrlProperty) as string; }
			set { SetValue(UrlProperty, value); }
		}
		/// <summary>
		/// URL to add
		/// </summary>
		public static readonly DependencyProperty UrlProperty;

		/// <summary>
		/// Result value
		/// </summary>
		public static readonly RoutedUICommand Ok;

		string[] loadedUrls;

		private readonly IDialogHelper dialog;

		/// <summary>
		/// Constructor
		/// </summary>
		public AddUrlDialog()
		{
			dialog = Locator.Instance.GetInstance<IDialogHelper>();
			InitializeComponent();
			Loaded += _loaded;
		}

		/// <summary>
		/// Ask for a URL
		/// </summary>
		public static string GetUrl(Window owner, string[] loadedUrls)
		{
			var wnd = new AddUrlDialog();
			wnd.loadedUrls = loadedUrls;
			wnd.Owner = owner;
			wnd.ShowDialog();
			if (wnd.DialogResult == true)
				return wnd.Url.Trim();
			return null;
		}


		/// <summary>
		/// Set focus
		/// </summary>
		void _loaded(object sender, RoutedEventArgs e)
		{
			Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(delegate()
			{
				AppHub.OnClipboardChange();
			}));
			_urlTextBox.Focus();
		}

		#region Handlers

		/// <summary>
		/// Cancel
		/// </summary>
		void _cancel(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		/// <summary>
		/// To OK command
		/// </summary>
		void _ok_can(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = !string.IsNullOrWhiteSpace(Url) && TextHelper.IsUrl(Url.Trim());
		}


		/// <summary>
		/// To OK command
		/// </summary>
		void _ok_exec(object sender, ExecutedRoutedEventArgs e)
		{
			if (loadedUrls.Contains(Url.Trim()))
			{
				dialog.ShowStop(res.DialogText_UrlAlreadyExists, res.Title_AddUrl, null, null);
				return;
			}
			DialogResult = true;
			Close();
		}

		
		#endregion




		/// <summary>
		/// Constructor
		/// </summary>
		static AddUrlDialog()
		{
			UrlProperty = DependencyProperty.Register("Url", typeof(string), typeof(AddUrlDialog));
			Ok = new RoutedUICommand("OK", "OK", typeof(AddUrlDialog));
		}
	}
}
