using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Common.WPF
{
    /// <summary>
    /// Extension methods that walk the visual and logical trees.
    /// </summary>
    public static class WpfExtensions
    {
        /// <summary>
        /// Gets the element whose context menu holds the menu item (the menu's placement
        /// target), or null when the item is not in an open context menu.
        /// </summary>
        public static FrameworkElement GetMenuItemParent(this MenuItem menuItem)
        {
            DependencyObject current = menuItem;
            while (current != null && !(current is ContextMenu))
            {
                current = LogicalTreeHelper.GetParent(current) ?? (current is Visual ? VisualTreeHelper.GetParent(current) : null);
            }

            return (current as ContextMenu)?.PlacementTarget as FrameworkElement;
        }

        /// <summary>
        /// Gets every visual descendant of type T, parents before their children.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            return WpfHelper.GetChildrenRecursive(parent).OfType<T>();
        }

        /// <summary>
        /// Gets the nearest logical ancestor of type T, or null.
        /// </summary>
        public static T GetLogicalParent<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = element == null ? null : LogicalTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = LogicalTreeHelper.GetParent(parent);
            }

            return parent as T;
        }

        /// <summary>
        /// Gets the nearest ancestor that implements the interface T, or null.
        /// </summary>
        public static T GetParentByInterface<T>(this UIElement element) where T : class
        {
            return WpfHelper.GetParents(element).OfType<T>().FirstOrDefault();
        }
    }
}
