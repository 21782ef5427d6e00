/*
 * Wraps a collection's NotifyCollectionChangedEventArgs in routed event arguments so that a
 * collection change can travel the element tree with its original details.
 */
using System.Windows;
using System.Collections.Specialized;

namespace DevComponents.WPF.Controls
{
    public class ItemsChangedRoutedEventArgs : RoutedEventArgs
    {
        public ItemsChangedRoutedEventArgs(RoutedEvent routedEvent, NotifyCollectionChangedEventArgs originalArgs, object source)
            : base(routedEvent, source)
        {
            OriginalArgs = originalArgs;
        }

        public NotifyCollectionChangedEventArgs OriginalArgs { get; private set; }
    }

}
