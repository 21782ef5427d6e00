/*
 * Shows site certificates in a grid tied to the ribbon, and fills a tree with the selected
 * certificate's chain. Changing the selection rebuilds the tree and sets SelectedElement to the
 * element the chain builder returns. The bottom panel's DataContext follows SelectedItem through a
 * binding. Both ribbon actions take the selected certificate's first URL and pass it to
 * AnalysisHelper, with the analysis settings and the worker factory resolved in the constructor.
 */
using System;
using System.Linq;
using System.Windows;
using Prirodor.Base.Model;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Common;
using Common.WPF;
using Certificate = Prirodor.Libraries.Http.Certificate;
using CryptoConfig = System.Security.Cryptography.CryptoConfig;
using X509Certificate = System.Security.Cryptography.X509Certificates.X509Certificate;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for CertificatesSummarizedPane.xaml
    /// </summary>
    public partial class CertificatesSummarizedPane
    {
        #region Public Properties

        public SiteCertificate SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as SiteCertificate; }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// The chain element to mark in the tree, backed by the dependency property registered
        /// below so XAML can bind to it.
        /// </summary>
        public CertificateChainElement SelectedElement
        {
            get { return GetValue(SelectedElementProperty) as CertificateChainElement; }
            set { SetValue(SelectedElementProperty, value); }
        }

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty SelectedElementProperty = DependencyProperty.Register("SelectedElement", typeof(CertificateChainElement), typeof(CertificatesSummarizedPane));

        #endregion

        #region Private Fields

        private readonly ITaskWorkerFactory _workerFactory;

        #endregion

        #region Constructor

        public CertificatesSummarizedPane()
        {
            _workerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            InitializeComponent();
            // Ties the ribbon to the grid's selection, read through SelectedItem.
            SetRibbonBinding<SiteCertificate>(_ribbon, () => SelectedItem, _grid);
            BottomContentRatio = 3;
        }

        #endregion

        #region Private Methods

        private void ShowButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Needs a selected certificate with at least one URL, because Urls.First() throws on
            // an empty sequence and new Uri throws on a malformed string; any other URLs are
            // ignored.
            AnalysisHelper.ShowCertificate(NetProvider, _workerFactory, new Uri(SelectedItem.Urls.First()), SiteAnalyzer.Data.Summary.Settings);
        }

        private void _ribbon_OnCustomDownload(object sender, EventArgs e)
        {
            // Uses the same first-URL rule as the show action, and also hands over the file,
            // option and dialog services that saving needs.
            AnalysisHelper.SaveCertificate(NetProvider, FileManager, _workerFactory, AppHub, OptionsManager, DialogHelper, new Uri(SelectedItem.Urls.First()), SiteAnalyzer.Data.Summary.Settings);
        }

        #endregion

        #region Overrides

        protected override void SelectedItemChanged()
        {
            // When the selection is cleared, the tree and SelectedElement keep their previous
            // values.
            if (SelectedItem != null)
            {
                CertificateChainElement target;
                // CreateCertChain returns the items for the tree and, through the out parameter,
                // the element to select.
                _treeControl.ItemsSource = Helper.CreateCertChain(SelectedItem.Certificate, out target);
                SelectedElement = target;
            }
        }

        protected override void OnBottomContentChanged()
        {
            var bottomControl = BottomContent;
            if (bottomControl == null)
                return;

            // GetPropertyName turns the lambda into the path "SelectedItem", so the bottom
            // control's DataContext follows this pane's selection.
            bottomControl.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }

        #endregion
    }
}
