// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): one ribbon tab, holding
// its bars side by side. Its header is shown by the Ribbon that hosts it.
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class RibbonTab : HeaderedItemsControl
    {
        public static readonly DependencyProperty ContextGroupProperty =
            DependencyProperty.Register(nameof(ContextGroup), typeof(ContextGroup), typeof(RibbonTab));

        static RibbonTab()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonTab), new FrameworkPropertyMetadata(typeof(RibbonTab)));
        }

        public ContextGroup ContextGroup
        {
            get { return (ContextGroup)GetValue(ContextGroupProperty); }
            set { SetValue(ContextGroupProperty, value); }
        }
    }
}
