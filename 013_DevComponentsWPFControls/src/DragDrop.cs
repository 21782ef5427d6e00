using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Defines dependency properties thwt enable drag-and-drop behavior within
    /// a FrameworkElement or application.
    /// </summary>
    public static class DragDrop
    {
        /// <summary>
        /// Private clipboard format name, so that drag data from this library is not confused with
        /// other applications' data.
        /// </summary>
        internal static DataFormat DataFormat = DataFormats.GetDataFormat("DevComponentsDragDropDataFormat12252010");

        /// <summary>
        /// True only after the mouse has moved past the drag threshold. Between mouse down and that
        /// point, _OriginalDragSource is set and this stays false.
        /// </summary>
        public static bool IsDragging
        {
            get { return _ActiveDragHandler != null && _OriginalDragSource == null; }            
        }

        #region Event Routing & Handlers        
                                
        #region DragDrop.Dropping
        // This attached event is handled by drop targets to provide a peek into what is about to occur before 
        // DragDrop.Drop events occur. Think of it like a preview drop event.
        public static readonly RoutedEvent DroppingEvent = EventManager.RegisterRoutedEvent("Dropping",
                                                                        RoutingStrategy.Bubble,
                                                                        typeof(DragDropEventHandler), typeof(DragDrop));
        #endregion
        #region DragDrop.Dropped
        // This attached event is handled by drop targets to determine when they should actually perform their drop action.
        public static readonly RoutedEvent DroppedEvent = EventManager.RegisterRoutedEvent("Dropped",
                                                                                           RoutingStrategy.Bubble,
                                                                                           typeof(DragDropEventHandler), typeof(DragDrop));
        #endregion        
        #endregion

        #region Auto Drag-Drop
        #region DragDrop.RemoveItemWhenDroppedOutsideDragSource

        // Intended to work when dragging between ItemsControl objects. When set, the dragged item is removed from
        // the drag source's items collection after it has been dropped on another target.

        public static readonly DependencyProperty RemoveItemWhenDroppedOutsideDragSourceProperty =
            DependencyProperty.RegisterAttached("RemoveItemWhenDroppedOutsideDragSource",
                                                typeof(bool), typeof(DragDrop),
                                                new UIPropertyMetadata(false));
        public static bool GetRemoveItemWhenDroppedOutsideDragSource(DependencyObject obj)
        {
            return (bool)obj.GetValue(RemoveItemWhenDroppedOutsideDragSourceProperty);
        }
        public static void SetRemoveItemWhenDroppedOutsideDragSource(DependencyObject obj, bool value)
        {
            obj.SetValue(RemoveItemWhenDroppedOutsideDragSourceProperty, value);
        }
        #endregion
        #region DragDrop.CapturesMouseOk

        // When the mouse is captured by another element than the drag source, a drag only starts
        // if the capturing element has this attribute set to true.

        public static readonly DependencyProperty CapturesMouseOkProperty =
            DependencyProperty.RegisterAttached("CapturesMouseOk",
                                                typeof(bool), typeof(DragDrop),
                                                new UIPropertyMetadata(false));
        public static bool GetCapturesMouseOk(DependencyObject obj)
        {
            return (bool)obj.GetValue(CapturesMouseOkProperty);
        }
        public static void SetCapturesMouseOk(DependencyObject obj, bool value)
        {
            obj.SetValue(CapturesMouseOkProperty, value);
        }
        #endregion        
        #region DragDrop.DropAction

        // Specifies the desired drop action for the drag source.  For instance, if you want a copy operation, specify copy.
        // It will typically be up to the drop target to honor that drop action.

        public static readonly DependencyProperty DropActionProperty =
            DependencyProperty.RegisterAttached("DropAction",
                                                typeof(DropAction), typeof(DragDrop), new PropertyMetadata(DropAction.Move));
        public static DropAction GetDropAction(DependencyObject obj)
        {
            return (DropAction)obj.GetValue(DropActionProperty);
        }
        public static void SetDropAction(DependencyObject obj, DropAction value)
        {
            obj.SetValue(DropActionProperty, value);
        }
        #endregion
        #region DragDrop.IsDragSource

        // When set to true on an object, the object will start a drag-drop operation when the left mouse button
        // is dragged on it.
        public static readonly DependencyProperty IsDragSourceProperty =
            DependencyProperty.RegisterAttached("IsDragSource",
                                                typeof(bool), typeof(DragDrop), new PropertyMetadata(false, (s, e) =>
                                                {
                                                    var element = (UIElement)s;
                                                    // The handler is added with handledEventsToo set to
                                                    // true, so a drag can start even when a control such
                                                    // as a button has already handled the mouse down.
                                                    if ((bool)e.NewValue == true)
                                                        element.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(DragSource_MouseLeftButtonDown), true);
                                                    else
                                                        element.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(DragSource_MouseLeftButtonDown));
                                                }));
        public static bool GetIsDragSource(UIElement obj)
        {
            return (bool)obj.GetValue(IsDragSourceProperty);
        }
        public static void SetIsDragSource(UIElement obj, bool value)
        {
            obj.SetValue(IsDragSourceProperty, value);
        }
        #endregion
        #region DragDrop.IsDropTarget

        // When set to true on an object, the object can act as a drop target in a drag and drop operation.
        public static readonly DependencyProperty IsDropTargetProperty =
            DependencyProperty.RegisterAttached("IsDropTarget",
                                                typeof(bool?), typeof(DragDrop),
                                                new UIPropertyMetadata(false, (s, e) =>
                                                {
                                                    bool? newValue = (bool?)e.NewValue;
                                                    UIElement element = (UIElement)s;

                                                    // true or null means 'true' for the purpose of this registration
                                                    if (newValue != null && newValue.Value == false)
                                                    {
                                                        element.ClearValue(UIElement.AllowDropProperty);
                                                        element.PreviewDragEnter -= DropTarget_DragEnter;
                                                    }
                                                    else
                                                    {
                                                        bool? oldValue = (bool?)e.OldValue;
                                                        // This stops the PreviewDragEnter handler from being
                                                        // attached twice when the value only changes between
                                                        // true and null.
                                                        if (oldValue != newValue)
                                                        {
                                                            // SetCurrentValue keeps any binding or local value
                                                            // on AllowDrop instead of replacing it.
                                                            element.SetCurrentValue(UIElement.AllowDropProperty, true);
                                                            element.PreviewDragEnter += DropTarget_DragEnter;
                                                        }
                                                    }
                                                }));
        public static bool? GetIsDropTarget(UIElement obj)
        {
            return (bool?)obj.GetValue(IsDropTargetProperty);
        }
        public static void SetIsDropTarget(UIElement obj, bool? value)
        {
            obj.SetValue(IsDropTargetProperty, value);
        }
        #endregion

        #endregion

        #region Adorners

        #region DragDrop.DragAdorner

        // This attribute provides what will be the template for the drag adorner.

        public static readonly DependencyProperty DragAdornerTemplateProperty =
            DependencyProperty.RegisterAttached("DragAdornerTemplate",
                                                typeof(DataTemplate), typeof(DragDrop));
        public static DataTemplate GetDragAdornerTemplate(DependencyObject obj)
        {
            return (DataTemplate)obj.GetValue(DragAdornerTemplateProperty);
        }
        public static void SetDragAdornerTemplate(DependencyObject obj, DataTemplate value)
        {
            obj.SetValue(DragAdornerTemplateProperty, value);
        }
        #endregion
        #region DragDrop.DropAdorner

        // This attribute provides what will be the template for the drop adorner.

        public static readonly DependencyProperty DropAdornerTemplateProperty =
            DependencyProperty.RegisterAttached("DropAdornerTemplate",
                                                typeof(DataTemplate), typeof(DragDrop));
        public static DataTemplate GetDropAdornerTemplate(DependencyObject obj)
        {
            return (DataTemplate)obj.GetValue(DropAdornerTemplateProperty);
        }
        public static void SetDropAdornerTemplate(DependencyObject obj, DataTemplate value)
        {
            obj.SetValue(DropAdornerTemplateProperty, value);
        }
        #endregion
        #endregion

        #region Drop-Drag and Drop Handlers

        #region DragDrop.DragHandler

        // This attribute can be used to provide the drag-drop system a means to get a 'drag handler' for the drag source object
        // you pass this aspect of your design a DragHandler, to prepare your data and give the underlying
        // system the necessary hooks and queries to do it's job and perform a drag drop operation.

        public static readonly DependencyProperty DragHandlerProperty =
            DependencyProperty.RegisterAttached("DragHandler",
                                                typeof(DragHandler), typeof(DragDrop));
        public static DragHandler GetDragHandler(DependencyObject obj)
        {
            return (DragHandler)obj.GetValue(DragHandlerProperty);
        }
        public static void SetDragHandler(DependencyObject obj, DragHandler value)
        {
            obj.SetValue(DragHandlerProperty, value);
        }
        #endregion
        #region DragDrop.DropHandler

        // This attribute can be used to provide the drag-drop system with a special 'drop handler' for certain drop targets.
        // You pass it a DropHandler only if you want to override the default drop handling provided by the
        // framework.

        public static readonly DependencyProperty DropHandlerProperty =
            DependencyProperty.RegisterAttached("DropHandler",
                                                typeof(DropHandler), typeof(DragDrop));
        public static DropHandler GetDropHandler(DependencyObject obj)
        {
            return (DropHandler)obj.GetValue(DropHandlerProperty);
        }
        public static void SetDropHandler(DependencyObject obj, DropHandler value)
        {
            obj.SetValue(DropHandlerProperty, value);
        }
        #endregion
        #endregion

        #region Misc. Attributions

        #region DragDrop.MultiWindowSupportOption

        #region MultiwindowSupportOption MultiWindowSupportOption
        public static readonly DependencyProperty MultiWindowSupportOptionProperty =
            DependencyProperty.RegisterAttached("MultiWindowSupportOption",
                                                typeof(MultiWindowSupportOption), typeof(DragDrop),
                                                new UIPropertyMetadata(MultiWindowSupportOption.Default));
        public static MultiWindowSupportOption GetMultiWindowSupportOption(DependencyObject obj)
        {
            return (MultiWindowSupportOption)obj.GetValue(MultiWindowSupportOptionProperty);
        }
        public static void SetMultiWindowSupportOption(DependencyObject obj, MultiWindowSupportOption value)
        {
            obj.SetValue(MultiWindowSupportOptionProperty, value);
        }
        #endregion

        #endregion

        #region DragDrop.RecieveAction

        // This value is intended to indicate the effect the drop target itself should have on the data being dragged onto it.
        
        public static readonly DependencyProperty RecieveActionProperty =
            DependencyProperty.RegisterAttached("RecieveAction",
                                                typeof(DropAction), typeof(DragDrop), new FrameworkPropertyMetadata(DropAction.Move));
        public static DropAction GetRecieveAction(DependencyObject obj)
        {
            return (DropAction)obj.GetValue(RecieveActionProperty);
        }
        public static void SetRecieveAction(DependencyObject obj, DropAction value)
        {
            obj.SetValue(RecieveActionProperty, value);
        }

        #endregion
        #endregion

        #region Drag-Drop Management

        /// <summary>
        /// Drag state is held in static fields, so only one drag can be in progress across the
        /// whole application at a time.
        /// </summary>
        private static DragHandler _ActiveDragHandler;
        private static DependencyObject _OriginalDragSource;
        private static Point _DragStartPosition;

        /// <summary>
        /// Gets called when dragging over a DropTarget.
        /// </summary>
        /// <param name="sender">The DropTarget which called.</param>
        /// <param name="e">Event arguments of the DragEnter event.</param>
        private static void DropTarget_DragEnter(object sender, DragEventArgs e)
        {
            // Keep the current Drop handler activated when the source is the current drag source.
            // Sometimes the mouse cursor goes over an element like the scrollbar within the
            // dragged ListBoxItem, which results in the PreviewDragEnter for that element.

            if (_ActiveDragHandler == null)
                return;

            // PreviewDragEnter raised by an element inside the drag source, such as a
            // scrollbar inside the dragged item, is ignored so the current drop handler stays
            // active.
            if (_ActiveDragHandler.DragSource != e.Source && e.Source is Visual && ((Visual)e.Source).IsDescendantOf(_ActiveDragHandler.DragSource))
                return;

            e.Handled = true;

            UIElement target = (UIElement)sender;

            // A null IsDropTarget makes an element accept drops only from itself as the drag
            // source; for any other source the drop is refused here.
            if (GetIsDropTarget(target) == null && target != _ActiveDragHandler.DragSource)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            if (_ActiveDragHandler.ActiveDropHandler != null)
            {
                // Re-entering the current target, or a target that resolves to the same handler,
                // keeps the existing handler so its visual cue is not rebuilt.
                if (_ActiveDragHandler.ActiveDropHandler.DropTarget == target)
                    return;

                DropHandler dropHandler = DropHandler.GetDropHandlerFor(target, _ActiveDragHandler);

                if (dropHandler == _ActiveDragHandler.ActiveDropHandler)
                    return;

                // The old handler is aborted first so it can remove its adorner before the new
                // handler takes over.
                _ActiveDragHandler.ActiveDropHandler.Abort();
                _ActiveDragHandler.ActiveDropHandler = dropHandler;
            }
            else
            {
                _ActiveDragHandler.ActiveDropHandler = DropHandler.GetDropHandlerFor(target, _ActiveDragHandler);
                e.Effects = (_ActiveDragHandler.ActiveDropHandler == null) ? DragDropEffects.None : _ActiveDragHandler.ActiveDropHandler.UpdateVisualCue(e.GetPosition(target));
            }                           
        }

        /// <summary>
        /// Gets called when the left mouse button has been pressed down to start a drag event.
        /// </summary>
        /// <param name="sender">The DragSource on which the event has been called.</param>
        /// <param name="e">Event arguments of the MouseDown event.</param>
        private static void DragSource_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ignores a new press while a drag is already pending or running.
            if (_ActiveDragHandler != null || _OriginalDragSource != null)
                return;

            // When another element holds mouse capture, the drag starts only if that element
            // allows it through CapturesMouseOk.
            if (Mouse.Captured != null && Mouse.Captured != sender && !GetCapturesMouseOk((DependencyObject)Mouse.Captured))
                return;

            _OriginalDragSource = (DependencyObject)e.OriginalSource;
            // Uses screen cursor coordinates so the threshold check still works if the element
            // moves or scrolls during the drag.
            _DragStartPosition = MousePositionExtension.TrueCursorPosition();

            AddDragSourceEventHandlers((UIElement)sender);
        }

        /// <summary>
        /// Gets called when the mouse is being dragged.
        /// </summary>
        /// <param name="sender">The DragSource on which the event has been called.</param>
        /// <param name="e">Event arguments for the PreviewMouseMove event.</param>
        private static void DragSource_MouseMove(object sender, MouseEventArgs e)
        {                        
            // A missed button-up, such as one released outside the element, is detected here and
            // the pending drag is cancelled.
            if (e.LeftButton != MouseButtonState.Pressed || _OriginalDragSource == null)
            {
                CancelDrag((UIElement)sender);
                return;
            }            
            e.Handled = true;            

            var currentPosition = MousePositionExtension.TrueCursorPosition();
            // The drag starts once either axis reaches the system minimum drag distance; a 1-pixel
            // jitter below that threshold is ignored.
            bool dragOccured = (Math.Abs(currentPosition.X - _DragStartPosition.X) >= SystemParameters.MinimumHorizontalDragDistance ||
                               Math.Abs(currentPosition.Y - _DragStartPosition.Y) >= SystemParameters.MinimumVerticalDragDistance);

            if (!dragOccured)
                return;

            var dragSource = (UIElement)sender;
            
            // The pre-drag handlers are removed before DoDrag runs, because DoDrag runs its own
            // drag loop until the drop completes.
            RemoveDragSourceEventHandlers(dragSource);
            _ActiveDragHandler = DragHandler.GetDragHandlerFor(dragSource, _OriginalDragSource);
            // It is cleared before DoDrag so that IsDragging reports true while the drag runs.
            _OriginalDragSource = null;

            if (_ActiveDragHandler != null)
            {
                _ActiveDragHandler.DoDrag();
                // DoDrag returns only when the drag has ended, so the active handler is cleared
                // here.
                _ActiveDragHandler = null;                
            }            
        }

        private static void DragSource_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            CancelDrag((UIElement)sender);
        }

        private static void DragSource_MouseLeave(object sender, MouseEventArgs e)
        {
            CancelDrag((UIElement)sender);
        }

        /// <summary>
        /// Resets only the pending state from mouse down; an active drag is left untouched.
        /// </summary>
        private static void CancelDrag(UIElement dragSource)
        {
            RemoveDragSourceEventHandlers(dragSource);
            _OriginalDragSource = null;
        }

        private static void AddDragSourceEventHandlers(UIElement source)
        {
            source.MouseLeftButtonUp += DragSource_MouseLeftButtonUp;
            source.MouseLeave += DragSource_MouseLeave;            
            source.PreviewMouseMove += DragSource_MouseMove;            
        }

        private static void RemoveDragSourceEventHandlers(UIElement source)
        {
            source.MouseLeftButtonUp -= DragSource_MouseLeftButtonUp;
            source.MouseLeave -= DragSource_MouseLeave;            
            source.PreviewMouseMove -= DragSource_MouseMove;            
        }
        #endregion
    }
}
