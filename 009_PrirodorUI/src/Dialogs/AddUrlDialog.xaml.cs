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
	public class AddUrlDialog : WindowBase, System.Windows.Markup.IComponentConnector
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


		#region ConnectMethod

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent()
		{
			if (_contentLoaded)
				return;

			_contentLoaded = true;

			System.Uri resourceLocater = new System.Uri("/Prirodor.UI;component/dialogs/addurldialog.xaml", System.UriKind.Relative);

			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		/// <summary>
		/// Connect
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					this._window = ((Prirodor.UI.Dialogs.AddUrlDialog)(target));
					return;
				case 2:
					((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this._ok_exec);
					((System.Windows.Input.CommandBinding)(target)).CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this._ok_can);
					return;
				case 3:
					this._urlTextBox = ((DevComponents.WPF.Controls.AdvTextBox)(target));
					return;
				case 4:
					((Common.WPF.SplitButton)(target)).Click += new System.Windows.RoutedEventHandler(this._cancel);
					return;
			}
			this._contentLoaded = true;
		}

		bool _contentLoaded;

		/// <summary>
		/// Window
		/// </summary>
		internal AddUrlDialog _window;

		/// <summary>
		/// URL input
		/// </summary>
		internal DevComponents.WPF.Controls.AdvTextBox _urlTextBox;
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
