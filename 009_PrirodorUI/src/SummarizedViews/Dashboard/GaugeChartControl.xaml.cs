/*
 * WPF user control code-behind that loads its markup and exposes one integer dependency property,
 * UrlsCount, for setting or binding.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for GaugeChartControl.xaml
    /// </summary>
    public partial class GaugeChartControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so it defaults to 0 and has no change callback.
        /// </summary>
        public static readonly DependencyProperty UrlsCountProperty = DependencyProperty.Register("UrlsCount", typeof(int), typeof(GaugeChartControl));

        public int UrlsCount
        {
            get { return (int)GetValue(UrlsCountProperty); }
            set { SetValue(UrlsCountProperty, value); }
        }

        public GaugeChartControl()
        {
            InitializeComponent();
        }
    }
}
