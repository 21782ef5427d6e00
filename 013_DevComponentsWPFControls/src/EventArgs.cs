using System.Collections.Generic;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class AutoGeneratingColumnEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Data is fixed at construction, while handlers may replace ColumnDefinition.
        /// </summary>
        public AutoGeneratingColumnEventArgs(RoutedEvent routedEvent, ColumnDefinition columnDefinition, object data, object sender)
            : base(routedEvent, sender)
        {
            ColumnDefinition = columnDefinition;
            Data = data;
        }

        /// <summary>
        /// Gets or sets the column definition associated with the event arguments.
        /// </summary>
        public ColumnDefinition ColumnDefinition { get; set; }

        /// <summary>
        /// Gets the context Data used to generate the column definition.
        /// </summary>
        public object Data { get; private set; }
    }

    public class CommitEditEventArgs : RoutedEventArgs
    {
        public CommitEditEventArgs(RoutedEvent routedEvent, object oldValue, object newValue, object source)
            : base(routedEvent, source)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public class ColumnEventArgs : System.EventArgs
    {
        public ColumnEventArgs(ColumnDefinition column)
        {
            Column = column;
        }

        public ColumnDefinition Column { get; private set; }
    }

    /// <summary>
    /// Built for either one column, with the originating event args, or a list of columns. In the
    /// list form Column is null.
    /// </summary>
    public class ColumnRenderDataInvidatedEventArgs : ColumnEventArgs
    {
        public ColumnRenderDataInvidatedEventArgs(ColumnDefinition column, ColumnRenderDataInvlidatedReason reason, object originalEventArgs)
            : base(column)
        {
            OriginalEventArgs = originalEventArgs;
            Reason = reason;
        }

        public ColumnRenderDataInvidatedEventArgs(IList<ColumnDefinition> columns, ColumnRenderDataInvlidatedReason reason)
            : base(null)
        {
            Columns = columns;
            Reason = reason;
        }

        /// <summary>
        /// Will be null if the reason is something other than VisibilityChanged, IncludeRowHeaderChanged or RowHeaderWidthChanged.
        /// </summary>
        public object OriginalEventArgs { get; private set; }

        public ColumnRenderDataInvlidatedReason Reason { get; private set; }

        /// <summary>
        /// There can sometimes be more than one. When Reason is VisibilityChanged, for example, the 
        /// columns' visibility may have changed based on a change in ShowRowHeaders.
        /// </summary>
        public IList<ColumnDefinition> Columns { get; private set; }
    }

    public class EditEndingEventArgs : RoutedEventArgs
    {
        public EditEndingEventArgs(RoutedEvent routedEvent, EditEndingAction action, object source)
            : base(routedEvent, source)
        {
            PendingAction = action;
        }

        public EditEndingAction PendingAction { get; private set; }
    }

    /// <summary>
    /// NewItem is settable, so a handler can replace the item being initialised.
    /// </summary>
    public class InitializingNewItemEventArgs : RoutedEventArgs
    {
        public InitializingNewItemEventArgs(RoutedEvent routedEvent, object newItem, object source)
            : base(routedEvent, source)
        {
            NewItem = newItem;
        }

        public object NewItem { get; set; }
    }

    public class NewItemAddedEventArgs : RoutedEventArgs
    {
        public NewItemAddedEventArgs(RoutedEvent routedEvent, object newItem, object source)
            : base(routedEvent, source)
        {
            NewItem = newItem;
        }

        public object NewItem { get; private set; }
    }

    public class InvalidInputEventArgs : RoutedEventArgs
    {
        public InvalidInputEventArgs(RoutedEvent routedEvent, string invalidText, object source)
            : base(routedEvent, source)
        {
            InvalidText = invalidText;
        }

        public string InvalidText { get; private set; }
    }

    /// <summary>
    /// Provides information about ValueChanging events.
    /// </summary>
    public class ValueChangingEventArgs : RoutedEventArgs
    {
        public ValueChangingEventArgs(RoutedEvent routedEvent, object oldValue, object newValue, object source)
            : base(routedEvent, source)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Gets old value that is about to be replaced.
        /// </summary>
        public object OldValue { get; private set; }
        /// <summary>
        /// Gets the new value that is about to be executed.
        /// </summary>
        public object NewValue { get; private set; }
    }

}
