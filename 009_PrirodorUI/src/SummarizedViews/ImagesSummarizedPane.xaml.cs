/*
 * Previews the selected site image: the shared SelectedItem dependency property drives the ribbon
 * binding, the viewer's bytes and URL, and the bottom form's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.WPF;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.LinksChecking;

namespace Prirodor.UI.SummarizedViews
{
	public partial class ImagesSummarizedPane
	{
		/// <summary>
		/// Reads the base SelectedItem dependency property as a SiteImage, so any other value reads
		/// as null.
		/// </summary>
		public new SiteImage SelectedItem
		{
			get { return GetValue(BaseResultPane.SelectedItemProperty) as SiteImage; }
			set { SetValue(BaseResultPane.SelectedItemProperty, value); }
		}

		public ImagesSummarizedPane()
		{
			InitializeComponent();
			SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
		}

		protected override string GetUrl(object item)
		{
			// Items must be SiteLinkItem, or the cast throws.
			return ((SiteLinkItem) item).Url;
		}

		private void ViewerClick(object sender, MouseButtonEventArgs e)
		{
			if (SelectedItem == null) return;
			NetHelper.OpenUrl(SelectedItem.Url);
		}

		protected override void SelectedItemChanged()
		{
			// Clears both source and bytes so no earlier image stays shown.
			if (SelectedItem == null)
			{
				_viewer.Source = null;
				_viewer.SourceBytes = null;
				return;
			}

			// Bytes are null when the item has no LinkCheck.
			_viewer.SourceBytes = SelectedItem.LinkCheck?.ContentBytes;
			_viewer.Source = SelectedItem.Url;
		}

		protected override void OnBottomContentChanged()
		{
			var bottomForm = BottomContent;
			if (bottomForm == null) return;
			// The bottom form's DataContext follows this pane's SelectedItem.
			bottomForm.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
		}
	}
}
