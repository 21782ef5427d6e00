using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the arguments for the event raised when an element is determined to be invald for the data it is representing
    /// </summary>
    public class ItemContainerEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemContainerEventArgs"/> class.
        /// </summary>
        /// <param name="routedEvent">Event routed.</param>
        /// <param name="container">Item container.</param>
        /// <param name="item">Item.</param>
        /// <param name="source">Event source.</param>
        public ItemContainerEventArgs(RoutedEvent routedEvent, FrameworkElement container, Object item, Object source)
            : base(routedEvent, source)
        {
            // IsItemInvalid stays false with this constructor.
            Item = item;
            Container = container;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemContainerEventArgs"/> class.
        /// </summary>
        /// <param name="routedEvent">Event routed.</param>
        /// <param name="container">Item container.</param>
        /// <param name="item">Item.</param>
        /// <param name="isItemInvalid">is item invalid.</param>
        /// <param name="source">Event source.</param>
        public ItemContainerEventArgs(RoutedEvent routedEvent, FrameworkElement container, Object item, Boolean isItemInvalid, Object source)
            : base(routedEvent, source)
        {
            Item = item;
            Container = container;
            IsItemInvalid = isItemInvalid;
        }

        /// <summary>
        /// The data item within the container
        /// </summary>
        public Object Item
        {
            get;
            private set;
        }

        /// <summary>
        /// The container
        /// </summary>
        public FrameworkElement Container
        {
            get;
            private set;
        }

        /// <summary>
        /// Indicates whether the item determined to be invalid
        /// </summary>
        public Boolean IsItemInvalid
        {
            get;
            private set;
        }
    }
}
