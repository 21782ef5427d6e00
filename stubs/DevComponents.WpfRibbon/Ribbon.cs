// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): the ribbon, a tab control
// whose items are RibbonTab elements. Each tab is shown in a TabItem whose header follows the
// tab's Header.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace DevComponents.WpfRibbon
{
    public class Ribbon : TabControl
    {
        public static readonly DependencyProperty VisualStyleProperty =
            DependencyProperty.Register(nameof(VisualStyle), typeof(eRibbonVisualStyle), typeof(Ribbon));

        public static readonly DependencyProperty IsMinimizedProperty =
            DependencyProperty.Register(nameof(IsMinimized), typeof(bool), typeof(Ribbon),
                new PropertyMetadata(false, (d, e) => ((Ribbon)d).UpdateMinimized()));

        public static readonly DependencyProperty KeyTipProperty =
            DependencyProperty.RegisterAttached("KeyTip", typeof(string), typeof(Ribbon));

        private readonly ObservableCollection<ContextGroup> _contextGroups = new ObservableCollection<ContextGroup>();

        public eRibbonVisualStyle VisualStyle
        {
            get { return (eRibbonVisualStyle)GetValue(VisualStyleProperty); }
            set { SetValue(VisualStyleProperty, value); }
        }

        /// <summary>
        /// A minimized ribbon shows only its tab headers.
        /// </summary>
        public bool IsMinimized
        {
            get { return (bool)GetValue(IsMinimizedProperty); }
            set { SetValue(IsMinimizedProperty, value); }
        }

        public ObservableCollection<ContextGroup> ContextGroups
        {
            get { return _contextGroups; }
        }

        public static string GetKeyTip(DependencyObject element)
        {
            return (string)element.GetValue(KeyTipProperty);
        }

        public static void SetKeyTip(DependencyObject element, string value)
        {
            element.SetValue(KeyTipProperty, value);
        }

        /// <summary>
        /// Sets the visual style and takes the base colour as the ribbon's border colour.
        /// </summary>
        public void ChangeColorScheme(eRibbonVisualStyle style, Color baseColor)
        {
            VisualStyle = style;
            BorderBrush = new SolidColorBrush(baseColor);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateMinimized();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            // A tab is a visual, so the TabItem holds it as content only; its header comes from
            // the tab's Header.
            var tab = item as RibbonTab;
            var container = element as TabItem;
            if (tab != null && container != null)
                container.SetBinding(HeaderedContentControl.HeaderProperty, new Binding(nameof(RibbonTab.Header)) { Source = tab });
        }

        private void UpdateMinimized()
        {
            var host = GetTemplateChild("PART_SelectedContentHost") as UIElement;
            if (host != null)
                host.Visibility = IsMinimized ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
