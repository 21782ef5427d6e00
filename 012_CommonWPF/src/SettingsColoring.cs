/*
 * Declares an attached boolean property named Disable that any DependencyObject can carry,
 * defaulting to false, with static accessors that read and write it through its key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Common.WPF
{
    public class SettingsColoring : FrameworkElement
    {
        public static readonly DependencyProperty DisableProperty =
            DependencyProperty.RegisterAttached("Disable", typeof(bool), typeof(SettingsColoring), new PropertyMetadata(false));

        public static bool GetDisable(DependencyObject obj) { return (bool) obj.GetValue(DisableProperty); }
        public static void SetDisable(DependencyObject obj, bool value) { obj.SetValue(DisableProperty, value); }
    }
}
