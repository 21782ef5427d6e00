/*
 * Shows sitemap entries in a grid and passes the selected entry on to the rest of the pane. The
 * source viewer gets its raw XML, any bottom content gets it as data context, and the base class
 * takes its Location as the item's URL.
 */
using Prirodor.Base;
using Prirodor.Libraries.Web.Sitemaps;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.DetailedViews
{
	public partial class SitemapDetailedPane : BaseDetailedPane
	{

		#region Properties

		public SitemapItem SelectedItem
		{
			get { return GetValue(SelectedItemProperty) as SitemapItem; }
			set { SetValue(SelectedItemProperty, value); }
		}

		#endregion

		#region Constructors

		public SitemapDetailedPane()
		{
			InitializeComponent();
			SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
		}

		#endregion

		#region Methods

		protected override string GetUrl(object item)
		{
			return ((SitemapItem)item).Location;
		}

		/// <summary>
		/// With no selection, the null-conditional yields null, which clears the viewer.
		/// </summary>
		protected override void SelectedItemChanged()
		{
			// The selection is cleared when the grid gets another page's items.
			_sourceCodeViewer.SourceCode = SelectedItem?.OuterXml;
		}

		protected override void OnBottomContentChanged()
		{
			FrameworkElement content = BottomContent;
			// Without bottom content there is nothing to bind.
			if (content == null) return;
			content.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
		}

		#endregion
	}
}
