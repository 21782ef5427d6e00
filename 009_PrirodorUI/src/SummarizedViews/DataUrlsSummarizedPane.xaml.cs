/*
 * Shows the data URLs found in a summarized result. The ribbon and the grid share the pane's
 * selection, and a change of selection builds a control for that item's DataUrl in the content
 * section. Double-clicking a row opens the resource-links detail view for the row's page. The
 * ribbon's custom download saves the item's bytes through a task-worker chain, with a file filter
 * taken from the media type.
 */
using System;
using System.Windows.Input;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Html;
using Prirodor.UI.Panes;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for DataUrlsSummarizedPane.xaml
    /// </summary>
    public partial class DataUrlsSummarizedPane
    {
        /// <summary>
        /// Resolved once in the constructor and used only by the download handler.
        /// </summary>
        private readonly ITaskWorkerFactory _factory;
        /// <summary>
        /// The getter casts with "as", so any value that is not a SiteDataUrl reads as null.
        /// </summary>
        public SiteDataUrl SelectedItem { get { return GetValue(BaseResultPane.SelectedItemProperty) as SiteDataUrl; } set { SetValue(SelectedItemProperty, value); } }

        public DataUrlsSummarizedPane()
        {
            _factory=Locator.Instance.GetInstance<ITaskWorkerFactory>();
            
            InitializeComponent();

            // Must follow InitializeComponent, because _ribbon and _grid are only set once the
            // XAML is loaded.
            SetRibbonBinding<SiteDataUrl>(_ribbon, ()=>SelectedItem, _grid);
        }

        protected override void DataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Dynamic, so item.Page.Id is resolved at run time and throws if the row's object has
            // no such members.
            dynamic item=UIHelper.GetGridItemDataContext(e);

            if (item!=null)
            {
                // The page id comes from the clicked row, but the item passed on is the current
                // SelectedItem.
                AppHub.NavigateResult(item.Page.Id, Prirodor.Base.AnalysisBase.DetailedView.ResourceLinks, SelectedItem);
            }
        }

        protected override void SelectedItemChanged()
        {
            // A cleared selection leaves the content section as it was.
            if (SelectedItem!=null)
            {
                Helper.CreateControlForDataUrl(_contentSection, SelectedItem.DataUrl);
            }
        }

        private void _ribbon_OnCustomDownload(object sender, EventArgs e)
        {
            // Stays "all files" unless the media type maps to a non-empty extension.
            var filter=DialogFilters.All;

            if (!string.IsNullOrWhiteSpace(SelectedItem.DataUrl.MediaType))
            {
                var ext=FileSystemHelper.ConvertMimeTypeToExtension(SelectedItem.DataUrl.MediaType);

                if (!string.IsNullOrEmpty(ext))
                {
                    filter=FileSystemHelper.DialogFilter(CommonResources.Title_File, ext);
                }
            }

            // The bytes are read here, before the worker chain is built, and handed to DoSaveWork.
            var bytesData=SelectedItem.DataUrl.Data;

            // The chain gates the premium feature, blocks this pane, asks for a target file under
            // the Export location, writes the bytes, shows the exported dialog, and only starts
            // when Run is called.
            _factory.Create(CommonResources.SummarizedView_DataUrls)
                .SetPremiumFeature()
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Export, CommonResources.FileDialog_ExportAs, filter)
                .DoSaveWork(bytesData)
                .ShowExportedDialog()
                .Run();
        }

        protected override void OnBottomContentChanged()
        {
            var content=BottomContent;
            if (content == null)
                return;

            // Binds the bottom content's DataContext to this pane's SelectedItem, so it follows
            // every later selection.
            WpfHelper.SetupBinding(content, DataContextProperty, Common.ReflectionHelper.GetPropertyName<SiteDataUrl>(()=>SelectedItem), this);
        }
    }
}
