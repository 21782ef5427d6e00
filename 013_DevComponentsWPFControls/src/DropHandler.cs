using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Effects;

namespace DevComponents.WPF.Controls
{
    public abstract class DropHandler
    {
        /// <summary>
        /// The lookup order matches DragHandler.GetDragHandlerFor. Prepare runs only after
        /// DropTarget is assigned, because it subscribes to events on the target.
        /// </summary>
        internal static DropHandler GetDropHandlerFor(UIElement dropTarget, DragHandler dragHandler)
        {
            DropHandler returnValue = DragDrop.GetDropHandler(dropTarget);
            if (returnValue == null)
            {
                if (dropTarget is AdvTree)
                    returnValue = new AdvTreeDropHandler();
                else if (dropTarget is AdvGrid)
                    returnValue = new AdvGridDropHandler();
                else if (dropTarget is ColumnsPresenter)
                    returnValue = new ColumnsPresenterDropHandler();
                else if (dropTarget is ItemsControl)
                    returnValue = new ItemsControlDropHandler();
            }

            if (returnValue == null)
                return null;

            returnValue.DropTarget = dropTarget;
            returnValue.ActiveDragHandler = dragHandler;
            returnValue.Prepare();

            return returnValue;
        }

        #region Abstract methods
        /// <summary>
        /// Determines whether the data can be dropped at the given mouse position.
        /// </summary>
        protected internal abstract bool CanDrop(Point mousePosition);

        /// <summary>
        /// Performs the drop at the given mouse position.
        /// </summary>
        protected abstract void DoDrop(Point mousePosition);

        /// <summary>
        /// Updates the drop adorner for the given mouse position.
        /// </summary>
        protected abstract void UpdateAdorner(Point mousePosition);
        #endregion

        #region DropTarget property
        /// <summary>
        /// Gets or sets the element which is the target for the drag-and-drop operation.
        /// </summary>
        public virtual UIElement DropTarget { get; protected set; }
        #endregion

        #region ActiveDragHandler property
        /// <summary>
        /// Gets or sets the drag handler that was initiated for the drag and drop operation.
        /// </summary>
        protected internal DragHandler ActiveDragHandler { get; set; }
        #endregion

        #region Data property
        /// <summary>
        /// Gets the Data associated with the DragHandler.
        /// </summary>
        protected object Data
        {
            get
            {
                if (ActiveDragHandler == null)
                    return null;
                return ActiveDragHandler.Data;
            }
        }
        #endregion

        #region DropAdorner property
        /// <summary>
        /// Gets the current drop adorned. DropAdorner is only used internally by the DropTarget. For
        /// drag-drop action adorner you need to work with the DragAdorner.
        /// </summary>
        protected IDragDropAdorner DropAdorner { get; private set; }
        #endregion

        #region RecieveAction public property
        /// <summary>
        /// Gets a value from the DropTarget's RecieveAction dependency property.
        /// </summary>
        public virtual DropAction RecieveAction
        {
            get
            {
                if (DropTarget == null)
                    return DropAction.Move;
                return DragDrop.GetRecieveAction(DropTarget);
            }
        }
        #endregion

        #region Abort method
        /// <summary>
        /// Aborts the drag-and-drop operation.
        /// </summary>
        public void Abort()
        {
            OnDragComplete();
        }
        #endregion

        #region UpdateVisualCue method
        /// <summary>
        /// Updates the visual cue of the drop adorner.
        /// </summary>
        /// <param name="mousePosition">Mouse position related to the DropTarget.</param>
        /// <returns></returns>
        public virtual System.Windows.DragDropEffects UpdateVisualCue(Point mousePosition)
        {
            // Scrolling is checked before the drop test, so the Scroll flag can be added to the
            // Move or Copy effect.
            bool scrolling = DoScroll(mousePosition);
            bool canDrop = CanDrop(mousePosition);

            if (canDrop)
                ShowAdorner(mousePosition);
            else
                RemoveAdorner();

            return GetDragDropEffects(canDrop, scrolling);
        }
        #endregion

        #region Prepare
        /// <summary>
        /// Invokes RemoveAdorner (in case any adorner is still hanging around) and
        /// SetupEventHandlers.
        /// </summary>
        protected virtual void Prepare()
        {
            if (DropAdorner != null)
                RemoveAdorner();
            SetupEventHandlers();
        }
        #endregion

        #region CreateAdorner
        protected virtual IDragDropAdorner CreateAdorner()
        {
            DataTemplate adornerTemplate = DragDrop.GetDropAdornerTemplate(DropTarget);
            if (adornerTemplate != null)
                return new TemplatedDragDropAdorner(DropTarget, adornerTemplate, Data);

            return null;
        }

        #endregion

        #region ShowAdorner method
        /// <summary>
        /// Shows the drop-and-drop adorner.
        /// </summary>
        /// <param name="position">Position in coordinates related to Drop target.</param>
        protected void ShowAdorner(Point position)
        {
            if (DropAdorner == null)
                DropAdorner = CreateAdorner();

            if (DropAdorner != null)
                UpdateAdorner(position);
        }
        #endregion

        #region RemoveAdorner method
        /// <summary>
        /// Removes the drop-and-drop adorner.
        /// </summary>
        protected internal void RemoveAdorner()
        {
            if (DropAdorner != null)
            {
                DropAdorner.Detach();
                DropAdorner = null;
            }
        }
        #endregion

        #region DoScroll method

        /// <summary>
        /// It checks if the control (scrollable content) needs to be scrolled and invokes the
        /// scrolling. If scrolling is needed and performed it returns true.
        /// </summary>
        protected virtual bool DoScroll(System.Windows.Point mousePosition)
        {
            return false;
        }
        #endregion

