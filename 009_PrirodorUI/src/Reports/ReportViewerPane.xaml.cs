/*
 * Shows the generated report for one report plugin inside a pane and lets the user edit that
 * report's settings, regenerate it, export it and save or load its settings. OnReceiveArguments
 * takes the plugin, loads its stored setup and binds the settings to the pane and its ribbon
 * panels. It then calls Refresh, which saves the setup, starts asynchronous generation and, back
 * on the UI thread, puts a DocumentPreview into the content grid when the result is a MigraDoc
 * result. Export takes that same result and writes PDF, RTF or XPS depending on the chosen dialog
 * filter, then opens the written file. The handlers share settings, currentPlugin, reportResult
 * and documentViewer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Prirodor.API.Reports;
using Prirodor.Base.Controls;
using Prirodor.Base.Licensing;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Reports;
using Prirodor.Libraries.Reports.Settings;
using Prirodor.UI.Dialogs;
using Common;
using Common.Res;
using Common.WPF;
using MigraDocCore.DocumentObjectModel.IO;
using MigraDocCore.Rendering;
using MigraDoc.Rendering.Windows;
using MigraDoc.RtfRendering;
using PdfSharpCore.Pdf.IO;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using Common.WPF.Converters;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using System.Windows.Controls;
using DevComponents.WpfRibbon;

namespace Prirodor.UI.Reports
{
    /// <summary>
    /// <see cref="ReportViewerPane"/> for <see cref="MigraDocReportPluginResult"/>
    /// </summary>
    public partial class ReportViewerPane
    {
        #region Static Fields

        /// <summary>
        /// Routed commands created once in the static constructor; the constructor makes this pane
        /// the command target of the three ribbon panels, so the panels' buttons route to the
        /// handlers below.
        /// </summary>
        public static readonly RoutedUICommand RefreshCommand;
        public static readonly RoutedUICommand ExportCommand;
        public static readonly RoutedUICommand ResetSettingsCommand;
        public static readonly RoutedUICommand ExportSettingsCommand;
        public static readonly RoutedUICommand ImportSettingsCommand;

        #endregion

        #region Fields

        /// <summary>
        /// Services resolved from the Locator in the constructor and never replaced afterwards.
        /// </summary>
        private readonly IReportsHistoryManager reportsHistoryManager;
        private readonly IFileManager fileManager;
        private readonly IDialogHelper dialogHelper;
        private readonly ISiteAnalyzer siteAnalyzer;
        private readonly IFeatureHelper featureHelper;
        private readonly IReportsHelper reportsHelper;
        private readonly ITaskWorkerFactory taskWorkerFactory;

        /// <summary>
        /// Replaced as a whole by reset and import rather than edited in place, so BindSettings
        /// must run after every replacement.
        /// </summary>
        private ReportSettings settings;
        /// <summary>
        /// Set only in OnReceiveArguments; Refresh and settings export read its identifier, so they
        /// depend on arguments having been received first.
        /// </summary>
        private PluginWrapper<ReportPlugin> currentPlugin;

        /// <summary>
        /// Holds the most recent generation result; the Export command is enabled only while this
        /// is a MigraDocReportPluginResult.
        /// </summary>
        private ReportPluginResult reportResult;
        /// <summary>
        /// Stays null until a MigraDoc result has been shown; a new preview is created for each
        /// MigraDoc result.
        /// </summary>
        private MigraDoc.Rendering.Windows.DocumentPreview documentViewer;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="ReportViewerPane"/> class.
        /// </summary>
        static ReportViewerPane()
        {
            // Each command uses the same string for both its text and its name.
            RefreshCommand = new RoutedUICommand("Reload", "Reload", typeof(ReportViewerPane));
            ExportCommand = new RoutedUICommand("Export", "Export", typeof(ReportViewerPane));
            ResetSettingsCommand = new RoutedUICommand("Reset Settings", "Reset Settings", typeof(ReportViewerPane));
            ExportSettingsCommand = new RoutedUICommand("Export Settings", "Export Settings", typeof(ReportViewerPane));
            ImportSettingsCommand = new RoutedUICommand("Import Settings", "Import Settings", typeof(ReportViewerPane));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportViewerPane"/> class.
        /// </summary>
        public ReportViewerPane() : base()
        {
            // The services are resolved before InitializeComponent.
            reportsHistoryManager = Locator.Instance.GetInstance<IReportsHistoryManager>();
            fileManager = Locator.Instance.GetInstance<IFileManager>();
            dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
            featureHelper = Locator.Instance.GetInstance<IFeatureHelper>();
            reportsHelper = Locator.Instance.GetInstance<IReportsHelper>();
            taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            InitializeComponent();

            Padding = new Thickness(0);

            // Set command target
            UIHelper.SetCommandTarget(_mainRibbonPanel, this);
            UIHelper.SetCommandTarget(_pageRibbonPanel, this);
            UIHelper.SetCommandTarget(_fontRibbonPanel, this);

            // Set report size units combobox
            _unitComboBox.ItemsSource = EnumDescription<ReportSizeUnit>.Generate(false);

            // Set padding size units combobox
            _paddingUnitComboBox.ItemsSource = EnumDescription<ReportSizeUnit>.Generate(false);

            // Set page number horizontal position combobox
            _pageNumbersHorizontalComboBox.ItemsSource = EnumDescription<PageNumberHorizontalPosition>.Generate(false);

            // Set page number vertical position combobox
            _pageNumbersVerticalComboBox.ItemsSource = EnumDescription<PageNumberVerticalPosition>.Generate(false);
        }

        #endregion

        #region Base overrides

        /// <summary>
        /// args[0] must be a PluginWrapper&lt;ReportPlugin&gt;; an empty array or another type
        /// makes this throw before any state is set.
        /// </summary>
        protected override void OnReceiveArguments(params object[] args)
        {
            var plugin = (PluginWrapper<ReportPlugin>)args[0];
            this.currentPlugin = plugin;

            // The stored setup for this plugin supplies the starting settings.
            ReportSetup setup = this.reportsHistoryManager.GetSetup(plugin);

            this.settings = setup.Settings;

            BindSettings(this.settings);

            // With an instance number the header gets a suffix, for example name "Summary" and
            // instance 2 give "Summary (2)"; without one it is just the plugin name.
            Node.Header = Node.InstanceNumber != null ?
                String.Format("{0} ({1})", plugin.Metadata.Name, Node.InstanceNumber) :
                plugin.Metadata.Name;

            // Check for errors and if any - reset settings
            if (settings.HasErrors())
            {
                // Stored settings that fail validation are replaced with defaults here, so the
                // first generation never starts with invalid input, whereas a manual refresh shows
                // the errors instead.
                ResetSettings();
            }

            Refresh();
        }

        /// <summary>
        /// Controls bound to an older settings object would otherwise keep editing it after reset
        /// or import.
        /// </summary>
        private void BindSettings(ReportSettings settings)
        {
            // Datacontext will be delegated to all child controls by WPF
            base.DataContext = settings;
            _mainRibbonPanel.DataContext = settings;
            _pageRibbonPanel.DataContext = settings;
            _fontRibbonPanel.DataContext = settings;
        }

        /// <summary>
        /// Clears IsChanged and persists the setup before generating, so the saved setup reflects
        /// what was last generated even if generation fails.
        /// </summary>
        private void Refresh()
        {
            _busyIndicator.WorkingContent = CommonResources.Notification_GeneratingReport;
            _busyIndicator.IsWorking = true;
            settings.IsChanged = false;
            this.reportsHistoryManager.SaveSetup(new ReportSetup(this.currentPlugin.Metadata.Identifier, this.settings));
            this.reportsHelper.GenerateReportAsync(this.currentPlugin, this.siteAnalyzer.Data, this.settings, (result) =>
            {
                // The completion callback may arrive off the UI thread, so all control access is
                // marshalled to the dispatcher.
                WpfHelper.InvokeIfRequired(this, () =>
                {
                    // If the pane was closed during generation the result is dropped.
                    if (Node.IsClosed) return;

                    // The grid is cleared for any result; a result that is not MigraDoc leaves it
                    // empty and keeps Export disabled.
                    _contentGrid.Children.Clear();
                    reportResult = result;

                    var migraDocResult = result as MigraDocReportPluginResult;
                    if (migraDocResult != null)
                    {
                        documentViewer = new MigraDoc.Rendering.Windows.DocumentPreview();
                        // The preview renders from the DDL text; export parses the same text
                        // again.
                        documentViewer.Ddl = migraDocResult.Ddl;
                        _contentGrid.Children.Add(this.documentViewer);
                    }

                    _busyIndicator.IsWorking = false;
                }, System.Windows.Threading.DispatcherPriority.Normal);
            });
        }

        /// <summary>
        /// Receives the path returned by the export worker; a null or empty path only hides the
        /// busy indicator, otherwise the path is handed to Process.Start to open the written file.
        /// </summary>
        private void FinishExport(string filePath)
        {
            WpfHelper.InvokeIfRequired(this, () =>
            {
                if (Node.IsClosed) return;
                _busyIndicator.IsWorking = false;

                if (!String.IsNullOrEmpty(filePath))
                {
                    System.Diagnostics.Process.Start(filePath);
                }

            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// A manual refresh refuses invalid settings and shows their errors rather than resetting
        /// them.
        /// </summary>
        private void OnRefreshCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.settings.HasErrors())
            {
                this.dialogHelper.ShowError(this.settings, CommonResources.Title_Report, null, null);
                return;
            }

            Refresh();
        }

        private void OnRefreshCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Refresh stays disabled until OnReceiveArguments has supplied settings.
            e.CanExecute = this.settings != null;
        }

        private void OnExportCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.reportResult is MigraDocReportPluginResult;
        }

        private void OnExportCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // When the premium check stops the export, nothing else happens and the busy indicator
            // is not shown.
            if (featureHelper.PremiumFeatureStop()) return;

            _busyIndicator.WorkingContent = CommonResources.Notification_ExportingReport;
            _busyIndicator.IsWorking = true;
            // The cast holds because OnExportCommandCanExecute allows execution only for a
            // MigraDoc result.
            ExportReportAsync((MigraDocReportPluginResult)reportResult);
            // Asks WPF to re-query CanExecute so command states reflect the export now running.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Builds a task worker that blocks the pane's UI and shows a save dialog; DoWork receives
        /// the chosen path as arg and returns it, and OnFinish passes that path to FinishExport.
        /// </summary>
        public void ExportReportAsync(MigraDocReportPluginResult result)
        {
            if (result == null)
                throw new ArgumentNullException("result");

            taskWorkerFactory.Create<String>(CommonResources.Title_Report)
                .SetPremiumFeature()
                .BlockUI(this)
                .SaveFileDialog(LocationGroup.Report, CommonResources.FileDialog_SaveAs,
                    FileSystemHelper.CombineDialogFilters(
                        DialogFilters.SavePdf,
                        DialogFilters.SaveRtf,
                        DialogFilters.SaveXps),
                    null)
                .DoWork((worker, arg) =>
                {
                    ReportFormat format;
                    // The filter index is 1-based and follows the order the filters are combined
                    // above: 1 is PDF, 2 is RTF, 3 is XPS; reordering the filters requires
                    // changing these cases.
                    switch (worker.FileDialogFilterIndex)
                    {
                        case 1:
                            format = ReportFormat.Pdf;
                            break;
                        case 2:
                            format = ReportFormat.Rtf;
                            break;
                        case 3:
                            format = ReportFormat.Xps;
                            break;
                        default:
                            throw new IndexOutOfRangeException();
                    }

                    // PDF and RTF are rendered from a fresh document parsed from the DDL,
                    // independent of the on-screen preview.
                    var document = DdlReader.DocumentFromString(result.Ddl);
                    switch (format)
                    {
                        case ReportFormat.Pdf:
                            PdfDocumentRenderer pdfDocumentRenderer = new PdfDocumentRenderer(true) { Document = document };
                            pdfDocumentRenderer.RenderDocument();
                            pdfDocumentRenderer.PdfDocument.Save(arg);
                            break;
                        case ReportFormat.Rtf:
                            RtfDocumentRenderer rtfDocumentRenderer = new RtfDocumentRenderer();
                            // The third argument is the working directory, passed as null.
                            rtfDocumentRenderer.Render(document, arg, null);

                            break;
                        case ReportFormat.Xps:
                            // An existing package already holds a document sequence and a second
                            // one cannot be added, so an overwritten file is removed first.
                            System.IO.File.Delete(arg);
                            // XPS output is written from the on-screen preview's paginator, not
                            // from the parsed document, so this path needs documentViewer to be
                            // showing this result.
                            using (XpsDocument xpsDocument = new XpsDocument(arg, System.IO.FileAccess.ReadWrite))
                            {
                                var documentWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
                                // The preview belongs to the UI thread, so the write is marshalled
                                // there while the package stays open inside the using block.
                                WpfHelper.InvokeIfRequired(this, () =>
                                {
                                    documentWriter.Write(this.documentViewer.viewer.Document.DocumentPaginator);
                                }, System.Windows.Threading.DispatcherPriority.Normal);
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    // The returned path becomes args.Result in OnFinish.
                    return arg;
                })
                .OnFinish(args =>
                {
                    FinishExport(args.Result);
                })
                .Run();
        }

        private void OnResetSettingsCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ResetSettings();
        }

        /// <summary>
        /// The defaults are marked changed but not persisted; the stored setup is overwritten only
        /// by the next Refresh.
        /// </summary>
        private void ResetSettings()
        {
            settings = new ReportSettings
            {
                IsChanged = true
            };

            BindSettings(this.settings);
        }

        private void OnExportSettingsCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Settings are exported together with the plugin identifier, in the same ReportSetup
            // form that Refresh saves.
            this.reportsHistoryManager.Export(new ReportSetup(this.currentPlugin.Metadata.Identifier, this.settings));
        }

        private void OnImportSettingsCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Import reports back through a callback rather than a return value.
            this.reportsHistoryManager.Import(this.OnImportSettings);
        }

        private void OnImportSettings(ReportSetup setup)
        {
            // A null setup means nothing was imported, so the current settings stay bound.
            if (setup == null) return;

            this.settings = setup.Settings;
            // Imported settings are marked changed and, like reset ones, are saved only when the
            // report is next refreshed.
            settings.IsChanged = true;
            BindSettings(this.settings);
        }

        private void OnSelectUserLogo(object sender, RoutedEventArgs e)
        {
            string filePath;

            if (this.fileManager.OpenFile(LocationGroup.Image, CommonResources.FileDialog_ChooseLogo,
                FileSystemHelper.CombineDialogFilters(
                    DialogFilters.All,
                    DialogFilters.OpenPng,
                    DialogFilters.OpenJpeg,
                    DialogFilters.OpenBmp,
                    DialogFilters.OpenGif,
                    DialogFilters.OpenTiff
                    ),
                out filePath))
            {
                // The logo path changes only when OpenFile returns true; the settings object
                // raises no change here beyond the property itself.
                settings.LogoPath = filePath;
            }
        }

        /// <summary>
        /// The viewer handlers do nothing without a preview; documentViewer stays null until a MigraDoc
        /// result has been shown.
        /// </summary>
        private void OnZoomToFit(object sender, RoutedEventArgs e)
        {
            if (documentViewer == null) return;
            documentViewer.viewer.FitToHeight();
        }

        private void OnFitToWidth(object sender, RoutedEventArgs e)
        {
            if (documentViewer == null) return;
            documentViewer.viewer.FitToWidth();
        }

        private void OnThumbmnails(object sender, RoutedEventArgs e)
        {
            if (documentViewer == null) return;
            documentViewer.viewer.ViewThumbnails();
        }

        private void OnPageNumber(object sender, RoutedEventArgs e)
        {
            if (documentViewer == null) return;
            // The dialog is limited by the preview's page count and returns null when cancelled,
            // in which case the page does not change.
            var number = PageNumberDialog.GetPageNumber(Window.GetWindow(this), documentViewer.viewer.PageCount);
            if (number != null)
                documentViewer.viewer.GoToPage(number.Value);
        }

        #endregion
    }
}
