/*
 * Code-behind for the doctype detailed pane. It works like the content-size pane, but binds the
 * ribbon to the page's content doctype and opens the doctypes summary focused on that doctype
 * rather than on the page.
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
    /// Interaction logic for DoctypeDetailedPane.xaml
    /// </summary>
    public partial class DoctypeDetailedPane
    {
        public DoctypeDetailedPane()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Doctypes;
        }
        
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null data context gives the ribbon null. A non-null context that is not a SitePage
            // fails the cast.
            _ribbon.Item = ((Libraries.Analysis.SitePage)DataContext)?.Content.Doctype;
        }

        protected override void GoToSummarizedCommandExecuted(object arg)
        {
            Navigation.Open(SummarizedView.Value, null, Page.Content.Doctype);
        }
    }
}
