using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the default item template selector.
    /// </summary>
    public class DefaultContentTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the default template.
        /// </summary>
        public DataTemplate DefaultTemplate { get; set; }

        /// <summary>
        /// For data items selects a data template according to the item's type, returning
        /// null for visual items.
        /// </summary>
        /// <param name="item">The data item.</param>
        /// <param name="container">The parent container of the item.</param>
        /// <returns>The data template for the item.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // get item type
            if (item == null || item is Visual)
                return null;

            // get item type
            var type = item.GetType();
            // Primitives and strings have no type-specific template lookup and go straight to the
            // default template.
            if (type.IsPrimitive || type == typeof (string))
                return this.DefaultTemplate;

            // get a framework element
            var ele = container as FrameworkElement ?? container.GetVisualParent<FrameworkElement>();

            // find a data template for the specified type
            return ele.TryFindResource(new DataTemplateKey(item.GetType())) as DataTemplate ?? this.DefaultTemplate;
        }
    }
}
