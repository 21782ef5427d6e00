using System.Windows;
using System.Windows.Controls;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Interaction logic for DoughnutChartControl.xaml
    /// </summary>
    public partial class DoughnutChartControl
    {
        #region Dependency properties

        #region 
        /// <summary>
        /// Identifies the <see cref="UrlsCount"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty UrlsCountProperty = DependencyProperty.Register(
            "UrlsCount", typeof(int), typeof(DoughnutChartControl));

        /// <summary>
        /// Identifies the <see cref="Palette"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty PaletteProperty = DependencyProperty.Register(
            "Palette", typeof(ResourceDictionaryCollection), typeof(DoughnutChartControl));

        /// <summary>
        /// Gets or sets the number of urls in the dataset.
        /// </summary>
        public int UrlsCount
        {
            // Registered without metadata, so an unset count reads as the int default of 0 and the
            // unboxing cast never sees null.
            get { return (int)GetValue(UrlsCountProperty); }
            set { SetValue(UrlsCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color palette to be used when rendering the chart.
        /// </summary>
        public ResourceDictionaryCollection Palette
        {
            // Unset reads as null; the chart template has to cope with a missing palette.
            get { return (ResourceDictionaryCollection)GetValue(PaletteProperty); }
            set { SetValue(PaletteProperty, value); }
        }

        #endregion
        #endregion
        /// <summary>
        /// Creates an instance of <see cref="DoughnutChartControl"/>.
        /// </summary>
        public DoughnutChartControl()
        {
            // All visuals come from the XAML; the two properties above are only inputs for it.
            InitializeComponent();
        }
    }
}
