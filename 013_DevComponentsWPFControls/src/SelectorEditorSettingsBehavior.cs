/*
 * Attached property that fills a selector's items from a binding. Setting it on an ItemsControl
 * applies the binding to that control's ItemsSource. A binding with neither Source nor
 * RelativeSource is rebuilt against the DataContext of the enclosing EditingContentControl, found
 * through GetVisualParent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    static class SelectorEditorSettingsBehavior
    {
        public static Binding GetPossibleValuesBinding(ItemsControl obj)
        {
            return (Binding)obj.GetValue(PossibleValuesBindingProperty);
        }

        public static void SetPossibleValuesBinding(ItemsControl obj, Binding value)
        {
            obj.SetValue(PossibleValuesBindingProperty, value);
        }
        
        // Using a DependencyProperty as the backing store for PossibleValuesBinding.  This enables animation, styling, binding, etc…
        public static readonly DependencyProperty PossibleValuesBindingProperty = DependencyProperty.RegisterAttached("PossibleValuesBinding", typeof(object), typeof(SelectorEditorSettingsBehavior), new UIPropertyMetadata(null, (s, e) =>
        {
            var binding = e.NewValue as Binding;
            // Null or non-Binding values leave ItemsSource untouched.
            if (binding == null) return;
            if (binding.Source == null && binding.RelativeSource == null)
            {
                // Only Path is copied, and the DataContext is captured once, at the moment the
                // property changes.
                binding = new Binding {Path = binding.Path, Source = s.GetVisualParent<EditingContentControl>().DataContext};
            }
            BindingOperations.SetBinding(s, ItemsControl.ItemsSourceProperty, binding);
        }));

    }
}
