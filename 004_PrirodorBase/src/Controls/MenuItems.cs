/*
 * Defines an attached Tag property that holds a nullable MenuItemTag on any DependencyObject, read
 * and written through the static GetTag and SetTag accessors.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace Prirodor.Base.Controls
{
    public class MenuItems : DependencyObject
    {
        public static readonly DependencyProperty TagProperty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MenuItemTag? GetTag(DependencyObject obj)
        {
            // The as-cast yields null both when the property was never set and when it holds null.
            return obj.GetValue(TagProperty) as MenuItemTag?;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTag(DependencyObject obj, MenuItemTag? value)
        {
            obj.SetValue(TagProperty, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MenuItems()
        {
            // Null is the default, so objects without a tag read back null.
            TagProperty = DependencyProperty.RegisterAttached("Tag", typeof (MenuItemTag?), typeof (MenuItems),
                new PropertyMetadata(null));
        }
    }
}
