/*
 * Code-behind for the content-size detailed pane. Each data context change points the ribbon at
 * the page's content-size load data, and the go-to-summarized command opens the content-size
 * summary for the current page.
 */
using System.Windows;
using DevComponents.WPF.Controls;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.UI.DetailedViews;
using Prirodor.UI.Panes;
using Prirodor.UI.Tools;
using Common;
using Prirodor.UI.Ribbons;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for ContentSizeDetailedPane.xaml
    /// </summary>
    public partial class ContentSizeDetailedPane
    {
        public ContentSizeDetailedPane()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.ContentSize;
        }
        
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null data context leaves the ribbon with null. A non-null context that is not a
            // SitePage makes the cast throw.
            _ribbon.Item = ((Libraries.Analysis.SitePage)DataContext)?.Load.ContentSize;
        }

        protected override void GoToSummarizedCommandExecuted(object arg)
        {
            // Relies on the constructor having set SummarizedView, and passes the whole page as
            // the target.
            Navigation.Open(SummarizedView.Value, null, Page);
        }
    }
}
