/*
 * A modal WPF dialog that lets the user choose which PDF, Word and Excel URLs found in the
 * analysis data to export. OpenDialog builds the window, assigns the analysis data and shows it.
 * When the window loads, OnLoaded searches the data once per content type and hands each result to
 * RestoreSetting. RestoreSetting fills that section's check box list and wires its all-box. It
 * then hides the section, reselects the saved URLs, or selects everything. OnOkClick closes the
 * dialog only when the Setup's three URL collections hold at least one entry between them.
 */
using Prirodor.Base.Dialogs;
using Prirodor.Base.Options;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Parsing;
using Common;
using Common.Res;
using Common.WPF;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Extensions.DocumentExport
{
    /// <summary>
    /// Interaction logic for SetupWindow.xaml
    /// </summary>
    /// <seealso cref="Prirodor.Base.Dialogs.WindowBase" />
    /// <seealso cref="System.Windows.Markup.IComponentConnector" />
    public partial class SetupWindow : WindowBase
    {
        #region Fields

        /// <summary>
        /// True only when the constructor received a DocumentExportSetup, so RestoreSetting
        /// reselects its saved URLs instead of selecting all.
        /// </summary>
        private readonly bool addSetupValues;

        /// <summary>
        /// Assigned by OpenDialog after construction and read in OnLoaded, so it must be set before
        /// the window is shown.
        /// </summary>
        private AnalysisData data;

        /// <summary>
        /// Stays set while SelectionChanged lets a list write its all-box state, so AllChecked
        /// skips its reset to unchecked.
        /// </summary>
        private bool isUpdatingAllCheckBox;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the setup for the analyzer.
        /// </summary>
        public DocumentExportSetup Setup { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupWindow"/> class.
        /// </summary>
        public SetupWindow(IAnalyzerExtensionSetup setup)
        {
            // The as cast yields null for a setup of any other type, or for null input; a fresh
            // DocumentExportSetup is then used.
            DocumentExportSetup documentExportSetup = setup as DocumentExportSetup;

            // Skip saved settings if the currently saved settings are of a different type.
            if (documentExportSetup != null)
            {
                this.addSetupValues = true;
            }

            this.Setup = documentExportSetup ?? new DocumentExportSetup();

            this.InitializeComponent();
            // URL discovery waits for Loaded because data is not yet assigned when the constructor
            // runs.
            this.Loaded += this.OnLoaded;
        }

        #endregion

        #region Socket Methods

        /// <summary>
        /// Returns Setup even when canceled is true; canceled is false only when DialogResult ends
        /// up true.
        /// </summary>
        public static DocumentExportSetup OpenDialog(AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled)
        {
            var setupWindow = new SetupWindow(setup);
            setupWindow.data = data;
            setupWindow.Owner = Application.Current.MainWindow;
            // Blocks until the window closes; Loaded fires during this call, after data has been
            // assigned.
            _ = setupWindow.ShowDialog();
            canceled = !setupWindow.DialogResult.GetValueOrDefault();
            return setupWindow.Setup;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Configures one content-type section. OnLoaded calls it once per section, so each set of
        /// handlers is added once.
        /// </summary>
        private void RestoreSetting(
            string[] urls,
            CheckBoxList checkBoxList,
            ObservableCollection<string> setupUrls,
            UIElement grid,
            TextBlock noUrlsLabel,
            CheckBox allDataCheckBox)
        {
            checkBoxList.ItemsSource = urls;
            checkBoxList.SelectionChanged += (s, e) => this.SelectionChanged(s, allDataCheckBox);
            allDataCheckBox.Checked += (s, e) => checkBoxList.SelectAll();
            allDataCheckBox.Unchecked += (s, e) => checkBoxList.UnselectAll();

            // With no URLs of this type, the section is hidden and its saved URLs are cleared, so
            // no stale selection survives.
            if (urls.Length == 0)
            {
                grid.IsEnabled = false;
                grid.Visibility = System.Windows.Visibility.Collapsed;
                noUrlsLabel.Visibility = System.Windows.Visibility.Visible;
                setupUrls.Clear();
                return;
            }

            if (this.addSetupValues)
            {
                // The saved URLs are copied before the clear, then re-added one by one as
                // selections. For example, saved ["a","b"] is copied, cleared, and "a" and "b" are
                // selected in the list.
                var savedUrls = setupUrls.ToArray();
                setupUrls.Clear();
                foreach (var url in savedUrls)
                {
                    checkBoxList.AddSelectedItem(url);
                }

                return;
            }

            // Without usable saved settings, checking the all-box runs the Checked handler wired
            // above and selects every item. That handler must be attached before this line.
            setupUrls.Clear();
            allDataCheckBox.IsChecked = true;
        }

        /// <summary>
        /// Passed as a delegate to Suspend, which toggles the flag around the using block.
        /// </summary>
        private void SetIsUpdatingAllCheckBox(bool value)
        {
            this.isUpdatingAllCheckBox = value;
        }

        #endregion

        #region Event Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var totalUrlCount = 0;

            var pdfUrls = AnalysisHelper.FindUrlsInAnalysis(this.data, SupportedContentType.Pdf);
            totalUrlCount += pdfUrls.Length;

            this.RestoreSetting(
                pdfUrls,
                this._pdfCheckBoxList,
                this.Setup.PdfUrls,
                this._pdfGrid,
                this._noPdfLabel,
                this._allPdfCheckBox);

            var wordDocs = AnalysisHelper.FindUrlsInAnalysis(this.data, SupportedContentType.Word);
            totalUrlCount += wordDocs.Length;

            this.RestoreSetting(
                wordDocs,
                this._wordCheckBoxList,
                this.Setup.WordUrls,
                this._wordGrid,
                this._noWordLabel,
                this._allWordCheckBox);

            var excelDocs = AnalysisHelper.FindUrlsInAnalysis(this.data, SupportedContentType.Excel);
            totalUrlCount += excelDocs.Length;

            this.RestoreSetting(
                excelDocs,
                this._excelCheckBoxList,
                this.Setup.ExcelUrls,
                this._excelGrid,
                this._noExcelLabel,
                this._allExcelCheckBox);

            // Only when all three searches found nothing is OK disabled and the cannot-run label
            // shown.
            if (totalUrlCount == 0)
            {
                this._okButton.IsEnabled = false;
                this._cantRunLabel.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            // The three counts are summed. A total of 0 + 0 + 0 shows an error and keeps the
            // dialog open.
            if (this.Setup.PdfUrls.Count + this.Setup.WordUrls.Count + this.Setup.ExcelUrls.Count == 0)
            {
                Locator.Instance.GetInstance<Prirodor.Base.UI.IDialogHelper>().ShowError(
                    CommonResources.DialogText_NoItemsSelected,
                    CommonResources.DocumentExportExtension_Name,
                    null,
                    null);
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void SelectionChanged(object sender, CheckBox allDataCheckBox)
        {
            // The sender is the list whose selection changed, paired with its own section's
            // all-box.
            var list = (CheckBoxList)sender;

            // SetIsUpdatingAllCheckBox is passed to Suspend so AllChecked leaves the state written by
            // UpdateAllCheckBox alone.
            using (new Suspend(this.SetIsUpdatingAllCheckBox))
            {
                list.UpdateAllCheckBox(allDataCheckBox);
            }
        }

        /// <summary>
        /// A user click on a three-state box cycles it into Indeterminate. This resets it to
        /// unchecked, so the user only toggles between checked and unchecked. The reset is skipped
        /// while isUpdatingAllCheckBox is set, when the list is updating the box state itself.
        /// </summary>
        private void AllChecked(object sender, RoutedEventArgs e)
        {
            // Updates made by the list itself keep their state, including Indeterminate.
            if (this.isUpdatingAllCheckBox)
            {
                return;
            }

            ((CheckBox)sender).IsChecked = false;
        }

        #endregion
    }
}
