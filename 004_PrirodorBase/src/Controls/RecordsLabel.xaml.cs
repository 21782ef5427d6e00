/*
 * Label control with a bindable nullable Count dependency property, where null is kept distinct
 * from zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// Interaction logic for RecordsLabel.xaml
    /// </summary>
    public partial class RecordsLabel : UserControl
    {
        public static readonly DependencyProperty CountProperty = DependencyProperty.Register(
            "Count", typeof(int?), typeof(RecordsLabel));
        public int? Count
        {
            // Count is registered as int? with no default, so it reads null until set.
            get => GetValue(CountProperty) as int?;
            set => SetValue(CountProperty, value);
        }
        public RecordsLabel()
        {
            InitializeComponent();
        }
    }
}
