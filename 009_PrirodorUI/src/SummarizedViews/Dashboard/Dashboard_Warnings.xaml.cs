/*
 * WPF user control code-behind that only loads the layout defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for Dashboard_Warnings.xaml
    /// </summary>
    public partial class WarningsDashboardControl : UserControl
    {
        public WarningsDashboardControl()
        {
            // Builds the markup's element tree; without it the control shows nothing.
            InitializeComponent();
        }
    }
}
