/*
 * WPF user control code-behind that only loads the layout defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for GaugeRevertedChartControl.xaml
    /// </summary>
    public partial class GaugeRevertedChartControl : UserControl
    {
        public GaugeRevertedChartControl()
        {
            // Builds the markup's element tree; without it the control shows nothing.
            InitializeComponent();
        }
    }
}
