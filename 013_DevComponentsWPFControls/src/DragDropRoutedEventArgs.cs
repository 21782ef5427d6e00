/*
 * Routed event arguments that carry the dragged data, the target element and a position; the
 * constructor sets all three, and they are read-only afterwards.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class DragDropRoutedEventArgs : RoutedEventArgs
    {
        public DragDropRoutedEventArgs(RoutedEvent routedEvent, object data, UIElement target, Point position)
            : base(routedEvent)
        {
            Data = data;
            Target = target;
            Position = position;
        }

        public object Data { get; private set; }
        
        public UIElement Target { get; private set; }
        
        public Point Position { get; private set; }
    }
}
