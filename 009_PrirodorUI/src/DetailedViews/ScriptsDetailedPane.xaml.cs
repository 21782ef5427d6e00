/*
 * Shows the selected script's source code. A selection uses source already held in the link check,
 * or decodes a data URL, or else shows a loading state while the helper runs a loader. The loader
 * reads inline scripts from the page text at their position, and takes referenced ones from the
 * resources cache or downloads and caches them.
 */
using System.Linq.Expressions;
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Net;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
	/// <summary>
	///		Interaction logic for ScriptsDetailedPane.xaml
	/// </summary>
	public partial class ScriptsDetailedPane : BaseDetailedPane
	{
		/// <summary>
		///		Gets or sets the selected item.
		/// </summary>
		public PageScript SelectedItem
		{
			get { return GetValue(SelectedItemProperty) as PageScript; }
			set { SetValue(SelectedItemProperty, value); }
		}

		#region Fields

		private readonly IHtmlDocumentService _htmlDocumentService;
		private readonly IResourcesCache _resourcesCache;

		#endregion

		#region Constructors and Destructors

		public ScriptsDetailedPane()
		{
			_htmlDocumentService = Locator.Instance.GetInstance<IHtmlDocumentService>();
			_resourcesCache = Locator.Instance.GetInstance<IResourcesCache>();

			InitializeComponent();

			this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
			SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Scripts;
		}

		#endregion

		protected override string GetUrl(object item)
		{
			return ((PageScript) item).GetAbsoluteUrl();
		}

		#region Methods

		protected override void SelectedItemChanged()
		{
			// A download still pending for an earlier selection no longer ends the loading state,
			// so it is ended here; the download branch below starts it again.
			_sourceSection.ShowLoading = false;
			_sourceCodeViewer.Visibility = Visibility.Visible;

			if (SelectedItem == null)
				return;

			// The selection is copied into a local so the loader and the staleness check below
			// refer to the item chosen now, even if SelectedItem changes while loading.
			var item = SelectedItem;

			#region Determine, whether we have pre-loaded sour code

			// Null-conditional access lets a script without a link or link check fall through to
			// the later cases.
			if (!string.IsNullOrEmpty(item.Link?.LinkCheck?.SourceCode))
			{
				_sourceCodeViewer.SourceCode = item.Link.LinkCheck.SourceCode;
				return;
			}

			if (item.Link != null && item.Link.IsDataUrl)
			{
				_sourceCodeViewer.SourceCode = item.Link.DataUrl.DataToString();
				return;
			}

			#endregion

			_sourceSection.ShowLoading = true;
			_sourceCodeViewer.Visibility = Visibility.Collapsed;

			Helper.DisplaySourceCode(() =>
			{
				if (string.IsNullOrWhiteSpace(item.Source))
				{
					// Inline script
					return item.Page.GetText(_htmlDocumentService, item.SourcePosition);
				}
				
				// Script referened via source, download it
				string srcCode;
				if (!_resourcesCache.GetSourceCode(item.Link.AbsoluteUrl, out srcCode))
				{
					// Result blocks the loader until the download finishes; the text is then
					// cached under the absolute URL so a later selection of the same script skips
					// the network.
					srcCode = NetProvider.DownloadText(UrlLogSource.Browser,
						new System.Uri(item.Link.AbsoluteUrl)).Result;
					_resourcesCache.AddSourceCode(item.Link.AbsoluteUrl, srcCode);
				}

				return srcCode;
			}
			, _sourceCodeViewer, _sourceSection, DialogHelper, () => item == SelectedItem);
		}

		protected override void OnBottomContentChanged()
		{
			FrameworkElement bottomContent = BottomContent;
			if (bottomContent == null) return;

			bottomContent.SetupBinding(FrameworkElement.DataContextProperty, nameof(SelectedItem), this);
		}

		#endregion
	}
}
