// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): a group of context tabs,
// identified by its stock colour.
using System.Windows;

namespace DevComponents.WpfRibbon
{
    public class ContextGroup : FrameworkElement
    {
        public static readonly DependencyProperty StockColorProperty =
            DependencyProperty.Register(nameof(StockColor), typeof(eContextGroupColor), typeof(ContextGroup));

        public eContextGroupColor StockColor
        {
            get { return (eContextGroupColor)GetValue(StockColorProperty); }
            set { SetValue(StockColorProperty, value); }
        }
    }
}
