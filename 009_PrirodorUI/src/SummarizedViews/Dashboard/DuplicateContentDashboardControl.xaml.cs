using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for DuplicateContentDashboardControl.xaml
    /// </summary>
    public partial class DuplicateContentDashboardControl
    {
        /// <summary>
        /// Creates an instance of <see cref="DuplicateContentDashboardControl"/>.
        /// </summary>
        public DuplicateContentDashboardControl()
        {
            // The tile content is the _dashboardItem declared in XAML, which creates it here.
            InitializeComponent();
        }
    }
}
