using System.Windows.Controls;
using Prirodor.Libraries.Content;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for DashboardAnalysisInfoControl.xaml
    /// </summary>
    public partial class DashboardAnalysisInfoControl : UserControl
    {
        /// <summary>
        /// Creates an instance of <see cref="DashboardAnalysisInfoControl"/>.
        /// </summary>
        public DashboardAnalysisInfoControl()
        {
            // Only loads the XAML; this control declares no properties or logic of its own.
            InitializeComponent();
        }
    }
}
