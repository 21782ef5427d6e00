using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public interface ICancelableItemsProvider : IItemsProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns whether cancelling succeeded.
        /// </summary>
        bool Cancel();
    }

    internal interface IColumnsOwner
    {
        event DependencyPropertyChangedEventHandler ColumnDefinitionsChanged;
        ColumnDefinitionCollection ColumnDefinitions { get; }
        ScrollViewer ScrollViewer { get; }
        bool IsSelectionFocusAware { get; }
        bool HighlightSelectedCellColumnHeader { get; }
        bool ShowPinnedColumnOrRowSeparator { get; }
        /// <summary>
        /// clear defaults to false, so existing sorts are kept unless the caller asks for them to
        /// be cleared.
        /// </summary>
        void SortByColumn(ColumnDefinition column, ListSortDirection direction, bool clear = false);
        bool CanGroup { get; }
    }

    internal interface IDeferCollectionChanged
    {
        /// <summary>
        /// Collection-change notices are held back until the returned object is disposed.
        /// </summary>
        IDisposable DeferCollectionChanged();
        void OnCollectionChanged(NotifyCollectionChangedEventArgs args);
    }

    public interface IDragDropAdorner
    {
        void Detach();
        void SetPosition(Point position);
        Point PositionOffset { get; set; }
        double Height { get; set; }
        double Width { get; set; }
        UIElement AdornedElement { get; }
    }

    public interface IEnumerableProvider
    {
        bool HasItems { get; }
        IEnumerable GetEnumerable();
    }

    internal interface IGroupHost : IItemsHost
    {
        CollectionViewGroupWrapper Group { get; }
    }

    internal interface IItemsControl : IItemsHost
    {
        DataTemplate ItemTemplate { get; set; }
        DataTemplateSelector ItemTemplateSelector { get; set; }
        Style ItemContainerStyle { get; set; }
        StyleSelector ItemContainerStyleSelector { get; set; }
    }

    public interface IItemsHost
    {
        bool IsItemItsOwnContainer(object item);
        FrameworkElement GetContainerForItem(object item);
        void PrepareContainer(FrameworkElement container, object item);
        void ClearContainer(FrameworkElement container);
        ItemContainerManager ItemContainerManager { get; }
        Panel ItemsHost { get; }
        ItemsCollection Items { get; }
        bool HasItems { get; }
        bool IsVirtualizing { get; }
        bool IsLoaded { get; }
    }

    public interface IItemsProvider : INotifyPropertyChanged
    {
        bool HasItems { get; }
        int Count { get; }
        /// <summary>
        /// Returns count items starting at index start, for paging within Count.
        /// </summary>
        IList GetRange(int start, int count);
    }

    public interface IPropertyGridPropertyValidator
    {
        /// <summary>
        /// A validation error message for the property; what a valid result looks like is left to
        /// implementers.
        /// </summary>
        string Validate(PropertyGridProperty property);
    }

    public interface IRootLineAdorner
    {
        void Attach();
        void Detatch();
        void Refresh();
    }

    internal interface ITableRow
    {
        bool HasCells { get; }
        double StackingHeight { get; }
        bool IsExpanded { get; }
        IEnumerable<ITableRow> Children { get; }
    }

    internal interface ITreedItemsControl : IItemsControl, IItemsHost
    {
        ColumnDefinitionCollection ColumnDefinitions { get; }
        ColumnDefinitionCollection EffectiveColumnDefinitions { get; }
        bool EnsureEffectiveColumnDefinitions(ColumnDefinitionCollection columns);
        int HierarchyLevel { get; }
    }

    internal interface IWeakElementHelper<T>
    {
        T Element { get; }
    }

    /// <summary>
    /// Weak keys compare by the item they refer to; IsAlive becomes false once the target has been
    /// collected.
    /// </summary>
    internal interface IWeakKey<T> : IEquatable<IWeakKey<T>>
    {
        T Item { get; }
        bool IsAlive { get; }
        bool IsNull { get; }
    }
}
