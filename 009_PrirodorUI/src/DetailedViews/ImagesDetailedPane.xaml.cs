/*
 * Shows the details of the selected page image. A source-code snippet appears only for SGML pages
 * where the image's position is known. The image itself comes from a data URL's bytes, from
 * already fetched content bytes, or from its absolute URL. Changing the selection runs
 * SelectedItemChanged, which refreshes both panels. Clicking the image opens its URL, and any
 * bottom content gets its DataContext bound to SelectedItem.
 */
using Prirodor.Libraries.Content;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
    public partial class ImagesDetailedPane
    {
        public ImagesDetailedPane()
        {
            InitializeComponent();
            this.SetRibbonBinding<PageImage>(_ribbon, () => SelectedItem, _grid);
            SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Images;
        }

        public PageImage SelectedItem
        {
            get
            {
                return GetValue(SelectedItemProperty) as PageImage;
            }

            set { SetValue(SelectedItemProperty, value); }
        }

        protected override string GetUrl(object item)
        {
            return ((PageImage) item).GetAbsoluteUrl();
        }

        protected override void SelectedItemChanged()
        {
            // Short-circuit order matters: Page and SourcePosition are read only once SelectedItem
            // is known to be non-null.
            if (SelectedItem == null || !SelectedItem.Page.IsSgml || SelectedItem.SourcePosition == null)
            {
                _htmlPanel.Visibility = Visibility.Hidden;
            }
            else
            {
                _htmlPanel.Visibility = Visibility.Visible;
                _sourceCodeViewer.SourceCode = SelectedItem.Page.GetSourceCode(SelectedItem.SourcePosition);
            }

            if (SelectedItem == null)
            {
                _viewer.Source = null;
                _viewer.SourceBytes = null;
                return;
            }
            if (SelectedItem.Link == null)
            {
                _viewer.SourceBytes = null;
                _viewer.Source = null;
                return;
            }

            // For a data URL the bytes are embedded in the link itself, so Source gets a fixed
            // non-null string instead of a fetchable address.
            if (SelectedItem.Link.IsDataUrl)
            {
                _viewer.SourceBytes = SelectedItem.Link.DataUrl.Data;
                _viewer.Source = "nothing";
                return;
            }
            // LinkCheck may be null, leaving SourceBytes null alongside the absolute URL.
            _viewer.SourceBytes = SelectedItem.Link.LinkCheck?.ContentBytes;
            _viewer.Source = SelectedItem.Link.AbsoluteUrl;
        }

        private void ImageControl_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // An image without a link has nothing to open, so the click is ignored.
            if (SelectedItem?.Link == null)
            {
                return;
            }
            NetHelper.OpenUrl(SelectedItem.Link.AbsoluteUrl);
        }

        protected override void OnBottomContentChanged()
        {
            var bottomContent = BottomContent;
            if (bottomContent == null)
            {
                return;
            }
            // The property name is taken from an expression, so renaming SelectedItem keeps this
            // binding in sync.
            bottomContent.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem));
        }
    }
}
