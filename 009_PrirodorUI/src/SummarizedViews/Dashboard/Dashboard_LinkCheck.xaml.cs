/*
 * WPF user control code-behind that only loads the layout defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for Dashboard_LinkCheck.xaml
    /// </summary>
    public partial class LinkCheckDashboardControl : UserControl
    {
        public LinkCheckDashboardControl()
        {
            // Builds the markup's element tree; without it the control shows nothing.
            InitializeComponent();
        }
    }
}