        #region OnDragComplete method

        /// <summary>
        /// Invokes RemoveAdorner, CleanUpEventHandlers and sets the DropTarget property to null.
        /// </summary>
        protected virtual void OnDragComplete()
        {
            // The handler can finish twice, from a drop and then from the drag handler's Abort.
            // The null DropTarget marks it as already done.
            if (DropTarget == null)
                return;

            RemoveAdorner();
            CleanUpEventHandlers();
            DropTarget = null;

            // The handler detaches itself from the drag only if it is still the active one, so a
            // handler that was already replaced is left alone.
            if (ActiveDragHandler.ActiveDropHandler == this)
                ActiveDragHandler.ActiveDropHandler = null;
        }
        #endregion

        #region OnDropping method

        protected virtual void OnDropping(DragDropRoutedEventArgs args)
        {
            DropTarget.RaiseEvent(args);
        }
        #endregion

        #region OnDropped method

        protected virtual void OnDropped(DragDropRoutedEventArgs args)
        {
            DropTarget.RaiseEvent(args);
        }
        #endregion

        #region DropTarget_Drop method

        private void DropTarget_PreviewDrop(object sender, DragEventArgs e)
        {
            e.Handled = true;
            Point position = e.GetPosition(DropTarget);

            DragDropRoutedEventArgs args = new DragDropRoutedEventArgs(DragDrop.DroppingEvent, Data, DropTarget, position);
            OnDropping(args);
            // A handled Dropping event cancels the whole drop: nothing is inserted or removed,
            // Dropped is not raised, and the handler stays attached.
            if (args.Handled)
                return;

            DoDrop(position);

            // here we want to remove data from source...
            DragHandler dragHandler = ActiveDragHandler;
            // A drop back onto the source is treated as a reorder. DoDrop is assumed to have
            // handled it, so no removal happens here. Otherwise data is removed only when neither
            // side asks for Copy.
            if (DropTarget != dragHandler.DragSource)
                if (dragHandler.DropAction != DropAction.Copy && RecieveAction != DropAction.Copy)
                    dragHandler.RemoveDataFromSource();

            OnDropped(new DragDropRoutedEventArgs(DragDrop.DroppedEvent, Data, DropTarget, position));
            OnDragComplete();
        }
        #endregion

        #region DropTarget_DragOver method

        private void DropTarget_PreviewDragOver(object sender, DragEventArgs e)
        {
            Point mousePosition = DropTarget.TrueCursorPosition();
            e.Effects = UpdateVisualCue(mousePosition);
            e.Handled = true;
        }
        #endregion

        #region DropTarget_PreviewDragLeave method
        private void DropTarget_PreviewDragLeave(object sender, System.Windows.DragEventArgs e)
        {
            e.Handled = true;
            Point mousePosition = DropTarget.TrueCursorPosition();

            // PreviewDragLeave also fires when the pointer moves onto a child. The handler is
            // aborted only when the pointer is outside the target's render bounds.
            if (mousePosition.X < 0 || mousePosition.Y < 0 || mousePosition.X > DropTarget.RenderSize.Width || mousePosition.Y > DropTarget.RenderSize.Height)
            {
                Abort();
                return;
            }

            e.Effects = UpdateVisualCue(mousePosition);
        }
        #endregion

        #region DropTarget_Drag method

        private void DropTarget_Drag(object sender, DragEventArgs e)
        {
            e.Handled = true;
            // The bubbling DragEnter and DragOver events always report the drop as allowed,
            // overriding child elements. The real cue is computed in PreviewDragOver.
            e.Effects = GetDragDropEffects(true, false);
        }
        #endregion

        #region GetDragDropEffects method

        private System.Windows.DragDropEffects GetDragDropEffects(bool canDrop, bool scrolling)
        {
            System.Windows.DragDropEffects returnValue;
            // Move needs both the source and the target to allow Move. For example, source Move
            // with target Copy gives Copy, and adding scrolling gives Copy | Scroll.
            if (!canDrop)
                returnValue = System.Windows.DragDropEffects.None;
            else if (RecieveAction == DropAction.Move && ActiveDragHandler.DropAction == DropAction.Move)
                returnValue = System.Windows.DragDropEffects.Move;
            else
                returnValue = System.Windows.DragDropEffects.Copy;

            if (scrolling)
                returnValue |= System.Windows.DragDropEffects.Scroll;

            return returnValue;
        }
        #endregion

        #region CleanUpEventHandlers method

        private void CleanUpEventHandlers()
        {
            DropTarget.DragOver -= DropTarget_Drag;
            DropTarget.DragEnter -= DropTarget_Drag;
            DropTarget.PreviewDragOver -= DropTarget_PreviewDragOver;
            DropTarget.PreviewDrop -= DropTarget_PreviewDrop;
            DropTarget.PreviewDragLeave -= DropTarget_PreviewDragLeave;
        }
        #endregion

        #region SetupEventHandlers method

        private void SetupEventHandlers()
        {
            DropTarget.DragOver += new System.Windows.DragEventHandler(DropTarget_Drag);
            DropTarget.DragEnter += new System.Windows.DragEventHandler(DropTarget_Drag);

            DropTarget.PreviewDragOver += new System.Windows.DragEventHandler(DropTarget_PreviewDragOver);
            DropTarget.PreviewDrop += new System.Windows.DragEventHandler(DropTarget_PreviewDrop);
            DropTarget.PreviewDragLeave += new System.Windows.DragEventHandler(DropTarget_PreviewDragLeave);
        }
        #endregion
    }
}
