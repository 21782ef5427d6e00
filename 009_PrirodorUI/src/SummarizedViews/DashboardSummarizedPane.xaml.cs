/*
 * Keeps the dashboard's scroll position when the view is disconnected and restores it on
 * reconnection. Whenever the analyzer's data changes, the view scrolls back to the top instead.
 */
using Prirodor.UI.SummarizedViews;
using Prirodor.Libraries.Analysis;
using Common.WPF;
using Prirodor.Libraries;
using Prirodor.UI.Ribbons;
using Prirodor.UI.ResultControls;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for DashboardSummarizedPane.xaml
    /// </summary>
    public partial class DashboardSummarizedPane
    {
        #region Private Fields

        private double _verticalOffsetSave;

        #endregion

        #region Constructors

        public DashboardSummarizedPane()
        {
            InitializeComponent();
            // The handler can be raised off the UI thread, which is why it scrolls through
            // InvokeIfRequired.
            SiteAnalyzer.DataChanged += SiteAnalyzerOnDataChanged;
        }

        #endregion

        #region Overrides

        protected override void OnDisconnection()
        {
            // Saved here and read back in OnReconnection.
            _verticalOffsetSave = _viewer.VerticalOffset;
        }

        protected override void OnReconnection()
        {
            _viewer.ScrollToVerticalOffset(_verticalOffsetSave);
        }

        #endregion

        #region Private Methods

        private void SiteAnalyzerOnDataChanged(object sender, AnalysisDataChangedEventArgs e)
        {
            // Zeroing the saved offset stops a later reconnection from restoring a position that
            // belonged to the old data.
            _verticalOffsetSave = 0;
            this.InvokeIfRequired(() => _viewer.ScrollToTop());
        }

        #endregion
    }
}
