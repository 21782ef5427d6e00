/*
 * Lists JS and CSS export results received as arguments, previews the chosen row in a source
 * viewer, and exports either that one item as a file or all or checked items as a zip.
 * OnReceiveArguments passes the results to SetupData, which fills _data and the grid. A selection
 * change sets _previewedData, which ShouldBeEnabled uses to decide whether single-file export is
 * allowed. Each export builds a task worker from the factory, chains a save dialog, UI blocking,
 * the work and a follow-up step, and then calls Run. Double-clicking a row flips the checkbox in
 * its first cell.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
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

namespace Prirodor.Extensions.JsCssExport
{
  public partial class ResultsPane : ContentPane
  {
    #region Commands

    public static readonly RoutedUICommand ExportCurrent =
      new RoutedUICommand(
        "ExportCurrent",
        "ExportCurrent",
        typeof(ResultsPane));


    public static readonly RoutedUICommand ExportZipAll =
      new RoutedUICommand(
        "ExportZipAll",
        "ExportZipAll",
        typeof(ResultsPane));


    public static readonly RoutedUICommand ExportZipSelected =
      new RoutedUICommand(
        "ExportZipSelected",
        "ExportZipSelected",
        typeof(ResultsPane));

    #endregion

    public ResultsPane()
    {
      // Services are resolved from the locator before InitializeComponent.
      _hub = Locator.Instance.GetInstance<IAppHub>();
      _workerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

      BottomContentVerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
      BottomContentPadding = new Thickness(0);

      InitializeComponent();
      UIHelper.SetCommandTarget(_ribbonPanel, this);

      Padding = new Thickness(0);
    }

    #region Fields

    /// <summary>
    /// Holds every result cast from the arguments, in the order received. Both zip exports and the
    /// selected-zip can-execute check read it.
    /// </summary>
    private JsCssExportResult[] _data;
    /// <summary>
    /// Holds the last row shown in the preview. It stays set when the selection clears, because the
    /// selection handler returns early on null.
    /// </summary>
    private JsCssExportResult? _previewedData;
    private readonly IAppHub _hub;
    private readonly ITaskWorkerFactory _workerFactory;

    #endregion

    protected override void OnReceiveArguments(params object[] args)
    {
      // The cast needs args[0] to be an IAnalyzerExtensionResult array. Each element must also be
      // a JsCssExportResult, or the Cast in SetupData throws.
      var data = (IAnalyzerExtensionResult[])args[0];
      SetupData(data);
      // Makes WPF query CanExecute again, so the buttons match the new data.
      CommandManager.InvalidateRequerySuggested();
    }

    #region Commands

    private void ShouldBeEnabled(object sender, CanExecuteRoutedEventArgs e)
    {
      // Single-file export stays disabled until a row has been previewed.
      e.CanExecute = _previewedData is not null;
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void ExportCurrentCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      // The null-forgiving operators depend on ShouldBeEnabled having blocked execution while
      // nothing was previewed.
      var content = _previewedData!.Content;
      _workerFactory.Create(CommonResources.JsCssExportExtension_Name, TaskWorkerAction.None)
        .SaveFileDialog(LocationGroup.Export,
                        CommonResources.FileDialog_SaveFileAs,
                        FileSystemHelper.DialogFilter(CommonResources.Title_File, _previewedData!.Extension),
                        NetHelper.GetFileName(_previewedData!.Uri))
        .BlockUI(this)
        .DoSaveWork(content!)
        .ShowExportedDialog()
        .Run();

    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void ExportZipAllCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    #region check operations

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void ExportZipAllCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      ExportZip(_data);
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void ExportZipSelectedCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // Returns false for an empty set and true once any row is checked.
      e.CanExecute = _data.Any(i => i.IsChecked);
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void ExportZipSelectedCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      ExportZip(_data.Where(i => i.IsChecked).ToArray());
    }


    private void ExportZip(JsCssExportResult[] data)
    {
      _workerFactory.Create(CommonResources.JsCssExportExtension_Name, TaskWorkerAction.None)
        .BlockUI(this)
        .SaveFileDialog(LocationGroup.Export,
                        CommonResources.FileDialog_ExportFilesToZip,
                        DialogFilters.SaveZip)
        .DoWork(
          (_, path) =>
          {
            // ZipArchiveMode.Create opens the file with CreateNew, which throws if the file
            // exists, so an existing file is deleted first.
            if (File.Exists(path))
            {
              File.Delete(path);
            }

            using ZipArchive zipArchive = ZipFile.Open(path, ZipArchiveMode.Create);
            {
              // One list is shared by every entry in this archive and is passed to CreateFileName
              // with each candidate name.
              var fileNames = new List<string>();

              foreach (JsCssExportResult result in data)
              {
                // Rows that failed to load are skipped, so the archive can hold fewer entries than
                // data.
                if (!result.CantLoad)
                {
                  string startingFileName;
                  // Non-imported rows get a name built from the Uri and extension. Imported rows
                  // keep the file name from their Uri, or the fallback resource when there is
                  // none.
                  if (!result.IsImported)
                  {
                    startingFileName = FileSystemHelper.CreateFileNameForUri(result.Uri, result.Extension);
                  }
                  else
                  {
                    startingFileName = NetHelper.GetFileName(result.Uri) ?? CommonResources.FallbackName;
                  }

                  var fileName = startingFileName;
                  // The comparison is case-sensitive. For example, "app.min" with ".js" becomes
                  // "app.min.js", and "site.css" with ".css" stays unchanged. However, "SITE.CSS"
                  // with ".css" becomes "SITE.CSS.css".
                  if (Path.GetExtension(fileName) != result.Extension)
                  {
                    fileName += result.Extension;
                  }

                  fileName = FileSystemHelper.CreateFileName(fileName, fileNames);
                  // A null Content is written as an empty entry.
                  FileSystemHelper.CreateEntry(zipArchive, fileName, result.Content ?? string.Empty);
                }
              }
            }
          }
        )
        .SelectInFileExplorer()
        .Run();
    }


    #endregion

    #endregion

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void _dataGrid_OnSelectionChanged(object sender, RoutedEventArgs e)
    {
      // If the selection is cleared or is not a result, the previous preview stays on screen.
      var data = _dataGrid.SelectedItem as JsCssExportResult;

      if (data is null)
      {
        return;
      }

      // Any type other than Css is shown as JavaScript.
      _sourceCodeViewer.CodeLanguage =
        data.Type == JsCssExportResultType.Css ? SourceCodeLanguage.CSS : SourceCodeLanguage.JavaScript;
      _sourceCodeViewer.SourceCode = data.Content;
      _sourceCodeViewer.ScrollToHome();
      _previewedData = data;
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void CopyUrlMenuItem_OnClick(object sender, RoutedEventArgs e)
    {
      // The row comes from the data context of the grid item that the clicked menu belongs to.
      var row = (JsCssExportResult)UIHelper.GetGridItemDataContext(sender);

      if (row is not null)
      {
        Clipboard.SetText(row.Url);
        _hub.ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
      }
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter",
      Justification = "Calling from Xaml")]
    private void OpenBrowserMenuItem_OnClick(object sender, RoutedEventArgs e)
    {
      var row = (JsCssExportResult)UIHelper.GetGridItemDataContext(sender);

      if (row is not null)
      {
        NetHelper.OpenUrl(row.Url);
      }
    }

    private void SetupData(IAnalyzerExtensionResult[] data)
    {
      // With no results, both export buttons are disabled. The rest of the method still runs, so
      // the grid gets an empty array and the count becomes 0.
      if (data.Length == 0)
      {
        _exportSheetButton.IsEnabled = false;
        _exportZipButton.IsEnabled = false;
      }

      _data = data.Cast<JsCssExportResult>().ToArray();
      _dataGrid.ItemsSource = _data;
      _dataGrid.SetSelectedToFirst();
      Node.SetCount(_data.Length);
    }

    private void DataGrid_OnDoubleClick(object sender, MouseButtonEventArgs e)
    {
      JsCssExportResult? selectedRow = _dataGrid.SelectedItem as JsCssExportResult;

      if (selectedRow is not null)
      {
        // The checkbox is looked up in the first cell of the row's container. GetValueOrDefault
        // treats a null (indeterminate) state as false, so that state becomes checked.
        var checkBox = _dataGrid.ContainerFromItem(selectedRow).Cells.First().FindVisualChild<CheckBox>();
        checkBox!.IsChecked = !checkBox.IsChecked.GetValueOrDefault();
      }
    }
  }
}
