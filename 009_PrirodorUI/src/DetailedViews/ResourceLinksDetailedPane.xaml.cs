/*
 * Detail pane for page resource links. The ribbon and grid are bound to SelectedItem, and each new
 * selection fills the content section. A data URL is shown directly; any other link goes through
 * the helper with its absolute URL, the resources cache and the network provider.
 */
using System.Linq.Expressions;
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Html;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
	/// <summary>
	///		Interaction logic for ResourceLinksDetailedPane.xaml
	/// </summary>
	public partial class ResourceLinksDetailedPane : BaseDetailedPane
	{
		/// <summary>
		///		Gets or sets the selected item.
		/// </summary>
		public PageResourceLink SelectedItem
		{
			get { return GetValue(SelectedItemProperty) as PageResourceLink; }
			set { SetValue(SelectedItemProperty, value); }
		}

		#region Fields

		private readonly IResourcesCache _resourcesCache;

		#endregion

		#region Constructors and Destructors

		public ResourceLinksDetailedPane()
		{
			_resourcesCache = Locator.Instance.GetInstance<IResourcesCache>();

			InitializeComponent();

			this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
			SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.ResourceLinks;
		}

		#endregion

		protected override string GetUrl(object item)
		{
			// Any item that is not a PageResourceLink makes this cast throw InvalidCastException.
			return ((PageResourceLink) item).GetAbsoluteUrl();
		}

		#region Methods

		protected override void SelectedItemChanged()
		{
			// A cleared selection leaves the previous content section as it was.
			if (SelectedItem == null) return;

			if (SelectedItem.Link.IsDataUrl)
				Helper.CreateControlForDataUrl(_contentSection, SelectedItem.Link.DataUrl);
			else
			{
				Helper.CreateControlForContent(NetProvider, _resourcesCache, _contentSection, SelectedItem.Link.AbsoluteUrl, SelectedItem.Link.LinkCheck);
			}
		}

		protected override void OnBottomContentChanged()
		{
			FrameworkElement bottomContent = BottomContent;
			if (bottomContent == null) return;

			// Binds the bottom content's DataContext to SelectedItem so it follows the selection;
			// with no bottom content nothing is bound.
			bottomContent.SetupBinding(FrameworkElement.DataContextProperty, nameof(SelectedItem), this);
		}

		#endregion
	}
}
