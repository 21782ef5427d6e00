/*
 * Runs one drag operation from a source element. A factory picks or reuses a handler by element
 * type, and DoDrag runs the blocking system drag loop with that handler's Data. A nested static
 * helper tracks the window or popup under the pointer so it can show, move or remove the drag
 * adorner. The helper holds process-wide state for a single current handler and temporarily forces
 * AllowDrop on the source window and on each entered window or popup, restoring the saved values
 * when cleared. For multi-window modes, a topmost transparent window spanning the virtual screen
 * hosts the adorner, and a 10 ms timer repositions it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace DevComponents.WPF.Controls
{
    public abstract class DragHandler
    {
        /// <summary>
        /// An explicit handler attached through DragDrop wins; otherwise the chain stops at the
        /// first type test that matches, so a control that would also match ItemsControl gets its
        /// own handler only because it is tested earlier.
        /// </summary>
        internal static DragHandler GetDragHandlerFor(UIElement dragSource, DependencyObject originalSource)
        {
            // An attached handler instance is reused across drags, so each call overwrites its
            // OriginalDragSource and DragSource.
            DragHandler returnValue = DragDrop.GetDragHandler(dragSource);
            if (returnValue == null)
            {
                if (dragSource is AdvTree)
                    returnValue = new AdvTreeDragHandler();
                else if (dragSource is AdvGrid)
                    returnValue = new AdvGridDragHandler();
                else if (dragSource is ColumnsPresenter)
                    returnValue = new ColumnsPresenterDragHandler();
                else if (dragSource is ItemsControl)
                    returnValue = new ItemsControlDragHandler();
            }

            // Elements with no attached handler and none of the listed types cannot start a drag.
            if (returnValue == null)
                return null;

            // OriginalDragSource is the element actually hit, which subclasses use to find the
            // dragged item (AdvGridDragHandler walks up from it to the row); DragSource is the
            // control that owns the drag.
            returnValue.OriginalDragSource = originalSource;
            returnValue.DragSource = dragSource;

            return returnValue;
        }

        #region Data property
        /// <summary>
        /// Gets the data that is being dragged.
        /// </summary>
        public abstract object Data { get; }
        #endregion

        #region DragComplete event
        /// <summary>
        /// Explicit add/remove over a private delegate; Delegate.Combine and Delegate.Remove accept
        /// a null field, so no subscriber check is needed here.
        /// </summary>
        EventHandler _DragComplete;
        /// <summary>
        /// Occurs when drag-and-drop operation is complete. 
        /// </summary>
        public event EventHandler DragComplete
        {
            add { _DragComplete = (EventHandler)Delegate.Combine(_DragComplete, value); }
            remove { _DragComplete = (EventHandler)Delegate.Remove(_DragComplete, value); }
        }
        #endregion

        #region DragInProcess property
        /// <summary>
        /// Gets a value indicating whether drag-and-drop operation is currently underway.
        /// </summary>
        public bool DragInProcess { get; private set; }
        #endregion

        #region DragAdorner property
        /// <summary>
        /// Gets or sets the IDragDropAdorner used by the current drag operation. 
        /// </summary>
        protected IDragDropAdorner DragAdorner { get; set; }
        #endregion

        #region OriginalDragSource property
        public DependencyObject OriginalDragSource { get; private set; }
        #endregion

        #region ActiveDropHandler property
        /// <summary>
        /// Gets or sets the drop handler for the underlaying drag-and-drop operation.
        /// </summary>
        public virtual DropHandler ActiveDropHandler { get; set; }
        #endregion

        #region DragSource property
        /// <summary>
        /// Gets the drag source.
        /// </summary>
        /// <value>The drag source.</value>
        public virtual UIElement DragSource { get; private set; }
        #endregion

        #region DropAction property
        /// <summary>
        /// Gets the drop action defined for the DragSource element.
        /// </summary>
        public virtual DropAction DropAction
        {
            get
            {
                // DragSource is null before GetDragHandlerFor and again after DoDrag's cleanup, so
                // Move is the fallback in those windows of time.
                if (DragSource == null)
                    return DropAction.Move;
                else
                    return DragDrop.GetDropAction(DragSource);
            }
        }
        #endregion

        #region DragAdornerDoesntReplaceDefaultCursor property
        /// <summary>
        /// Gets or sets a value indicating whether the dragAdorner will replace mouse cursor. Some
        /// applications will need this property set to true. One example is drag-and-drop inside
        /// DataGrid.
        /// </summary>
        public bool DragAdornerDoesntReplaceDefaultCursor { get; set; }
        #endregion

        #region RemoveDataFromSource virtual method
        /// <summary>
        /// Invoked by the framework remove item from the source object if it was moved (using MOVE action
        /// instead of COPY).
        /// </summary>
        protected internal virtual void RemoveDataFromSource() { }
        #endregion

        #region CreateAdorner method

        /// <summary>
        /// Use CreateAdorner(UIElement adornedElement) overload instead. Creates the default drag
        /// adorner that will be used on this drag-and-drop operation. It searches for the
        /// DragAdornerTemplate DependencyProperty. If that property is not set, no adorner is
        /// created. This method can be overriden by descendants in case they have their specific
        /// way to initialize adorner's logic.
        /// </summary>
        /// <returns>The initialized adorner instance or null.</returns>
        [Obsolete("Recommendation is to use CreateAdorner override which takes one UIElement as parameter.", false)]
        protected virtual IDragDropAdorner CreateAdorner()
        {
            // ShowAdorner still calls this overload, so the in-window adorner is attached to
            // DragSource itself.
            return CreateAdorner(DragSource);
        }

        /// <summary>
        /// Creates the default drag adorner that will be used on this drag-and-drop operation. It
        /// searches for the DragAdornerTemplate DependencyProperty. If that property is not set,
        /// no adorner is created. This method can be overriden by descendants in case they have
        /// their specific way to initialize adorner's logic.
        /// </summary>
        /// <returns>The initialized adorner instance or null.</returns>
        protected virtual IDragDropAdorner CreateAdorner(UIElement adornedElement)
        {
            // Returns null once DoDrag has cleared DragSource, so a late call after completion
            // creates nothing.
            if (DragSource == null)
                return null;

            // The template is always read from DragSource, even when adornedElement is the adorner
            // window's content, so both adorner modes use the source's template.
            DataTemplate adornerTemplate = DragDrop.GetDragAdornerTemplate(DragSource);
            if (adornerTemplate != null)
                return new TemplatedDragDropAdorner(adornedElement, adornerTemplate, Data)
                {
                    PositionOffset = new Point(2, 15)
                };

            return null;
        }
        #endregion

        #region OnDrag... methods

        /// <summary>
        /// Subclasses override this to drop cached state (AdvGridDragHandler resets its lazily
        /// computed Data) and must call base so DragComplete subscribers are notified.
        /// </summary>
        protected virtual void OnDragComplete()
        {
            if (_DragComplete != null)
                _DragComplete(this, EventArgs.Empty);
        }

        #endregion

        #region ShowAdorner method

        /// <summary>
        /// Creates the adorner lazily on the first call, and every later call only moves it; the
        /// position is taken relative to the adorned element.
        /// </summary>
        protected virtual void ShowAdorner(DragEventArgs e)
        {
            if (DragAdorner == null)
                DragAdorner = CreateAdorner();

            if (DragAdorner != null)
            {
                Point position = e.GetPosition(DragAdorner.AdornedElement);
                DragAdorner.SetPosition(position);
            }
        }
        #endregion

        #region RemoveAdorner method

        /// <summary>
        /// If DragAdorner != null, the adorner will be detached from its adorner layer. Otherwise
        /// this method doesn't do anything.
        /// </summary>
        protected void RemoveAdorner()
        {
            if (DragAdorner != null)
            {
                // Detaching and nulling lets the next ShowAdorner or timer tick build a fresh
                // adorner.
                DragAdorner.Detach();
                DragAdorner = null;
            }
        }
        #endregion

        #region DoDrag method

        internal void DoDrag()
        {
            // Reading Data here triggers lazy computation in subclasses; a null result cancels
            // before any shared state is changed.
            if (DragSource == null || Data == null)
                return;


            // Lets the handler replace the cursor while its adorner is visible; the matching
            // removal is in the finally block.
            DragSource.GiveFeedback += DragSource_GiveFeedback;

            // Any element still holding mouse capture from the mouse press is released before the
            // drag loop starts.
            if (Mouse.Captured != null)
                Mouse.Capture(null, CaptureMode.None);

            // Must happen before DoDragDrop because that call blocks until the drag ends;
            // SetCurrentDragHandler saves and forces the source window's AllowDrop and may open
            // the adorner window.
            this.DragInProcess = true;
            AdornerHelper.SetCurrentDragHandler(this);

            // The payload is stored under the library's own format name, so drop handlers read it
            // back from this handler rather than from foreign formats.
            DataObject dataObject = new DataObject(DragDrop.DataFormat.Name, this.Data);

            try
            {
                // All effects are offered; the effect actually shown is chosen per position by the
                // drop handler or window handlers. Any exception from the loop is discarded, and
                // cleanup still runs.
                System.Windows.DragDrop.DoDragDrop(this.DragSource, dataObject, System.Windows.DragDropEffects.All);
            }
            catch
            {
            }
            finally
            {
                // Clears the arrow cursor that DragSource_GiveFeedback may have forced.
                Mouse.OverrideCursor = null;
                DragInProcess = false;
                DragSource.GiveFeedback -= DragSource_GiveFeedback;

                // This has to run before DragSource is nulled, because ClearCurrentDragHandler
                // resolves the source window from DragSource to restore its AllowDrop.
                AdornerHelper.ClearCurrentDragHandler();

                // After a successful drop the drop handler has already cleared this property, so
                // this branch mainly covers cancelled drags, letting the drop handler remove its
                // adorner and event handlers.
                if (ActiveDropHandler != null)
                {
                    ActiveDropHandler.Abort();
                    ActiveDropHandler = null;
                }

                // After this, CreateAdorner returns null and DropAction falls back to Move until
                // the factory assigns a new source.
                DragSource = null;
                // Raised last, so subscribers see a fully reset handler.
                OnDragComplete();
            }
        }

        private void DragSource_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Keeps the system cursors when there is no adorner, when the current effect is None
            // (so the no-drop cursor still appears), or when the opt-out property is set.
            if (DragAdorner == null || e.Effects == System.Windows.DragDropEffects.None || DragAdornerDoesntReplaceDefaultCursor)
                return;

            // Once the pointer is outside every application window and the tracked popup, the
            // system cursor is left alone.
            if (!AdornerHelper.IsPointerOverWindow())
                return;

            // The adorner is the visual cue, so a plain arrow replaces the default move/copy
            // cursor.
            e.UseDefaultCursors = false;
            Mouse.OverrideCursor = Cursors.Arrow;
            e.Handled = true;
        }
        #endregion

        /// <summary>
        /// Static state means only one drag handler is tracked at a time; setting a new one clears
        /// the previous one first.
        /// </summary>
        private static class AdornerHelper
        {
            #region DragHandler.AdornerHelper class

            static DragHandler _CurrentDragHandler;
            static bool _ActiveWindowAllowsDrop = false;
            static bool _MainWindowAllowsDrop = false;
            static FrameworkElement _ActiveWindowOrPopup;
            static bool _LeavingActiveWindowOrPopup = false;

            static DispatcherTimer _AdornerUpdateTimer;
            static Window _AdornerWindow;


            static AdornerHelper()
            {
                // A class handler on PreviewDragEnter for every FrameworkElement is how the helper
                // notices the pointer entering any Window or Popup, before instance handlers run.
                EventManager.RegisterClassHandler(typeof(FrameworkElement), UIElement.PreviewDragEnterEvent, new DragEventHandler(ClassHandlePreviewDragEnter));
            }

            public static bool IsPointerOverWindow()
            {
                // Screen coordinates, converted below into each candidate element's own space.
                Point mousePos = MousePositionExtension.TrueCursorPosition();
                var popup = _ActiveWindowOrPopup as Popup;

                // A popup is not in Application.Current.Windows, so its child is tested
                // separately.
                if (popup != null)
                {
                    var popupElement = popup.Child;
                    if (popupElement.IsPointWithin(popupElement.PointFromScreen(mousePos)))
                        return true;
                }
                foreach (var window in Application.Current.Windows.OfType<Window>())
                {
                    // The adorner window covers the whole virtual screen and would match every
                    // position, so it is skipped.
                    if (window == _AdornerWindow)
                        continue;

                    // Windows with no UIElement descendant cannot contain the pointer for this
                    // test and are skipped.
                    var element = window.GetFirstDescendent<UIElement>();

                    if (element == null)
                        continue;

                    if (element.IsPointWithin(element.PointFromScreen(mousePos)))
                        return true;
                }

                return false;
            }

            /// <summary>
            /// Repeating the call with the same handler is a no-op, so AllowDrop is not saved
            /// twice.
            /// </summary>
            public static void SetCurrentDragHandler(DragHandler dragHandler)
            {
                if (_CurrentDragHandler == dragHandler)
                    return;

                if (_CurrentDragHandler != null)
                    ClearCurrentDragHandler();

                _CurrentDragHandler = dragHandler;
                Window window = Window.GetWindow(dragHandler.DragSource);
                if (window != null)
                {
                    _MainWindowAllowsDrop = window.AllowDrop;
                    window.AllowDrop = true;
                }

                // SingleWindowWithPopup and MultipleWindows both open the adorner window right
                // away; any other option keeps the adorner inside the source's window until a
                // foreign window is entered.
                MultiWindowSupportOption option = DragDrop.GetMultiWindowSupportOption(dragHandler.DragSource);
                if (option == MultiWindowSupportOption.SingleWindowWithPopup)
                    CreateAdornerWindow(false);
                else if (option == MultiWindowSupportOption.MultipleWindows)
                    CreateAdornerWindow(true);
            }

            /// <summary>
            /// Undoes SetCurrentDragHandler in reverse: timer, active window or popup, source
            /// window, adorner, adorner window. Each step checks for null, so calling it with
            /// nothing set does nothing.
            /// </summary>
            public static void ClearCurrentDragHandler()
            {
                if (_AdornerUpdateTimer != null)
                {
                    _AdornerUpdateTimer.Stop();
                    _AdornerUpdateTimer.Tick -= AdornerUpdateTimer_Tick;
                    _AdornerUpdateTimer = null;
                }

                if (_ActiveWindowOrPopup != null)
                {
                    RemoveActiveWindowOrPopupEventHandlers(_ActiveWindowOrPopup);
                    _ActiveWindowOrPopup.AllowDrop = _ActiveWindowAllowsDrop;
                    _ActiveWindowOrPopup = null;
                }

                if (_CurrentDragHandler != null)
                {
                    Window window = Window.GetWindow(_CurrentDragHandler.DragSource);
                    if (window != null)
                        window.AllowDrop = _MainWindowAllowsDrop;
                    _CurrentDragHandler.RemoveAdorner();
                    _CurrentDragHandler = null;
                }

                if (_AdornerWindow != null)
                {
                    _AdornerWindow.Close();
                    _AdornerWindow = null;
                }
            }

            private static void ClassHandlePreviewDragEnter(object sender, DragEventArgs e)
            {
                if (_CurrentDragHandler == null)
                    return;

                if (_ActiveWindowOrPopup == sender)
                {
                    // Re-entering the tracked window or popup cancels a DragLeave teardown still
                    // queued on the dispatcher.
                    _LeavingActiveWindowOrPopup = false;
                    return;
                }

                // Only Window and Popup senders change the tracked target; PreviewDragEnter from
                // any other element is ignored.
                FrameworkElement target = sender as Window;
                if (target == null)
                    target = sender as Popup;
                if (target == null)
                    return;

                // Moving from one window or popup to another restores the previous one's AllowDrop
                // and unhooks it before tracking the new one.
                if (_ActiveWindowOrPopup != null)
                {
                    _ActiveWindowOrPopup.AllowDrop = _ActiveWindowAllowsDrop;
                    RemoveActiveWindowOrPopupEventHandlers(_ActiveWindowOrPopup);
                }

                _ActiveWindowOrPopup = target;
                AddActiveWindowOrPopupEventHandlers(_ActiveWindowOrPopup);
                // The original value is saved before forcing AllowDrop to true, so drag events
                // reach the window even if the application turned drops off.
                _ActiveWindowAllowsDrop = _ActiveWindowOrPopup.AllowDrop;
                _ActiveWindowOrPopup.AllowDrop = true;

                // Inside the source's own window or popup the adorner is drawn in place; entering
                // any other one switches to the adorner window, which then stays open until
                // ClearCurrentDragHandler.
                if (_AdornerWindow == null)
                {
                    if (IsWindowOrPopupAncestorOfDragSource(target))
                    {
                        _CurrentDragHandler.ShowAdorner(e);
                    }
                    else
                        CreateAdornerWindow(false);
                }
            }

            private static bool IsWindowOrPopupAncestorOfDragSource(FrameworkElement windowOrPopup)
            {
                if (windowOrPopup is Window)
                    return windowOrPopup.IsAncestorOf(_CurrentDragHandler.DragSource);

                // A popup counts as an ancestor only through its Child; a popup with no child
                // returns false.
                UIElement element = ((Popup)windowOrPopup).Child;
                return element != null && element.IsAncestorOf(_CurrentDragHandler.DragSource);
            }

            /// <summary>
            /// Hooked to both PreviewDragEnter and PreviewDragOver; clearing the flag cancels a
            /// queued leave caused by crossing child elements inside the same window.
            /// </summary>
            private static void ActiveWindowOrPopup_PreviewDragOver(object sender, DragEventArgs e)
            {
                _LeavingActiveWindowOrPopup = false;

                if (_AdornerWindow == null)
                    _CurrentDragHandler.ShowAdorner(e);
            }

            /// <summary>
            /// DragLeave also fires when moving between child elements, so teardown is deferred to
            /// ContextIdle and runs only if no enter or over event cleared the flag first.
            /// </summary>
            private static void ActiveWindowOrPopup_DragLeave(object sender, DragEventArgs e)
            {
                _LeavingActiveWindowOrPopup = true;

                _ActiveWindowOrPopup.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        if (_LeavingActiveWindowOrPopup)
                        {
                            if (_CurrentDragHandler != null)
                            {
                                _LeavingActiveWindowOrPopup = false;
                                // An adorner hosted in the adorner window is not tied to this
                                // window, so it is kept.
                                if (_AdornerWindow == null)
                                    _CurrentDragHandler.RemoveAdorner();
                                RemoveActiveWindowOrPopupEventHandlers(_ActiveWindowOrPopup);
                                _ActiveWindowOrPopup.AllowDrop = _ActiveWindowAllowsDrop;
                                _ActiveWindowOrPopup = null;
                            }
                        }
                    }),
                    DispatcherPriority.ContextIdle
                );
            }

            /// <summary>
            /// Drop handlers mark DragEnter and DragOver handled, so this runs only where the
            /// pointer is over no drop target.
            /// </summary>
            private static void ActiveWindowOrPopup_DragEnterOrOver(object sender, DragEventArgs e)
            {
                e.Handled = true;

                // With RemoveItemWhenDroppedOutsideDragSource set, the effects are left as they
                // are, so a drop outside a target is accepted.
                if (DragDrop.GetRemoveItemWhenDroppedOutsideDragSource(_CurrentDragHandler.DragSource))
                    return;

                // Otherwise the no-drop effect is shown, and a drop handler whose target was just
                // left loses its adorner.
                e.Effects = System.Windows.DragDropEffects.None;
                if (_CurrentDragHandler.ActiveDropHandler != null)
                    _CurrentDragHandler.ActiveDropHandler.RemoveAdorner();
            }

            private static void ActiveWindowOrPopup_Drop(object sender, DragEventArgs e)
            {
                // Drop handlers mark PreviewDrop handled, so this only sees drops outside any
                // target; Copy leaves the source untouched.
                if (_CurrentDragHandler.DropAction != DropAction.Move)
                    return;

                _CurrentDragHandler.RemoveDataFromSource();
            }

            private static void AddActiveWindowOrPopupEventHandlers(FrameworkElement activeWindowOrPopup)
            {
                // The preview and leave handlers drive the in-window adorner, so they are not
                // needed once the adorner window exists.
                if (_AdornerWindow == null)
                {
                    activeWindowOrPopup.PreviewDragEnter += ActiveWindowOrPopup_PreviewDragOver;
                    activeWindowOrPopup.PreviewDragOver += ActiveWindowOrPopup_PreviewDragOver;
                    activeWindowOrPopup.DragLeave += ActiveWindowOrPopup_DragLeave;
                }

                activeWindowOrPopup.DragEnter += ActiveWindowOrPopup_DragEnterOrOver;
                activeWindowOrPopup.DragOver += ActiveWindowOrPopup_DragEnterOrOver;

                // Drop is hooked only for the remove-when-dropped-outside option, and the removal
                // below checks the same option.
                if (DragDrop.GetRemoveItemWhenDroppedOutsideDragSource(_CurrentDragHandler.DragSource))
                    activeWindowOrPopup.Drop += ActiveWindowOrPopup_Drop;
            }

            private static void RemoveActiveWindowOrPopupEventHandlers(FrameworkElement activeWindowOrPopup)
            {
                // Removing a handler that was never added is a no-op, so the remaining handlers
                // are detached without checks; _CurrentDragHandler must still be set for the
                // option lookup below.
                activeWindowOrPopup.PreviewDragEnter -= ActiveWindowOrPopup_PreviewDragOver;
                activeWindowOrPopup.PreviewDragOver -= ActiveWindowOrPopup_PreviewDragOver;
                activeWindowOrPopup.DragLeave -= ActiveWindowOrPopup_DragLeave;

                activeWindowOrPopup.DragEnter -= ActiveWindowOrPopup_DragEnterOrOver;
                activeWindowOrPopup.DragOver -= ActiveWindowOrPopup_DragEnterOrOver;
                if (DragDrop.GetRemoveItemWhenDroppedOutsideDragSource(_CurrentDragHandler.DragSource))
                    activeWindowOrPopup.Drop -= ActiveWindowOrPopup_Drop;
            }

            private static void CreateAdornerWindow(bool enableMultiWindowSupport)
            {
                // A topmost transparent window that is not activated spans all monitors, so the
                // adorner can follow the pointer over other windows without taking focus.
                _AdornerWindow = new TransparentWindow();
                _AdornerWindow.ShowInTaskbar = false;
                _AdornerWindow.Topmost = true;
                _AdornerWindow.Content = new Grid();
                _AdornerWindow.ShowActivated = false;
                _AdornerWindow.Width = SystemParameters.VirtualScreenWidth;
                _AdornerWindow.Height = SystemParameters.VirtualScreenHeight;
                _AdornerWindow.Top = SystemParameters.VirtualScreenTop;
                _AdornerWindow.Left = SystemParameters.VirtualScreenLeft;                

                // Any in-window adorner and the tracked window's handlers are removed, so from
                // here on only the timer moves the adorner.
                if (_CurrentDragHandler.DragAdorner != null)
                    _CurrentDragHandler.RemoveAdorner();

                if (_ActiveWindowOrPopup != null)
                    RemoveActiveWindowOrPopupEventHandlers(_ActiveWindowOrPopup);

                _AdornerWindow.Show();

                _AdornerUpdateTimer = new DispatcherTimer();
                // The timer polls the cursor every 10 ms because the adorner window receives no
                // drag events of its own.
                _AdornerUpdateTimer.Interval = TimeSpan.FromMilliseconds(10);
                _AdornerUpdateTimer.Tick += AdornerUpdateTimer_Tick;
                _AdornerUpdateTimer.Start();
            }

            private static void AdornerUpdateTimer_Tick(object sender, EventArgs e)
            {
                if (_CurrentDragHandler.DragAdorner == null)
                {
                    // On the first tick the adorner is built over the window's Grid; with no
                    // template, the timer stops and the drag continues with no adorner.
                    _CurrentDragHandler.DragAdorner = _CurrentDragHandler.CreateAdorner(_AdornerWindow.Content as FrameworkElement);
                    if (_CurrentDragHandler.DragAdorner == null)
                    {
                        _AdornerUpdateTimer.Stop();
                        return;
                    }
                }

                _CurrentDragHandler.DragAdorner.SetPosition(MousePositionExtension.TrueCursorPosition(_AdornerWindow));
            }
            #endregion
        }
    }
}
