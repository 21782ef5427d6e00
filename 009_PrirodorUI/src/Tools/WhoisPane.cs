/*
 * Runs WHOIS lookups through a located IWhoisWorker, which is both the pane's DataContext and
 * connected to the URL text box. Each finished result is turned into tabs in _tabControl. The Save
 * command is enabled only while a tab is selected. It writes that tab's response text to a file
 * chosen in a save dialog, through a task worker that blocks the pane's UI and then shows an
 * exported message.
 */
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Whois;
using Common;
using Common.Res;
using System.Windows;
using System.Windows.Input;

namespace Prirodor.UI.Tools
{
    public partial class WhoisPane : ContentPane
    {
        public static readonly RoutedUICommand SaveCommand = new RoutedUICommand(nameof(SaveCommand), nameof(SaveCommand), typeof(WhoisPane));

        private readonly IWhoisWorker _whoisWorker;
        private readonly ITaskWorkerFactory _taskWorkerFactory;

        public WhoisPane()
        {
            _whoisWorker = Locator.Instance.GetInstance<IWhoisWorker>();
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            DataContext = _whoisWorker;
            // The handler is attached before InitializeComponent. Connect must come after it,
            // because _urlTextBox is assigned only when the XAML is loaded.
            _whoisWorker.WorkerFinish += _whoisWorker_WorkerFinish;
            InitializeComponent();
            _whoisWorker.Connect(_urlTextBox);

            // set margin here to keep the default style for other classes that derived from ContentPane as well.
            Padding = new Thickness();
        }

        private void _whoisWorker_WorkerFinish(object sender, WorkerFinishEventArgs<WhoisRecord> e)
        {
            Helper.CreateWhoisTabs(_tabControl, e.Result);
        }

        private WhoisRequest GetSelectedWhoisRequest()
        {
            // Assumes the selected item is a WhoisTabControl. OnCanSave keeps Save disabled while
            // nothing is selected.
            return ((Controls.WhoisTabControl)_tabControl.SelectedItem).Request;
        }

        private void OnCanSave(object sender, CanExecuteRoutedEventArgs e)
        {
            // _tabControl is null until InitializeComponent assigns it, and a SelectedIndex of -1
            // means no tab is selected.
            e.CanExecute = _tabControl != null && _tabControl.SelectedIndex > -1;
        }

        private void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            string response = GetSelectedWhoisRequest().Response;
            _taskWorkerFactory.Create(CommonResources.Title_Whois, TaskWorkerAction.Export)
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Whois, CommonResources.FileDialog_SaveAs, DialogFilters.SaveText)
                .DoSaveWork(response)
                .ShowExportedDialog(CommonResources.DialogText_WhoisRecordExported)
                .Run();
        }
    }
}
