/*
 * Fills WPF and ribbon controls for the analysis UI: search-engine menus, whois tabs, a
 * certificate chain tree, and viewers for fetched content, data URLs and source code. Content
 * viewers are chosen by MIME type. Slow loads run on a background task and write their result back
 * to the control through the application dispatcher. The Display overloads wrap a single element
 * in a minimal HTML page via GetBodyForImg and hand it to the Chromium browser. Methods share no
 * state; each works only on the controls and services passed in.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Settings;
using Prirodor.Libraries.Web.Whois;
using Common;
using Common.WPF;
using DevComponents.WpfRibbon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Prirodor.UI
{
	/// <summary>
	/// Provides methods for UI.
	/// </summary>
	public static class Helper
	{
		/// <summary>
		/// Adds a word to ignore list.
		/// </summary>
		/// <param name="engine">The engine.</param>
		/// <param name="dialogHelper">The dialog helper.</param>
		/// <param name="text">The text.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddWordToIgnoreList(IEngine engine, Base.UI.IDialogHelper dialogHelper, string text)
		{
			// Read before the word is added, so the flag reflects only edits made earlier, not
			// this change.
			bool isChanged = engine.Analyzer.Project.IsChanged;
			engine.Analyzer.Project.Settings.SpellcheckOmittedWords.Add(new Libraries.Analysis.StringItem() { Content = text });
			// A project without a path has never been saved, so the word stays only in the
			// in-memory settings.
			if (!string.IsNullOrEmpty(engine.Analyzer.Project.Path))
			{
				// With no earlier unsaved edits the project is saved silently. Otherwise the user
				// is asked first, because saving would also persist those other edits.
				if (!isChanged || dialogHelper.ShowYesNo(Common.Res.CommonResources.DialogText_ProjectSaveAfterWordIgnore, Common.Res.CommonResources.Title_SaveProject))
				{
					engine.SaveProject();
				}
			}
		}

		/// <summary>
		/// Creates a MenuItem for a search link.
		/// </summary>
		/// <param name="link">The link.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MenuItem CreateMenuItem(GeneratedSearchLink link)
		{
			MenuItem item = new MenuItem();
			item.Header = link.SearchEngine.Name;
			item.ToolTip = TextHelper.StringFormat(Common.Res.CommonResources.Help_SearchKeywordAt, link.SearchEngine.Name);
			// The link is kept in Tag, and the click handler reads it back from the sender rather
			// than capturing the parameter.
			item.Tag = link;
			item.Click += (sender, e) =>
			{
				var engine = (GeneratedSearchLink)((MenuItem)sender).Tag;
				NetHelper.OpenUrl(engine.Url, null);
			};
			return item;
		}

		/// <summary>
		/// Initializes the given button with search engines.
		/// </summary>
		/// <param name="searchEnginesManager">The search engines manager.</param>
		/// <param name="button">The button.</param>
		/// <param name="command">The command.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeSearchEngines(ISearchEnginesManager searchEnginesManager, ButtonDropDown button, ICommand command)
		{
			// Cleared first so repeated calls rebuild the list instead of appending duplicates.
			button.Items.Clear();
			if (searchEnginesManager.Items.Count > 0)
			{
				foreach (SearchEngine engine in searchEnginesManager.Items)
				{
					// Every engine shares the one command and is passed as its CommandParameter,
					// so the command decides which engine to use.
					button.Items.Add(new ButtonDropDown()
					{
						Header = WpfHelper.EscapeMenuItem(engine.Name),
						PartVisibility = DevComponents.WpfRibbon.eButtonPartVisibility.Header,
						Style = Base.UI.UIHelper.GetStyle(Base.AppStyle.RibbonSmallButton),
						Command = command,
						CommandParameter = engine,
						ToolTip = TextHelper.StringFormat(Common.Res.CommonResources.Help_SearchKeywordAt, engine.Name),
					});
				}
			}
			else
			{
				// With no engines a single disabled placeholder is added, so the drop-down never
				// opens empty.
				button.Items.Add(new ButtonDropDown()
				{
					Header = Common.Res.CommonResources.Title_NoSearchEnginesDefined,
					IsEnabled = false,
					PartVisibility = DevComponents.WpfRibbon.eButtonPartVisibility.Header,
					Style = Base.UI.UIHelper.GetStyle(Base.AppStyle.RibbonSmallButton),
				});
			}
		}

		/// <summary>
		/// Gets the source position.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <exception cref="System.ArgumentNullException">obj</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SourcePosition GetSourcePosition(API.Analysis.IHasSourcePositions obj)
		{
			if (obj == null)
			{
				throw new System.ArgumentNullException(nameof(obj));
			}

			// Zero positions yields null, one is returned directly, and two or more let the user
			// pick in a dialog.
			if (obj.SourcePositions.Length == 0)
			{
				return null;
			}
			if (obj.SourcePositions.Length == 1)
			{
				return (SourcePosition)obj.SourcePositions[0];
			}
			else
			{
				return (SourcePosition)Dialogs.ChooseSourcePositionDialog.Choose(obj);
			}
		}

		/// <summary>
		/// Creates a control for the content.
		/// </summary>
		/// <param name="netProvider">The net provider.</param>
		/// <param name="resourcesCache">The resources cache.</param>
		/// <param name="section">The section.</param>
		/// <param name="url">The URL.</param>
		/// <param name="item">The link check result.</param>
		/// <exception cref="System.ArgumentNullException">netProvider</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateControlForContent(Base.Net.INetProvider netProvider, Base.AnalysisBase.IResourcesCache resourcesCache, Base.Controls.UISection section, string url, LinkCheck item)
		{
			if (netProvider == null)
			{
				throw new System.ArgumentNullException(nameof(netProvider));
			}

			try
			{
				// Any exception raised synchronously here or below, including from the MIME
				// lookup, is caught by the outer handler and shown as its message.
				var mimeType = AnalysisHelper.GetMimeType(netProvider, resourcesCache, url, item);
				if (mimeType.StartsWith("text/", StringComparison.OrdinalIgnoreCase))
				{
					// Source text already held by the link check is shown at once, with no
					// download.
					if (!string.IsNullOrEmpty(item?.SourceCode))
					{
						section.Content = GetSourceCodeViewer(item.SourceCode, mimeType);
					}
					else
					{
						// The loading indicator stays on until the background task clears it on
						// success or on failure.
						section.ShowLoading = true;
						Task.Factory.StartNew(() =>
						{
							// The outer catch cannot see exceptions thrown inside this task,
							// because it runs later on another thread, so errors are handled here.
							try
							{
								string data = null;
								// The cache is consulted first. Only on a miss is the text
								// downloaded (blocking on Result on this worker thread) and stored
								// for later calls.
								if (!resourcesCache.GetSourceCode(url, out data))
								{
									data = netProvider.DownloadText(Base.Net.UrlLogSource.Analyzer, new Uri(url), null).Result;
									resourcesCache.AddSourceCode(url, data);
								}
								// Control properties may only be changed on the UI thread, so the
								// update is marshalled through the dispatcher.
								WpfHelper.InvokeIfRequired(Application.Current.Dispatcher, () =>
								{
									section.Content = GetSourceCodeViewer(data, mimeType);
									section.ShowLoading = false;
								});
							}
							catch
							{
								WpfHelper.InvokeIfRequired(Application.Current.Dispatcher, () =>
								{
									section.ShowLoading = false;
									section.Content = new Base.Controls.ErrorControl() { Text = Common.Res.CommonResources.Helper_Text_ContentCouldNotBeLoaded };
								});
							}
						});
					}
				}
				else if (mimeType.StartsWith("image/", StringComparison.OrdinalIgnoreCase))
				{
					// Bytes already held by the link check are shown directly. Otherwise the
					// viewer gets only the URL.
					if (item?.ContentBytes != null && item.ContentBytes.Length > 0)
					{
						section.Content = new Base.Controls.GraphicsViewer() { SourceBytes = item.ContentBytes, Source = url };
					}
					else
					{
						section.Content = new Base.Controls.GraphicsViewer() { Source = url };
					}
				}
				else
				{
					// Types other than text and image cannot be previewed, so an error control is
					// shown.
					section.Content = new Base.Controls.ErrorControl() { Text = Common.Res.CommonResources.Helper_Text_ContentCouldNotBeLoaded };
				}
			}
			catch (Exception ex)
			{
				section.Content = new Base.Controls.ErrorControl() { Text = ex.Message };
			}
		}

		/// <summary>
		/// Creates a control for the content.
		/// </summary>
		/// <param name="section">The section.</param>
		/// <param name="dataUrl">The data URL.</param>
		/// <exception cref="System.ArgumentNullException">dataUrl</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateControlForDataUrl(Base.Controls.UISection section, Libraries.Html.DataUrl dataUrl)
		{
			if (dataUrl == null)
			{
				throw new System.ArgumentNullException(nameof(dataUrl));
			}

			try
			{
				var mimeType = dataUrl.MediaType;
				if (mimeType.StartsWith("image/", StringComparison.OrdinalIgnoreCase))
				{
					// The image comes from the decoded bytes; the Source string is only a fixed
					// label.
					section.Content = new Base.Controls.GraphicsViewer() { SourceBytes = dataUrl.Data, Source = "data://..." };
				}
				else if (mimeType.StartsWith("text/css", StringComparison.OrdinalIgnoreCase) || mimeType.StartsWith("text/html", StringComparison.OrdinalIgnoreCase))
				{
					var b = new UI.Browsers.ChromiumBrowser() { IsReadOnly = true, ShowTopBar = false };
					section.Content = b;
					// CSS is loaded through a generated link element. HTML uses the Iframe path,
					// which navigates straight to the data URL.
					var tag = mimeType.StartsWith("text/css", StringComparison.OrdinalIgnoreCase) ? API.Html.EmbeddedContentTag.CSS : API.Html.EmbeddedContentTag.Iframe;
					// Queued at ContextIdle priority, so it runs after pending higher-priority
					// dispatcher work such as layout of the newly assigned browser. Invoke blocks
					// until the call has run.
					b.Dispatcher.Invoke(DispatcherPriority.ContextIdle, new Action(() => { Display(b, tag, dataUrl.Definition, "about:data:" + mimeType); }));
				}
				else
				{
					// Any other media type is shown as text, with the language chosen from the
					// MIME type.
					section.Content = GetSourceCodeViewer(dataUrl.DataToString(), mimeType);
				}
			}
			catch (Exception ex)
			{
				section.Content = new Base.Controls.ErrorControl() { Text = ex.Message };
			}
		}

		/// <summary>
		/// Displays the source code.
		/// </summary>
		/// <param name="getContent">The method to return the content.</param>
		/// <param name="viewer">The viewer.</param>
		/// <param name="section">The section.</param>
		/// <param name="dialogHelper">The dialog helper.</param>
		/// <param name="isCurrent">Tells, on the UI thread, whether the content is still wanted; when it returns false the viewer is left alone.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DisplaySourceCode(Func<string> getContent, Base.Controls.SourceCodeViewer viewer, Base.Controls.UISection section, Base.UI.IDialogHelper dialogHelper, Func<bool> isCurrent = null)
		{
			Task.Factory.StartNew(() =>
			{
				// Stays empty if getContent throws, so the viewer is still shown, just blank.
				string content = string.Empty;
				try
				{
					content = getContent();
				}
				catch (Exception ex)
				{
					dialogHelper.ShowError(ex.Message);
				}
				finally
				{
					// Runs on success and on failure alike, so the loading indicator is always
					// cleared.
					WpfHelper.InvokeIfRequired(Application.Current.Dispatcher, () =>
					{
						// Lets a caller drop a stale result, for example when a newer load has
						// started since. With no callback the result is always applied.
						if (isCurrent != null && !isCurrent())
							return;

						section.ShowLoading = false;
						viewer.Visibility = Visibility.Visible;
						viewer.SourceCode = content;
					});
				}
			});
		}

		/// <summary>
		/// Displays the specified content.
		/// </summary>
		/// <param name="browser">The browser.</param>
		/// <param name="tag">The tag.</param>
		/// <param name="url">The URL.</param>
		/// <param name="referenceUrl">The reference URL.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Display(this UI.Browsers.ChromiumBrowser browser, API.Html.EmbeddedContentTag tag, string url, string referenceUrl)
		{
			// Iframe navigates directly to the URL. The other handled tags wrap one element around
			// the HTML-encoded URL in a minimal page. Any other tag value does nothing.
			if (tag == API.Html.EmbeddedContentTag.Iframe)
			{
				browser.Url = (url);
				browser.Go();
			}
			else if (tag == API.Html.EmbeddedContentTag.IMG)
			{
				string bodyHtml = GetBodyForImg(string.Format("<img src=\"{0}\" />", System.Net.WebUtility.HtmlEncode(url)));
				// The element's URL is also passed to LoadHtml alongside the reference URL.
				browser.LoadHtml(bodyHtml, referenceUrl, url);
			}
			else if (tag == API.Html.EmbeddedContentTag.Object)
			{
				string bodyHtml = GetBodyForImg(string.Format("<object data=\"{0}\"></object>", System.Net.WebUtility.HtmlEncode(url)));
				browser.LoadHtml(bodyHtml, referenceUrl, url);
			}
			else if (tag == API.Html.EmbeddedContentTag.CSS)
			{
				string bodyHtml = GetBodyForImg(string.Format("<link href=\"{0}\" type=\"text/css\" rel=\"stylesheet\" />", System.Net.WebUtility.HtmlEncode(url)));
				browser.LoadHtml(bodyHtml, referenceUrl, url);
			}
			else if (tag == API.Html.EmbeddedContentTag.HTML)
			{
				string bodyHtml = GetBodyForImg(string.Format("<script src=\"{0}\"></script>", System.Net.WebUtility.HtmlEncode(url)));
				browser.LoadHtml(bodyHtml, referenceUrl, url);
			}
		}

		/// <summary>
		/// Displays the specified content.
		/// </summary>
		/// <param name="browser">The browser.</param>
		/// <param name="bodyHtml">The body HTML.</param>
		/// <param name="referenceUrl">The reference URL.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Display(this UI.Browsers.ChromiumBrowser browser, string bodyHtml, string referenceUrl)
		{
			// Wraps caller-supplied body markup as-is, with no extra URL.
			string html = GetBodyForImg(bodyHtml);
			browser.LoadHtml(html, referenceUrl, null);
		}

		/// <summary>
		/// Creates the whois tabs.
		/// </summary>
		/// <param name="tabControl">The tab control.</param>
		/// <param name="record">The record.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateWhoisTabs(System.Windows.Controls.TabControl tabControl, WhoisRecord record)
		{
			// Cleared before the null check, so a null record leaves an empty tab control.
			tabControl.Items.Clear();

			if (record == null)
			{
				return;
			}

			int i = 1;
			foreach (var r in record.Requests)
			{
				// Headers are numbered from 1 in request order.
				var tab = new Controls.WhoisTabControl() { Header = string.Format("{0} ({1})", r.Url, i), DataContext = r };
				tabControl.Items.Add(tab);
				i++;
			}

			// After the loop, i equals the request count plus one. With 3 requests i is 4, so
			// index 2 selects the last tab.
			if (i > 1)
			{
				tabControl.SelectedIndex = i - 2;
			}
		}

		/// <summary>
		/// Creates the certificate chain.
		/// </summary>
		/// <param name="cert">The cert.</param>
		/// <param name="selectedItem">The selected item.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable CreateCertChain(Certificate cert, out CertificateChainElement selectedItem)
		{
			// The collected chain is reversed before linking. If the helper yields [A, B, C], the
			// loop sees C, B, A.
			var list = ReflectionHelper.GetAllRecursive(cert, i => i.Parent).AsEnumerable().Reverse();
			CertificateChainElement el1 = null;
			CertificateChainElement el2 = null;
			foreach (var c in list)
			{
				var el = new CertificateChainElement();
				el.Certificate = c;
				// el2 keeps the first element seen, which becomes the single tree root.
				if (el2 == null)
				{
					el2 = el;
				}
				// Each element becomes the Child of the one before it, so the example gives C then
				// B then A.
				if (el1 != null)
				{
					el1.Child = el;
				}
				el1 = el;
			}

			IEnumerable rootItems = null;
			selectedItem = null;
			// An empty chain returns null for both the roots and the selection. Otherwise the root
			// is the first element and the last element (A in the example) is selected.
			if (el1 != null)
			{
				rootItems = new CertificateChainElement[] { el2 };
				selectedItem = el1;
			}

			return rootItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Base.Controls.SourceCodeViewer GetSourceCodeViewer(string source, string mimeType)
		{
			// The highlighting language is derived from the MIME type.
			return new Base.Controls.SourceCodeViewer() { CodeLanguage = AnalysisHelper.GetSourceCodeLanguage(mimeType), SourceCode = source };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetBodyForImg(string text)
		{
			// Used for every generated page, not only images: the fragment is placed in the body
			// of a bare document.
			return string.Format("<html><head><title /></head><body>{0}</body></html>", text);
		}
	}
}
