/*
 * Hosts the data URL maker tool: a worker resolved from the service locator becomes the pane's
 * DataContext and is attached to the URL text box, and a save command writes the worker's result
 * text to a file. The constructor order matters because bindings need the DataContext while the
 * XAML loads, and the text box exists only after the XAML loads. Saving runs as a task-worker
 * chain that blocks the pane while the user picks a file.
 */
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Urls;
using Common;
using Common.Res;
using Common.WPF;
using MoreLinq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Prirodor.UI.Tools
{
    public partial class DataUrlMakerPane : ContentPane
    {
        /// <summary>
        /// Routed command enabled and run by the two handlers below.
        /// </summary>
        public static readonly System.Windows.Input.RoutedUICommand SaveCommand = new RoutedUICommand(nameof(SaveCommand), nameof(SaveCommand), typeof(DataUrlMakerPane));

        readonly IDataUrlMakerWorker _worker;
        readonly ITaskWorkerFactory _taskWorkerFactory;

        public DataUrlMakerPane()
        {
            _worker = Common.Locator.Instance.GetInstance<IDataUrlMakerWorker>();
            _taskWorkerFactory = Common.Locator.Instance.GetInstance<ITaskWorkerFactory>();

            // Set before InitializeComponent so bindings created while the XAML loads resolve
            // against the worker from the start.
            DataContext = _worker;

            InitializeComponent();

            // Must come after InitializeComponent, because _urlTextBox is created there and is
            // null before it.
            this._worker.Connect(_urlTextBox);

            Padding = new Thickness(0);

            // Fills the combo box with every encoding that Encoding.GetEncodings reports.
            _encodingComboBox.ItemsSource = Encoding.GetEncodings();
        }

        void SaveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled when Result is null, or when its text is null, empty or whitespace.
            e.CanExecute = !string.IsNullOrWhiteSpace(_worker.Result?.Result);
        }

        void SaveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // No null check here, since the command runs only while CanExecute saw a non-blank
            // result.
            string r = _worker.Result.Result;

            // The chain blocks the pane, asks for a target file, writes the text and then confirms
            // the export.
            _taskWorkerFactory.Create(CommonResources.Title_DataUrlMaker, TaskWorkerAction.Export)
                .BlockUI(this, null)
                .SaveFileDialog(LocationGroup.Text, CommonResources.FileDialog_SaveAs, DialogFilters.SaveText, null)
                .DoSaveWork(r)
                .ShowExportedDialog()
                .Run();
        }
    }
}
