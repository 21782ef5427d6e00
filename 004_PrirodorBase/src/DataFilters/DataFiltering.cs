using System;
using System.Windows;

namespace Prirodor.Base.DataFilters
{
    /// <summary>
    /// Attached properties and a routed event that let a filter popup be opened, closed and
    /// observed from XAML on any element.
    /// </summary>
    public class DataFiltering : DependencyObject
    {
        /// <summary>
        /// Holds the item type whose members the filters work on; defaults to null when unset.
        /// </summary>
        public static readonly DependencyProperty ObjectTypeProperty =
            DependencyProperty.RegisterAttached("ObjectType", typeof(Type), typeof(DataFiltering), new PropertyMetadata(null));

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(DataFiltering),
                new PropertyMetadata(false, OnIsOpenChanged));

        public static readonly RoutedEvent IsOpenChangedEvent = EventManager.RegisterRoutedEvent(
            "IsOpenChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DataFiltering));


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Type GetObjectType(DependencyObject obj)
        { return obj.GetValue(ObjectTypeProperty) as Type; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetObjectType(DependencyObject obj, Type value)
        { obj.SetValue(ObjectTypeProperty, value); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetIsOpen(DependencyObject obj)
        { return (bool)obj.GetValue(IsOpenProperty); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetIsOpen(DependencyObject obj, bool value)
        { obj.SetValue(IsOpenProperty, value); }


        /// <summary>
        /// Non-UIElement targets are skipped silently, so handlers are only attached where the
        /// event can be raised.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddIsOpenChangedHandler(DependencyObject d, RoutedEventHandler handler)
        { (d as UIElement)?.AddHandler(IsOpenChangedEvent, handler); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RemoveIsOpenChangedHandler(DependencyObject d, RoutedEventHandler handler)
        { (d as UIElement)?.RemoveHandler(IsOpenChangedEvent, handler); }

        /// <summary>
        /// Flips the current value; the change callback then raises IsOpenChanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ToggleIsOpen(DependencyObject obj)
        { SetIsOpen(obj, !GetIsOpen(obj)); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // IsOpen changes raise a bubbling IsOpenChanged event so ancestors can react; the cast
            // assumes the attached property is only set on UIElements and throws otherwise.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(IsOpenChangedEvent);
            ((UIElement)d).RaiseEvent(newEventArgs);
        }
    }
}
