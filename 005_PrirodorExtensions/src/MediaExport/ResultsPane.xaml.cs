/*
 * Shows media export results in a grid and previews the selected item in a content area, using an
 * image viewer or a media player that is built on first selection and then cached per result.
 * OnReceiveArguments fills the grid and must run before the zip commands, which read the shared
 * result array. Ribbon commands either save the previewed item's bytes to one file or pack all or
 * only checked items into a zip. Each save runs through a task worker that blocks the pane, shows
 * a save dialog and then selects the written file in the file explorer. Closing the pane releases
 * the resources of every cached player.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Extensions;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.Extensions.MediaExport
{
    public partial class ResultsPane
    {
		public ResultsPane()
		{
			BottomContentVerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
			BottomContentPadding = new Thickness(0);
			InitializeComponent();
			UIHelper.SetCommandTarget(_ribbonPanel, this);
			Padding = new Thickness(0);
        }
		
		protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
		{
			base.Panel_Closing(sender, e);
			// Only media players need releasing; cached image viewers fail the cast and are
			// skipped.
			foreach (var kvp in _uiControls)
			{
				(kvp.Value as MediaPlayerControl)?.CleanResources();
			}
        }
		
		protected override void OnReceiveArguments(params object[] args)
		{
			   // args[0] must be an array of IAnalyzerExtensionResult, and Cast throws if any
			   // element is not a MediaExportResult.
			   var result = (IAnalyzerExtensionResult[])args[0];
              
			   _data = result.Cast<MediaExportResult>().ToArray();
			     _dataGrid.ItemsSource = _data;
			     UIHelper.SetSelectedToFirst(_dataGrid);
			     // The node's count shows how many results were received.
			     Node.SetCount(_data.Length);
		}
		
        public static readonly RoutedUICommand ExportCurrent = new RoutedUICommand("ExportCurrent", "ExportCurrent", typeof(ResultsPane));

        public static readonly RoutedUICommand ExportZipAll = new RoutedUICommand("ExportZipAll", "ExportZipAll", typeof(ResultsPane));

        public static readonly RoutedUICommand ExportZipSelected = new RoutedUICommand("ExportZipSelected", "ExportZipSelected", typeof(ResultsPane));

		private void ExportCurrent_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Enabled only once a grid selection has put a preview control in the content area.
			e.CanExecute = _currentContentUi != null;
        }
        
        private void ExportCurrent_Executed(object sender, ExecutedRoutedEventArgs e)
        {
	        var data = _currentContentEntity.Data;
	        _workerFactory.Create(Common.Res.CommonResources.MediaExportExtension_Name, TaskWorkerAction.None).BlockUI(this)
	                      .SaveFileDialog(LocationGroup.Export, CommonResources.FileDialog_SaveFileAs,
	                                      FileSystemHelper.DialogFilter(CommonResources.Title_File, _currentContentEntity.Extension),
	                                      NetHelper.GetFileName(_currentContentEntity.Uri)).DoSaveWork(data).SelectInFileExplorer().Run();
        }
		
		private void ExportZipAll_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
        }
        
        private void ExportZipAll_Executed(object sender, ExecutedRoutedEventArgs e)
        {
	        ExportZip(_data);
        }

		private void ExportZipSelected_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Enabled when at least one item is checked, either through the grid's check box or by
			// double-clicking a row.
			e.CanExecute = _data.Any(i => i.IsChecked);
        }
        
        private void ExportZipSelected_Executed(object sender, ExecutedRoutedEventArgs e)
        {
	        ExportZip(_data.Where(i => i.IsChecked).ToArray());
        }

		private void ExportZip(MediaExportResult[] data)
        {
	        _workerFactory.Create(Common.Res.CommonResources.MediaExportExtension_Name, TaskWorkerAction.None).BlockUI(this)
	                      .SaveFileDialog(LocationGroup.Export, CommonResources.FileDialog_ExportFilesToZip,
	                                      DialogFilters.SaveZip).DoWork((w, path) =>
					                                                    {
						                                                    // ZipArchiveMode.Create opens the file with
						                                                    // CreateNew, which fails on an existing file, so any
						                                                    // file the user chose to overwrite is deleted first.
						                                                    if (File.Exists(path))
							                                                    File.Delete(path);

						                                                    using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
						                                                    {
							                                                    // Holds every entry name chosen so far in this
							                                                    // archive and is passed to CreateFileName with each
							                                                    // new name, so that call can see which names are
							                                                    // already used.
							                                                    var cache = new List<string>();
							                                                    foreach (var o in data)
							                                                    {
								                                                    // Items flagged CantLoad are left out of the archive
								                                                    // entirely.
								                                                    if (o.CantLoad)
									                                                    continue;

								                                                    var name = FileSystemHelper.CreateFileNameForUri(o.Uri, o.Extension);
								                                                    name = FileSystemHelper.CreateFileName(name, cache);
								                                                    // An item whose Data is null still gets an entry,
								                                                    // but an empty one.
								                                                    FileSystemHelper.CreateEntry(archive, name, o.Data ?? new byte[0]);
							                                                    }
						                                                    }
					                                                    }).SelectInFileExplorer().Run();
        }

        private void TabularControl_OnSelectionChanged(object sender, RoutedEventArgs e)
        {
	        var data = _dataGrid.SelectedItem as MediaExportResult;
            if (data == null)
	            return;
            // Preview controls are built once per result and reused whenever that row is selected
            // again, so a player keeps its loaded media.
            if (!_uiControls.TryGetValue(data, out var control))
            {
				if (data.Type == MediaExportResultType.Image)
	            {
		            control = new GraphicsViewer {SourceBytes = data.Data, Source = data.Url};
	            }
	            else
	            {
		            var player = new MediaPlayerControl();
		            // The last argument is true only for video; any other non-image type is loaded
		            // as non-video media.
		            player.Load(data.Data, data.Extension, data.Type == MediaExportResultType.Video);
		            control = player;
	            }
	            
				_uiControls.Add(data, control);
            }
			// Only one preview is shown at a time, and clearing first detaches the previous
			// control, since an element can have only one parent.
			_contentGrid.Children.Clear();
			_currentContentUi = control;
			// Entity and control are kept together so ExportCurrent saves exactly the item being
			// previewed.
			_currentContentEntity = data;
			_contentGrid.Children.Add(control);
        }

		private void CopyPathMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			var obj = (MediaExportResult)UIHelper.GetGridItemDataContext(sender);
			if (obj == null)
				return;
            Clipboard.SetText(obj.Url);
            _appHub.ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
        }
        
		private void OpenSourceMenuItem_OnClick(object sender, RoutedEventArgs e)
		{
			var obj = (MediaExportResult)UIHelper.GetGridItemDataContext(sender);
			if (obj == null)
				return;
            NetHelper.OpenUrl(obj.Url);
        }

		private void DataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
           var selected=_dataGrid.SelectedItem as MediaExportResult;
           if (selected == null)
               return;
			// Double-click flips the check box in the first cell of the selected row, so that cell
			// must hold a CheckBox.
			var row = _dataGrid.ContainerFromItem(selected);
			var firstCell = row.Cells.First();
			var checkBox = WpfHelper.FindVisualChild<CheckBox>(firstCell);
			checkBox.IsChecked = !checkBox.IsChecked.GetValueOrDefault();
        }
		
		/// <summary>
		/// Null until OnReceiveArguments runs.
		/// </summary>
		private MediaExportResult[] _data;
		private UIElement _currentContentUi;
		private MediaExportResult _currentContentEntity;
		/// <summary>
		/// One preview control per result; entries are never removed while the pane is open, and
		/// Panel_Closing walks them all.
		/// </summary>
		private readonly Dictionary<MediaExportResult, UIElement> _uiControls = new Dictionary<MediaExportResult, UIElement>();
		private readonly IAppHub _appHub = Locator.Instance.GetInstance<IAppHub>();
		private readonly ITaskWorkerFactory _workerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();
    }
}
