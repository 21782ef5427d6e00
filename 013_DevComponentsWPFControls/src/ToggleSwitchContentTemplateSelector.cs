using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a selector for the toggle switch content templates.
    /// </summary>
    public class ToggleSwitchContentTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Defines the template to apply for the inner placement mode.
        /// </summary>
        /// <value>A <see cref="System.Windows.DataTemplate"/>.</value>
        public DataTemplate InnerPlacementTemplate { get; set; }
        /// <summary>
        /// Defines the template to apply for the outer placement mode.
        /// </summary>
        /// <value>A <see cref="System.Windows.DataTemplate"/>.</value>
        public DataTemplate OuterPlacementTemplate { get; set; }

        /// <summary>
        /// Returns a <see cref="System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>Returns a <see cref="System.Windows.DataTemplate"/> or null. The default value is null.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Assumes the container's templated parent is a ToggleSwitch; any other parent makes
            // the cast throw. Every placement other than Center uses the outer template, so only
            // Center selects InnerPlacementTemplate. Either template property may be null, and null
            // is returned as is.
            return ((ToggleSwitch)((FrameworkElement)container).TemplatedParent).ContentPlacement != ToggleSwitchContentPlacement.Center
                       ? OuterPlacementTemplate
                       : InnerPlacementTemplate;
        }
    }
}
