/*
 * Lets the user collect HTML, JS and CSS file paths, run a shared minifier worker over them, and
 * write out the minified results. The path list is copied into the worker on Minify, and the
 * worker's result collection feeds the data grid. SetBusy is called on start and ClearBusy when
 * the worker raises its finish event. Each of the four save menu handlers queues a task that
 * blocks the UI and passes a per-result callback to the worker's Save. Closing the pane stops a
 * running worker.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Minification;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WPF.Controls;
using RelayCommand = Common.WPF.RelayCommand;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.UI.Tools
{
    public partial class CodeMinifierBulkControl : ContentPaneUserControl
    {
        /// <summary>
        ///     The minification worker
        /// </summary>
        private readonly ICodeMinifierWorker _codeMinifier = Locator.Instance.GetInstance<ICodeMinifierWorker>();

        /// <summary>
        /// Paths chosen by the user, exposed as SourcePaths; duplicates are kept out when paths are
        /// added.
        /// </summary>
        private readonly ObservableCollection<string> _collection = new ObservableCollection<string>();
        private readonly IFileManager _fileManager = Locator.Instance.GetInstance<IFileManager>();
        private readonly IDialogHelper _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
        private readonly IAppHub _appHub = Locator.Instance.GetInstance<IAppHub>();
        private readonly ITaskWorkerFactory _taskFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

        /// <summary>
        ///     The source paths
        /// </summary>
        public ObservableCollection<string> SourcePaths => _collection;

        /// <summary>
        /// Each command is built on first access through its property and reused afterwards, so
        /// bindings always see the same instance.
        /// </summary>
        private RelayCommand _minifyCommand, _browseCommand, _stopCommand, _clearCommand, _saveCommand;

        public RelayCommand BrowseCommand => _browseCommand ?? (_browseCommand = new RelayCommand(delegate
        {
            string[] paths = null;
            // Only paths not already listed are added, compared ignoring case, so choosing "A.js"
            // while "a.js" is present adds nothing.
            if (_fileManager.OpenFiles(LocationGroup.Minifier, CommonResources.FileDialog_OpenFile, FileSystemHelper.CombineDialogFilters(DialogFilters.All, DialogFilters.OpenHtml, DialogFilters.OpenJs, DialogFilters.OpenCssSheet), out paths))
                _collection.AddRange(paths.Except(_collection, StringComparer.OrdinalIgnoreCase));
        }, a => !_codeMinifier.IsRunning));


        public RelayCommand ClearCommand => _clearCommand ?? (_clearCommand = new RelayCommand(delegate
        {
            _collection.Clear();
            // Worker results are cleared as well so the grid, bound to that collection, empties
            // along with the path list.
            _codeMinifier.Collection.Clear();
        }, a => !_codeMinifier.IsRunning && _collection.Count > 0));

        /// <summary>
        ///     Gets the minify command.
        /// </summary>
        public RelayCommand MinifyCommand => _minifyCommand ?? (_minifyCommand = new RelayCommand(delegate
        {
            // ToArray passes a snapshot, so editing the list while the job runs does not change
            // the files being processed.
            _codeMinifier.Start(new WorkerStart<string[], NoWorkerType>(_collection.ToArray()));
            // Balanced by ClearBusy in OnCodeMinifierWorkerFinished once the worker signals
            // completion.
            SetBusy();
        }, a => !_appHub.IsRunning && _collection.Count > 0));

        public RelayCommand StopCommand => _stopCommand ?? (_stopCommand = new RelayCommand(delegate
        {
            _codeMinifier.Stop();
        }, a => _codeMinifier.IsRunning));

        public RelayCommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(
            delegate { }, a => !_codeMinifier.IsRunning && _codeMinifier.CanSave()));

        /// <summary>
        ///     Initializes a new instance of the <see cref="CodeMinifierBulkControl" /> class.
        /// </summary>
        public CodeMinifierBulkControl()
        {
            InitializeComponent();
            Padding = new Thickness(0);
            // The handler is attached once here, so every run of this control's worker ends by
            // clearing the busy state.
            _codeMinifier.WorkerFinish += OnCodeMinifierWorkerFinished;

            // The grid shows the worker's results, not the source path list.
            _dataGrid.ItemsSource = _codeMinifier.Collection;
        }

        public override void OnClosing()
        {
            // Stops the background job so it does not keep running after the pane closes.
            if (_codeMinifier.IsRunning)
                _codeMinifier.Stop();
        }

        private void FileControl_OnRemove(object sender, EventArgs<string> e) => _collection.Remove(e.Value);

        /// <summary>
        ///     Handles the finished event of the CodeMinifier control.
        /// </summary>
        private void OnCodeMinifierWorkerFinished(object sender, WorkerFinishEventArgs<NoWorkerType> e) => ClearBusy();

        private void CompressMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            _taskFactory.Create(CommonResources.Title_CodeMinifier).BlockUI(this)
                .SaveFileDialog(LocationGroup.Minifier, CommonResources.FileDialog_ExportToZip, DialogFilters.SaveZip).DoWork(action: delegate(ITaskWorker<NoWorkerType> w, string zipPath)
                {
                    // ZipFile.Open in Create mode opens the file with CreateNew, which fails if
                    // the file exists, so any existing archive is removed first.
                    if (File.Exists(zipPath))
                      File.Delete(zipPath);

                    var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create);
                    _codeMinifier.Save(r =>
                    {
                        // Each result becomes one archive entry named by its FileName and holding
                        // the minified text.
                        FileSystemHelper.CreateEntry(zip, r.FileName, r.Result, null);
                        return true;
                    });
                    // The archive's central directory is written on dispose, so the zip is only
                    // complete after this call.
                    zip.Dispose();
                }).SelectInFileExplorer().Run();
        }

        private void ExportMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            _taskFactory.Create(CommonResources.Title_CodeMinifier).BlockUI(this)
                .PickFolder(LocationGroup.Minifier, CommonResources.FileDialog_ExportToDirectory).DoWork(action: delegate(ITaskWorker<NoWorkerType> w, string directory)
                {
                    // Stays null until the first existing file is found; that single answer then
                    // applies to every later conflict. With three files where the second and third
                    // exist, the user is asked once, and answering No skips both.
                    bool? overwrite = null;
                    _codeMinifier.Save(r =>
                    {
                        var location = Path.Combine(directory, r.FileName);
                        var exists = File.Exists(location);

                        if (!overwrite.HasValue && exists)
                            overwrite = _dialogHelper.ShowYesNo(CommonResources.DialogText_OverwriteFiles, CommonResources.Title_CodeMinifier);
                        // Short-circuit means overwrite.Value is read only when the file exists,
                        // and by then it has been set.
                        if (exists && !overwrite.Value) return false;
                        File.WriteAllText(location, r.Result);
                        return true;
                    });
                }).OpenInFileExplorer().Run();
        }


        private void SaveInPlaceMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            _taskFactory.Create(CommonResources.Title_CodeMinifier).BlockUI(this).DoWork(action: delegate
            {
                _codeMinifier.Save(r =>
                {
                    // The minified text replaces the source file at its original location.
                    File.WriteAllText(r.Location, r.Result);
                    return true;
                });
            }).OpenInFileExplorer().Run();
        }

        /// <summary>
        ///     Handles the OnClick event of the SaveCopyMenuItem control.
        /// </summary>
        private void SaveCopyMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            _taskFactory.Create(CommonResources.Title_CodeMinifier).BlockUI(this).DoWork(action: delegate(ITaskWorker<NoWorkerType> w, string folder)
            {
                bool? overwrite = null;
                _codeMinifier.Save(r =>
                {
                    // For C:\web\site.js the extension ".js" becomes ".min.js", giving
                    // C:\web\site.min.js beside the original.
                    var copyExt = Path.GetExtension(r.Location);
                    var ext = ".min" + copyExt;
                    var newLocation = Path.ChangeExtension(r.Location, ext);
                    var exists = File.Exists(newLocation);

                    // As in the export handler, one prompt decides whether every existing .min
                    // copy is overwritten or skipped.
                    if (!overwrite.HasValue && exists)
                        overwrite = _dialogHelper.ShowYesNo(CommonResources.DialogText_OverwriteFiles, CommonResources.Title_CodeMinifier);
                    if (exists && !overwrite.Value) return false;
                    File.WriteAllText(newLocation, r.Result);
                    return true;
                });
            }).OpenInFileExplorer().Run();
        }
    }
}
