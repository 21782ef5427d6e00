/*
 * WPF user control code-behind that only loads the layout defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for Dashboard_SeoTips.xaml
    /// </summary>
    public partial class SeoTipsDashboardControl : UserControl
    {
        public SeoTipsDashboardControl()
        {
            // Builds the markup's element tree; without it the control shows nothing.
            InitializeComponent();
        }
    }
}
