/*
 * Runs a DNS lookup pane. A worker from the service locator is the data context and reads its
 * target from the URL text box. Results can be saved as plain text through a task chain built by
 * the worker factory, or passed to the collection export dialog.
 */
using Prirodor.API.Domains;
using Prirodor.Base;
using Prirodor.Base.Export;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Prirodor.UI.Tools
{
    /// <summary>
    /// Interaction logic for DnsLookupPane.xaml
    /// </summary>
    public partial class DnsLookupPane : ContentPane
    {
        public static readonly RoutedUICommand SaveCommand = new RoutedUICommand("Saves records as text file", "Saves records as text file", typeof(DnsLookupPane));

        private readonly IDnsLookupWorker _panelWorker;
        private readonly ITaskWorkerFactory _workerStarter;

        public DnsLookupPane()
        {
            _panelWorker = Common.Locator.Instance.GetInstance<IDnsLookupWorker>();
            _workerStarter = Common.Locator.Instance.GetInstance<ITaskWorkerFactory>();
            DataContext = _panelWorker;
            InitializeComponent();

            _panelWorker.Connect(_urlTextBox);
            Padding = new Thickness(0);

            _typeComboBox.ItemsSource = Common.EnumDescription<DnsRecordType>.Generate(true);
        }

        #region Events

        private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save is enabled only when there is at least one result and the results hold at least
            // one record between them, so results that are all empty keep it disabled.
            e.CanExecute = _panelWorker.Results != null && _panelWorker.Results.Length > 0 && 
                _panelWorker.Results.SelectMany(i => i.Records).Any();
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void ItemSaveAs_Click(object sender, RoutedEventArgs e)
        {
            // The chain blocks this pane's UI and asks for a file in the export location with text
            // filters. It then writes the result text box contents as displayed and confirms the
            // export.
            _workerStarter
                .Create(Common.Res.CommonResources.Title_DnsLookup, TaskWorkerAction.None)
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Export, Common.Res.CommonResources.FileDialog_SaveAs, DialogFilters.SaveText)
                .DoSaveWork(_resultTextBox.Text)
                .ShowExportedDialog(Common.Res.CommonResources.DialogText_DnsRecordsExported)
                .Run();
        }

        private void ItemExportData_Click(object sender, RoutedEventArgs e)
        {
            CollectionExportDialog.Open(_panelWorker?.Results, null);
        }

        #endregion
    }
}
