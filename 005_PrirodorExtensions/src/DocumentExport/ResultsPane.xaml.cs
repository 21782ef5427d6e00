/*
 * Shows document export results in a grid and lets the user save one document's bytes to a file,
 * or pack all or only the checked documents into a zip archive. Results arrive through
 * OnReceiveArguments and are stored in _data, which the grid, the zip commands and their
 * CanExecute checks all share, so Display has to run before those commands are queried. Each
 * export goes through a task worker from the factory, chained as block UI, save dialog, work, then
 * select in file explorer. Context menu handlers copy or open a row's Url, and a double click
 * flips a row's check box, which decides whether the selected-zip command is enabled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.IO;
using Prirodor.Base.UI;
using Prirodor.Libraries.Extensions;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.Extensions.DocumentExport
{
    public partial class ResultsPane
    {
        /// --------------------------------------------------------------------------------

        public static readonly RoutedUICommand ExportCurrent
         = new RoutedUICommand(
            CommonResources.Title_ExportHtml,
            CommonResources.Title_ExportHtml,
            typeof(ResultsPane));

        /// <summary>
        /// Exports every row of _data into one zip; its CanExecute always enables it, even when
        /// _data is empty.
        /// </summary>
        public static readonly RoutedUICommand ExportZipAll
         = new RoutedUICommand(
            CommonResources.Title_ContextExportAllZip,
            CommonResources.Title_ContextExportAllZip,
            typeof (ResultsPane));

        /// <summary>
        /// Exports only rows whose IsChecked is true; enabled while at least one row is checked.
        /// </summary>
        public static readonly RoutedUICommand ExportZipSelected
           = new RoutedUICommand(
              CommonResources.Title_ContextExportSelectedZip,
              CommonResources.Title_ContextExportSelectedZip,
              typeof (ResultsPane));

        /// --------------------------------------------------------------------------------

        private DocumentExportResult[] _data;

        /// <summary>
        /// Both services are resolved from the locator once, in the constructor, and reused by
        /// every handler.
        /// </summary>
        private readonly IAppHub _appHub;
        private readonly ITaskWorkerFactory _taskWorkerFactory;

        /// --------------------------------------------------------------------------------

        public ResultsPane()
        {
            _appHub = Locator.Instance.GetInstance<IAppHub>();
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            InitializeComponent();

            // This way commands are not affected if one one of tab panes has focus
            UIHelper.SetCommandTarget(this._ribbonPanel, this);

            // We want all contents to be nicely in border
            this.Padding = new Thickness(0);
        }

        /// --------------------------------------------------------------------------------

        protected override void OnReceiveArguments(params object[] args)
        {
            // args[0] must be an IAnalyzerExtensionResult array, otherwise this cast throws.
            var result = (IAnalyzerExtensionResult[]) args[0];
            Display(result);
        }

        /// --------------------------------------------------------------------------------

        private void Display(IAnalyzerExtensionResult[] result)
        {
            // Cast throws if any element is not a DocumentExportResult; ToArray fixes one array
            // that the grid and the zip commands then share.
            _data = result.Cast<DocumentExportResult>().ToArray();
            _dataGrid.ItemsSource = _data;

            // CmdCurrentCanExecute enables the single export only while a row is selected, so this
            // call decides whether that command is available right after results load.
            UIHelper.SetSelectedToFirst(_dataGrid);

            // Reports the number of rows to the node, e.g. 12 results give a count of 12.
            Node.SetCount(_data.Length);
        }

        
        /// ----------------------------------------

        private void CmdCurrentCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _dataGrid.SelectedItem != null;
        }

        /// ----------------------------------------

        private void CmdCurrentExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // CanExecute ensures SelectedItem is non-null before this cast runs.
            var doc = (DocumentExportResult) _dataGrid.SelectedItem;
            var data = doc.Data;

            // The dialog's filter is built from the document's Extension and its default name from
            // the Uri; DoSaveWork writes the raw Data bytes to the chosen path.
            _taskWorkerFactory.Create(CommonResources.DocumentExportExtension_Name)
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Export,
                    CommonResources.FileDialog_SaveFileAs,
                    FileSystemHelper.DialogFilter(CommonResources.Title_File, doc.Extension),
                    NetHelper.GetFileName(doc.Uri))
                .DoSaveWork(data)
                .SelectInFileExplorer()
                .Run();
        }

        /// --------------------------------------------------------------------------------

        private void CmdZipAllCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// ----------------------------------------

        private void CmdZipAllExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExportZip(_data);
        }


        /// ----------------------------------------

        private void CmdZipSelectedCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _data.Any(i => i.IsChecked);
        }

        /// ----------------------------------------

        private void CmdZipSelectedExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExportZip(_data.Where(i => i.IsChecked).ToArray());
        }

        /// ----------------------------------------

        private void ExportZip(DocumentExportResult[] data)
        {
            _taskWorkerFactory.Create(CommonResources.DocumentExportExtension_Name)
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Export, 
                    CommonResources.FileDialog_ExportFilesToZip,
                    DialogFilters.SaveZip)
                .DoWork((w, path) =>
                    {
                        // ZipArchiveMode.Create opens the file with CreateNew semantics, which
                        // fails on an existing file, so an earlier archive the user chose to
                        // overwrite is deleted first.
                        if (System.IO.File.Exists(path))
                            System.IO.File.Delete(path);

                        using (var archive = System.IO.Compression.ZipFile.Open(path, System.IO.Compression.ZipArchiveMode.Create))
                        { 
                            // Each candidate name is passed to CreateFileName together with this
                            // list.
                            var fileNames = new System.Collections.Generic.List<string>();
                            foreach (var doc in data)
                            {
                                // Rows that could not be loaded are skipped, so the archive can
                                // hold fewer entries than data has rows.
                                if (doc.CantLoad)
                                    continue;

                                var fileName = FileSystemHelper.CreateFileNameForUri(doc.Uri, doc.Extension);
                                fileName = FileSystemHelper.CreateFileName(fileName, fileNames);
                                // A document with null Data still gets an entry, written as an
                                // empty file.
                                FileSystemHelper.CreateEntry(archive, fileName, doc.Data ?? new byte[] {});
                            }
                        }     
                    })
                .SelectInFileExplorer()
                .Run();
        }

        /// --------------------------------------------------------------------------------

        private void MenuSaveUrlToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            // The row is taken from the menu item's data context, not the grid's selection, so a
            // right-clicked row is used even if another row is selected.
            var selected = (DocumentExportResult) UIHelper.GetGridItemDataContext(sender);

            if (selected != null)
            {
                Clipboard.SetText(selected.Url);
                _appHub.ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
            }
        }

        /// --------------------------------------------------------------------------------

        private void MenuOpenUrl_OnClick(object sender, RoutedEventArgs e)
        {
            // Same lookup as the copy handler; nothing happens if no row backs the menu item.
            var selected = (DocumentExportResult) UIHelper.GetGridItemDataContext(sender);

            if (selected != null)
            {
                NetHelper.OpenUrl(selected.Url);
            }
        }

        /// --------------------------------------------------------------------------------

        private void TabularControl_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Toggle selected items which is impossible using standard controls

            var item = _dataGrid.SelectedItem as DocumentExportResult;
            // Only the selected row is toggled; a double click with no selection does nothing.
            if (item != null)
            {
                var checkBox = WpfHelper.FindVisualChild<CheckBox>(_dataGrid.ContainerFromItem(item, false).Cells.First());
                // GetValueOrDefault treats an indeterminate (null) check box as unchecked, so it
                // becomes checked.
                checkBox.IsChecked = !checkBox.IsChecked.GetValueOrDefault();
            }
        }

        /// --------------------------------------------------------------------------------
    }
}
