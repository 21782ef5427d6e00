using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Common;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for ErrorsDashboardControl.xaml
    /// </summary>
    public partial class ErrorsDashboardControl
    {
        /// <summary>
        /// Creates an instance of <see cref="ErrorsDashboardControl"/>.
        /// </summary>
        public ErrorsDashboardControl()
        {
            // Only loads the XAML, which hosts a single DashboardControl named _dashboardItem.
            InitializeComponent();
        }
    }
}
