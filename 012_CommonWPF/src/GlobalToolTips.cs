/*
 * Defines two attached properties, Catch (a nullable bool) and StatusBarText (a string), which any
 * dependency object can carry. Both default to null and are read and written through static Get
 * and Set accessors, the shape XAML needs for attribute syntax.
 */
using System.Windows;

namespace Common.WPF
{
    public class GlobalToolTips : DependencyObject
    {
        /// <summary>
        /// Being nullable, the value can stay null, meaning unset, apart from an explicit false.
        /// </summary>
        public static readonly DependencyProperty CatchProperty = DependencyProperty.RegisterAttached("Catch", typeof(bool?), typeof(GlobalToolTips), new PropertyMetadata(null));

        public static bool? GetCatch(DependencyObject obj)
        {
            return obj.GetValue(CatchProperty) as bool?;
        }

        public static void SetCatch(DependencyObject obj, bool? value)
        {
            obj.SetValue(CatchProperty, value);
        }

        public static readonly DependencyProperty StatusBarTextProperty = DependencyProperty.RegisterAttached("StatusBarText", typeof(string), typeof(GlobalToolTips), new PropertyMetadata(null));

        public static string GetStatusBarText(DependencyObject obj)
        {
            return obj.GetValue(StatusBarTextProperty) as string;
        }

        public static void SetStatusBarText(DependencyObject obj, string value)
        {
            obj.SetValue(StatusBarTextProperty, value);
        }
    }
}
