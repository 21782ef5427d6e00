/*
 * Attaches a row filter panel to a DevComponents AdvGrid through two attached properties. Setting
 * ObjectType puts a DataFilter into the grid's TopContent, and that filter's Data is bound to the
 * grid's ItemsSource. IsOpen drives the panel's visibility through a binding. Each change of
 * IsOpen also raises the bubbling IsOpenChanged routed event from the element, so its ancestors
 * can react. ToggleIsOpen flips IsOpen, and that change reaches the panel and the event by the
 * same path.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevComponents.WPF.Controls;

namespace Prirodor.Base.DataFilters
{
    public class DataFiltering : DependencyObject
    {
        /// <summary>
        /// Holds the item type whose members the filters work on; defaults to null when unset.
        /// Set on an AdvGrid, it places the grid's data filter above its rows.
        /// </summary>
        public static readonly DependencyProperty ObjectTypeProperty =
            DependencyProperty.RegisterAttached("ObjectType", typeof(Type), typeof(DataFiltering), new PropertyMetadata(null, OnObjectTypeChanged));

        /// <summary>
        /// Defaults to false, so a newly attached filter starts hidden. Every change goes through
        /// OnIsOpenChanged.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(DataFiltering),
                new PropertyMetadata(false, OnIsOpenChanged));

        /// <summary>
        /// Bubble routing means the event is raised on the element itself and then travels up
        /// through its ancestors.
        /// </summary>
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
        /// Handlers are attached only when d is a UIElement; for any other DependencyObject the
        /// call does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddIsOpenChangedHandler(DependencyObject d, RoutedEventHandler handler)
        { (d as UIElement)?.AddHandler(IsOpenChangedEvent, handler); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RemoveIsOpenChangedHandler(DependencyObject d, RoutedEventHandler handler)
        { (d as UIElement)?.RemoveHandler(IsOpenChangedEvent, handler); }

        /// <summary>
        /// The write goes through SetIsOpen, so a toggle also fires OnIsOpenChanged and the routed
        /// event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ToggleIsOpen(DependencyObject obj)
        { SetIsOpen(obj, !GetIsOpen(obj)); }

        /// <summary>
        /// The data filter above an AdvGrid's rows filters the view of the grid's items and shows
        /// while the grid's IsOpen is set; it reads the row type from the grid when loaded. A grid
        /// gets one filter only, however often its row type is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnObjectTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as AdvGrid;
            // Clearing ObjectType to null returns here, so an existing filter stays in place.
            if (grid == null || e.NewValue == null || grid.TopContent is DataFilter)
                return;

            var filter = new DataFilter();
            // The binding names the property, so replacing the grid's ItemsSource later also
            // updates the filter's Data.
            filter.SetBinding(DataFilter.DataProperty, new Binding(nameof(AdvGrid.ItemsSource)) { Source = grid });
            // The path is built from the DependencyProperty object rather than a string, so the
            // attached IsOpen on the grid resolves. The converter turns the bool into a Visibility
            // value.
            filter.SetBinding(UIElement.VisibilityProperty, new Binding { Source = grid, Path = new PropertyPath(IsOpenProperty), Converter = BooleanToVisibilityConverter.Default });
            grid.TopContent = filter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The hard cast means IsOpen must only be set on UIElements; any other target throws
            // InvalidCastException here.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(IsOpenChangedEvent);
            ((UIElement)d).RaiseEvent(newEventArgs);
        }
    }
}
