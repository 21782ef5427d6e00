/*
 * Hosts a CefSharp Chromium browser inside a templated WPF control with an address bar, a
 * Go/Stop/Reload command and a developer-tools command. Pages can be opened by URL or loaded from
 * an HTML string. Highlight marks one span of a page's source and loads the edited HTML in the
 * browser. HTML sent before the template is applied is held in three fields and replayed on the
 * first Loaded event. IsLoadedLocally records whether the current content came from a string, and
 * Go uses it to decide how to navigate back to the typed URL.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.API.Analysis;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Common;
using Common.Res;
using Common.WPF;
using CefSharp;
using CefSharp.Wpf;

namespace Prirodor.UI.Browsers
{
	/// <summary>
	/// The template must supply a ChromiumWebBrowser named PART_Browser; OnApplyTemplate casts it
	/// directly and sets handlers on it at once.
	/// </summary>
	[TemplatePart(Name="PART_Browser", Type=typeof(ChromiumWebBrowser))]
	public class ChromiumBrowser : Control
	{
		public static readonly DependencyProperty UrlProperty = DependencyProperty.Register(nameof(Url), typeof(string), typeof(ChromiumBrowser));

		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(ChromiumBrowser));

		public static readonly DependencyProperty GoTitleProperty = DependencyProperty.Register(nameof(GoTitle), typeof(string), typeof(ChromiumBrowser), new PropertyMetadata(CommonResources.Title_Go));

		public static readonly DependencyProperty BrowserProperty = DependencyProperty.Register(nameof(Browser), typeof(ChromiumWebBrowser), typeof(ChromiumBrowser));

		public static readonly DependencyProperty IsLoadedLocallyProperty = DependencyProperty.Register(nameof(IsLoadedLocally), typeof(bool), typeof(ChromiumBrowser));

		public static readonly DependencyProperty ShowTopBarProperty = DependencyProperty.Register(nameof(ShowTopBar), typeof(bool), typeof(ChromiumBrowser), new PropertyMetadata(true));

		private ChromiumWebBrowser _browser;
		private RelayCommand _goCommand;
		private RelayCommand _devToolsCommand;
		/// <summary>
		/// Builds the class name Highlight adds to the marked tag by joining ExposedKey and
		/// PrirodorOverriden with an underscore.
		/// </summary>
		private static readonly string PositionValueAttribute = String.Format("{0}_{1}", Constants.ExposedKey, Constants.PrirodorOverriden);
		/// <summary>
		/// Composite format template for one CSS rule; the doubled braces survive the first Format
		/// as literal braces, leaving {0}, {1} and {2} to be filled later.
		/// </summary>
		private static readonly string PrirodorOverridesStyle = "." + String.Format("{0}_{1}", Constants.Key, Constants.PrirodorOverriden) + "_{0}{{{1}: \"{2}\";}}";
		/// <summary>
		/// Fills the template with Value as the class suffix and a BackgroundColor declaration,
		/// giving the style text that InsertPositionStyle places before a span.
		/// </summary>
		private static readonly string PositionoValueStyle = String.Format(PrirodorOverridesStyle, Constants.Value, Constants.BackgroundColor, "#abf8c7");
		private readonly IHtmlDocumentService _html = Locator.Instance.GetInstance<IHtmlDocumentService>();
		/// <summary>
		/// Pending LoadHtml arguments, set only when LoadHtml runs before the template is applied,
		/// and cleared by OnLoaded after replay.
		/// </summary>
		private string _htmlToLoadAfterLoad;
		private string _urlToLoadAfterLoad;
		private string _showUrlToLoadAfterLoad;

		public string Url
		{
			get { return GetValue(UrlProperty) as string; }
			set { SetValue(UrlProperty, value); }
		}

		public bool IsReadOnly
		{
			get { return (bool) GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		public string GoTitle
		{
			get { return GetValue(GoTitleProperty) as string; }
		}

		public ChromiumWebBrowser Browser
		{
			get { return GetValue(BrowserProperty) as ChromiumWebBrowser; }
		}

		public bool IsLoadedLocally
		{
			get { return (bool) GetValue(IsLoadedLocallyProperty); }
			private set { SetValue(IsLoadedLocallyProperty, value); }
		}

		public bool ShowTopBar
		{
			get { return (bool) GetValue(ShowTopBarProperty); }
			set { SetValue(ShowTopBarProperty, value); }
		}

		public RelayCommand GoCommand
		{
			get { return _goCommand ?? (_goCommand = new RelayCommand(Go, CanGo)); }
		}

		public RelayCommand DevToolsCommand
		{
			get { return _devToolsCommand ?? (_devToolsCommand = new RelayCommand(ShowDevTools, CanShowDevTools)); }
		}

		#region Constructors

		static ChromiumBrowser()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ChromiumBrowser), new FrameworkPropertyMetadata(typeof(ChromiumBrowser)));
		}

		public ChromiumBrowser()
		{
			Loaded += OnLoaded;
		}

		#endregion

		#region Public methods

		public void Go()
		{
			GoCommand.ExecuteIfCan(null);
		}

		/// <summary>
		/// showUrl is the text shown in the address bar, and url is the address the HTML is loaded
		/// under; showUrl falls back to url when null.
		/// </summary>
		public void LoadHtml(string html, string url, string showUrl = null)
		{
			if(_browser == null)
			{
				_htmlToLoadAfterLoad = html;
				_urlToLoadAfterLoad = url;
				_showUrlToLoadAfterLoad = showUrl;
				return;
			}

			showUrl = showUrl ?? url;

			Url = showUrl;
			CefBrowser.UnloadHtml(_browser, url);
			_browser.LoadHtml(html, url);
			IsLoadedLocally = true;
		}

		/// <summary>
		/// Configures the template browser before publishing it through BrowserProperty, so the
		/// Browser property stays null until these handlers and settings are set.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_browser = (ChromiumWebBrowser) GetTemplateChild("PART_Browser");

			_browser.MenuHandler = new BrowserContextMenuHandler();
			_browser.DownloadHandler = new DownloadHandler();
			_browser.RequestHandler = new RequestHandler();

			_browser.BrowserSettings.WebSecurity = CefState.Enabled;
			_browser.BrowserSettings.FileAccessFromFileUrls = CefState.Disabled;
			_browser.BrowserSettings.UniversalAccessFromFileUrls = CefState.Disabled;

			_browser.LoadingStateChanged += OnLoadingStateChanged;
			_browser.LoadError += (sender, args) =>
			{
				// Aborted loads, such as a navigation interrupted by Stop or a new request, are
				// ignored rather than replaced by an error page.
				if(args.ErrorCode == CefErrorCode.Aborted)
				{
					return;
				}

				// Renders the error page into the failing frame under the failed URL, so the
				// address bar still shows the page that failed.
				string html = String.Format(Constants.ErrorHtml, String.Format(CommonResources.ChromiumBrowser_Text_LoadError, args.FailedUrl, args.ErrorText, args.ErrorCode));
				args.Frame.LoadStringForUrl(html, args.FailedUrl);
			};

			SetValue(BrowserProperty, _browser);
		}

		/// <summary>
		/// If the span starts with '&lt;', the tag is rewritten in place; otherwise, or if parsing
		/// throws, marker styles wrap the span instead.
		/// </summary>
		public void Highlight(ISitePage page, StreamPosition position)
		{
			string code = page.SourceCode;
			string color = "red";

			if(code[position.Position] == '<')
			{
				try
				{
					IHtmlNode tag = _html.Create(position.GetSubstring(code), ((SitePage) page).Encoding).DocumentNode.ChildNodes.First(i => i.NodeType == HtmlNodeType.Element);
					IEditableHtmlNode editableTag = _html.ToEditableNode(tag);

					string classValue = editableTag.GetAttributeValue(Constants.Class, String.Empty);

					// Adds ExposedKey only to a non-empty class that does not already end with it;
					// for example "box" becomes "box ExposedKey", then the position class is
					// appended.
					if(!String.IsNullOrEmpty(classValue) && !classValue.Trim().EndsWith(" " + Constants.ExposedKey))
					{
						classValue += (" " + Constants.ExposedKey);
					}

					editableTag.SetAttributeValue(Constants.Class, classValue + " " + PositionValueAttribute);

					// A tag with neither width nor height gets both set to 100%, so an element
					// that has no size of its own can still show the marking.
					if(editableTag.GetAttributeValue(Constants.Width, null as string) == null && editableTag.GetAttributeValue(Constants.Height, null as string) == null)
					{
						editableTag.SetAttributeValue(Constants.Width, "100%");
						editableTag.SetAttributeValue(Constants.Height, "100%");
					}

					// An existing alt value replaces the default color and becomes part of the
					// load URL; a missing one is set to "red".
					string c = editableTag.GetAttributeValue("alt", null as string);

					if(c == null)
					{
						editableTag.SetAttributeValue("alt", color);
					}
					else
					{
						color = c;
					}

					string fullHtml = editableTag.WriteTo();
					code = TextHelper.Replace(code, position.Position, position.Length, fullHtml);
				}
				catch
				{
					AppHelper.BreakAttachedDebugger();

					code = InsertPositionStyle(page, position);
				}
			}
			else
			{
				code = InsertPositionStyle(page, position);
			}

			LoadHtml(code, page.ResponseUrl + "_" + color, page.ResponseUrl);
		}

		public void Dispose()
		{
			if(_browser != null)
			{
				_browser.Dispose();
			}
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Runs once only, because it unsubscribes itself before replaying any HTML saved by
		/// LoadHtml.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs args)
		{
			Loaded -= OnLoaded;

			if(_htmlToLoadAfterLoad != null)
			{
				LoadHtml(_htmlToLoadAfterLoad, _urlToLoadAfterLoad, _showUrlToLoadAfterLoad);
				_htmlToLoadAfterLoad = null;
				_urlToLoadAfterLoad = null;
				_showUrlToLoadAfterLoad = null;
			}
		}

		#endregion

		#region Private methods

		private void OnLoadingStateChanged(object sender, LoadingStateChangedEventArgs args)
		{
			// CefSharp raises LoadingStateChanged off the UI thread, so the address update goes
			// through the dispatcher at Background priority.
			WpfHelper.InvokeIfRequired(this, UpdateAddress, System.Windows.Threading.DispatcherPriority.Background);
		}

		/// <summary>
		/// Sets the button caption: Stop while loading, Reload when the typed URL equals the
		/// current address, otherwise Go.
		/// </summary>
		private void RefreshState()
		{
			if(_browser == null)
			{
				return;
			}

			string newTitle;
			if(_browser.IsLoading)
			{
				newTitle = CommonResources.Title_Stop;
			}
			else if(Url == _browser.Address)
			{
				newTitle = CommonResources.Title_Reload;
			}
			else
			{
				newTitle = CommonResources.Title_Go;
			}

			SetCurrentValue(GoTitleProperty, newTitle);
		}

		private void UpdateAddress()
		{
			RefreshState();

			string address = _browser.Address;

			if(address != null)
			{
				// When the address ends with ControlParameters, it drops the last
				// PrirodorOverriden.Length + 1 characters before showing it.
				if(address.EndsWith(Constants.ControlParameters))
				{
					address = address.Substring(0, address.Length - (Constants.PrirodorOverriden.Length + 1));
				}

				Url = address;
			}
		}

		private bool CanGo(object _)
		{
			return _browser != null && !String.IsNullOrWhiteSpace(Url);
		}

		/// <summary>
		/// While a page loads, this only stops it and leaves IsLoadedLocally unchanged; every other
		/// path navigates and then clears the flag.
		/// </summary>
		private void Go(object _)
		{
			Keyboard.ClearFocus();

			if(_browser.IsLoading)
			{
				_browser.Stop();
				return;
			}
			else
			{
				if(IsLoadedLocally)
				{
					CefBrowser.UnloadHtml(_browser, Url);
					_browser.Address = Url;
				}
				else
				{
					if(_browser.Address == Url)
					{
						// The same address is reloaded with ignoreCache set, so the page is
						// fetched again instead of served from cache.
						_browser.Reload(true);
					}
					else
					{
						_browser.Address = Url;
					}
				}
				
			}

			IsLoadedLocally = false;
		}

		private bool CanShowDevTools(object _)
		{
			return _browser != null && _browser.IsLoaded;
		}

		private void ShowDevTools(object _)
		{
			_browser.ShowDevTools();
		}

		/// <summary>
		/// The end marker's index is moved by the length of the first insertion, because that text
		/// shifts everything after Position; for example, EndPosition 20 becomes 20 plus the style
		/// length.
		/// </summary>
		private static string InsertPositionStyle(ISitePage page, StreamPosition position)
		{
			return page.SourceCode
				.Insert(position.Position, PositionoValueStyle)
				.Insert(position.EndPosition + PositionoValueStyle.Length, Constants.EndPositionoValueStyle);
		}

		#endregion
	}

	/// <summary>
	/// Accepts every download and continues it under the suggested file name with the save dialog
	/// shown.
	/// </summary>
	public class DownloadHandler : IDownloadHandler
	{
		public void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
		{
			// The callback is used only if not yet disposed, and the using block disposes it after
			// Continue.
			if(!callback.IsDisposed)
			{
				using(callback)
				{
					callback.Continue(downloadItem.SuggestedFileName, true);
				}
			}
		}

		public void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
		{
		}
	}
}
