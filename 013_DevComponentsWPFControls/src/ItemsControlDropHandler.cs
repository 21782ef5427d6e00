namespace DevComponents.WPF.Controls
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Drop handler for items controls such as <see cref="ListView"/> and <see cref="DataGrid"/>.
    /// </summary>
    public class ItemsControlDropHandler : DropHandler
    {
        private System.Windows.Controls.Panel _ItemsHostPanel;

        private ScrollViewer _ScrollViewer;

        private AutoScrollHelper _AutoScrollHelper;

        /// <summary>
        /// -1 is not a valid Orientation value. It marks the orientation as not yet computed, so
        /// the first read calls GetOrientation and caches the result.
        /// </summary>
        private System.Windows.Controls.Orientation _Orientation = (System.Windows.Controls.Orientation)(-1);

        private bool _HasScrollViewer = true;

        /// <summary>
        /// Minimum distance, in device independent pixels, from the edge of the scroll viewer at which auto-scrolling starts.
        /// </summary>
        protected int _MinScrollBuffer = 16;

        private System.Windows.UIElement _BoundsTestableElement;

        private System.Windows.Controls.ItemsControl ItemsControl
        {
            get { return (System.Windows.Controls.ItemsControl)DropTarget; }
        }

        /// <inheritdoc/>
        protected override void OnDragComplete()
        {
            // An auto-scroll still running after the drag ends is stopped here, before base
            // completion.
            if (_AutoScrollHelper != null && _AutoScrollHelper.IsScrolling)
            {
                _AutoScrollHelper.Stop();
            }

            base.OnDragComplete();
        }

        /// <summary>
        /// Gets the orientation of the target collection.
        /// </summary>
        protected System.Windows.Controls.Orientation Orientation
        {
            get
            {
                if (_Orientation == (System.Windows.Controls.Orientation)(-1))
                {
                    _Orientation = GetOrientation();
                }

                return _Orientation;
            }
        }

        /// <inheritdoc/>
        protected override IDragDropAdorner CreateAdorner()
        {
            IDragDropAdorner adorner = base.CreateAdorner();
            // The built-in insertion marker is used only when the base implementation supplies
            // none.
            if (adorner == null)
            {
                // here there are opportunities... if this adorner doesn't meet requirements
                // in some case it's expected that the consumer would have already supplied
                // a custom one as per above virtual _base_ implementation... else
                // override here... KISME.
                adorner = new InsertionAdorner(DropTarget, Orientation);
            }
            return adorner;
        }

        /// <inheritdoc/>
        protected override void UpdateAdorner(System.Windows.Point mousePosition)
        {
            System.Windows.UIElement refContainer;
            System.Windows.Point position;
            int insertionIndex = GetInsertionIndex(mousePosition, out position, out refContainer);
            
            if( insertionIndex >= 0 )
            {
                // note, container should exactly represent the abstract hit test, but not currently using this 
                // component. using visual layout. Also, 100% reliant on client derived handler for any non WPF layouts.
                UIElement boundsTestableElement = GetBoundsTestableElement();
                
                // if necessary, translate to the proper coordinate space for the presenter displaying the adorner.
                var boundsRelativeElementPosition = boundsTestableElement.TranslatePoint(new Point(), ItemsControl);
                
                // For the empty-list and fallback paths, the position is not relative to a
                // container, so it is shifted by the bounds element's offset within the items
                // control.
                if (refContainer == null)
                {
                    // if the reference container is null, we need to offset the insertion position to the reference panel.
                    position.Offset(boundsRelativeElementPosition.X, boundsRelativeElementPosition.Y);
                }

                if (Orientation == System.Windows.Controls.Orientation.Vertical)
                {
                    // A marker outside the bounds element along the orientation (for example under
                    // the last row but beyond the presenter) means no valid insertion, so the
                    // adorner is removed.
                    if (position.Y < boundsRelativeElementPosition.Y || position.Y - boundsRelativeElementPosition.Y > boundsTestableElement.RenderSize.Height)
                    {
                        insertionIndex = -1;
                    }
                    else
                    {
                        // The marker spans the reference container, or the whole bounds element
                        // when there is none.
                        DropAdorner.Width = refContainer != null ? refContainer.RenderSize.Width : boundsTestableElement.RenderSize.Width;
                    } 
                }
                else
                {
                    if (position.X < boundsRelativeElementPosition.X || position.X - boundsRelativeElementPosition.X > boundsTestableElement.RenderSize.Width)
                    {
                        insertionIndex = -1;
                    }
                    else
                    {
                        DropAdorner.Height = refContainer != null ? refContainer.RenderSize.Height : boundsTestableElement.RenderSize.Height; 
                    }
                }
            }
            if( insertionIndex >= 0 )
            {
                DropAdorner.SetPosition( position );
            }
            else
            {
                // removes the adorner... and since no buffer zone applied, avoids unnecessary visual clutter.
                RemoveAdorner();
            }
        }

        /// <inheritdoc/>
        protected override void DoDrop(System.Windows.Point mousePosition)
        {
            bool sameComponentDrag = ActiveDragHandler.DragSource == DropTarget;

            dynamic targetList = null;    
            var itemsControl = (System.Windows.Controls.ItemsControl)DropTarget;

            // if itemsource is null then you are binding against a BindingListCollectionView such as a datagrid.
            // so we've reverted to the logic that was used originally without direct reference to itemsource or individual items. 
            targetList = itemsControl.ItemsSource ?? itemsControl.Items;

            int insertIndex = GetInsertionIndex(mousePosition);

            dynamic targetData = Data;
            
            // A dropped collection is inserted element by element rather than as one item. A
            // string is treated as a single item.
            bool asGroup = Data is System.Collections.IEnumerable && !(Data is string);

            if(sameComponentDrag )
            {
                if (asGroup)
                {
                    foreach (dynamic data in (IEnumerable)Data)
                    {
                        // Each later item of a group goes one slot after the previous, so the
                        // group stays contiguous in drag order.
                        MoveItemWithin(targetList, insertIndex++, data);
                    }
                }
                else
                { 
                    MoveItemWithin(targetList, insertIndex, targetData);
                }
            }
            else
            {
                if (!asGroup && !sameComponentDrag)
                {
                    targetList.Insert(insertIndex, targetData);

                    var draggedElement = itemsControl.ItemContainerGenerator.ContainerFromItem(Data) as FrameworkElement;
                    if (draggedElement != null)
                    {
                        // ensure the newly added item is visible to the end user.
                        draggedElement.BringIntoView();
                    }
                }   
                else
                {
                    FrameworkElement draggedElement = null;

                    object lastElement = null;
                    // Items are inserted in enumeration order at increasing indices. Only the last
                    // inserted item is scrolled into view.
                    foreach (dynamic data in (IEnumerable)Data)
                    {
                        targetList.Insert(insertIndex++, data);
                        // track the last element inserted.
                        lastElement = data;
                    }

                    if (lastElement != null)
                    {
                        draggedElement = itemsControl.ItemContainerGenerator.ContainerFromItem(lastElement) as FrameworkElement;
                        if (draggedElement != null)
                        {
                            // as per default behavior... bring the last item into view.
                            draggedElement.BringIntoView();
                        }
                    }
                } 
            }
        }

        /// <inheritdoc/>
        protected internal override bool CanDrop(System.Windows.Point mousePosition)
        {
            if (Data == null)
                return false;

            if (DropTarget == null)
                return false;

            // Type checks apply only when ItemsSource is bound. The bound collection must be a
            // list, and every dropped element, or the single datum, must be an instance of its
            // member type. Without a binding, only the bounds test below applies.
            if (((System.Windows.Controls.ItemsControl)DropTarget).ItemsSource != null)
            {
                var destCollection = ((System.Windows.Controls.ItemsControl)DropTarget).ItemsSource;
                if (!destCollection.GetType().IsList())
                    return false;

                var destinationCollectionMemberType = destCollection.GetType().GetCollectionMemberType();
                
                // add check to handle cases where an item is not being dropped on bindable lists. (usually results from drag from non wpf application)
                if ( Data is IEnumerable && !(Data is string) )
                {
                    if ( ((IEnumerable)Data).Cast<object>().Any( dataItem => !destinationCollectionMemberType.IsInstanceOfType( dataItem ) ) )
                        return false;
                }
                else if (!destinationCollectionMemberType.IsInstanceOfType(Data))
                {
                    return false;
                }
            }

            // since DevComponents - WPF is providing the drag drop framework... as long as the items control
            // itself is capable of drag and drop is is supported, even if items source is not specified.

            // ensure that the drop is over the drop target
            System.Windows.UIElement element = GetBoundsTestableElement();
            System.Windows.Point position = ItemsControl.TranslatePoint(mousePosition, element);
            // The left and top edges are inclusive and the right and bottom edges exclusive, in
            // the bounds element's coordinates.
            if (position.Y >= 0 && position.Y < element.RenderSize.Height && position.X >= 0 && position.X < element.RenderSize.Width)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the auto-scroll timer interval.
        /// </summary>
        /// <param name="distanceFromEdge">The distance, in device independent pixels, from the edge of the scroll viewer.</param>
        /// <param name="maxDistance">The maximun distance, in device independent pixels, for scrolling.</param>
        /// <returns>The suggested timer interval, in milliseconds, for the auto scroll timer.</returns>
        protected virtual int GetScrollTimerInterval(double distanceFromEdge, double maxDistance)
        {
            // The interval scales linearly with distance from the edge, from 0 at the edge up to
            // 300 ms at maxDistance. Example: distance 8 with max 16 gives 150 ms. The result is
            // floored at 25 ms, so scrolling is fastest near the edge. maxDistance of 0 yields
            // NaN.
            double interval = 300.0 * (1.0 - ((maxDistance - distanceFromEdge) / maxDistance));

            return (int)Math.Max(interval, 25.0);
        }

        /// <inheritdoc/>
        protected override bool DoScroll(System.Windows.Point mousePosition)
        {
            // check to see if the distance between the point and the edge of the scroll viewer
            // is less than the buffer, if so, scroll the list.
            if( _AutoScrollHelper == null )
            {
                // With no scroll viewer, auto-scroll is off, and the helper is not created, so the
                // lookup is retried on later calls.
                var sv = GetScrollViewer();
                if( sv == null )
                    return false;
                _AutoScrollHelper = new AutoScrollHelper(sv, Orientation);
            }
            // can't use the _MinScrollBuffer since the item might be larger, must use
            // half of it's length.
            double buffer = _MinScrollBuffer;
            System.Windows.UIElement element = GetContainerAt(mousePosition);
            if (element != null)
            {
                buffer = Math.Max((double)_MinScrollBuffer, element.RenderSize.Height * 0.5);
            }
            return _AutoScrollHelper.DoScroll(mousePosition, buffer);
        }

        /// <summary>
        /// Gets the element whose bounds are used to test whether a position lies within the drop target.
        /// </summary>
        private System.Windows.UIElement GetBoundsTestableElement()
        {
            // The result is cached for the handler's lifetime. The order of preference is the
            // ScrollContentPresenter, then the items host panel, then the items control.
            if (_BoundsTestableElement != null)
            {
                return _BoundsTestableElement;
            }
            var sv = GetScrollViewer();
            if (sv != null)
            {
                // scroller content presenter is compatible with WPFT Grid, DataGrid and has been compatible with 
                // DevComponents GridEx for a while... going with SCP, but remember this if there are subtle
                // bounds related problems in the library implementation going fwd for these types of controls.
                _BoundsTestableElement = sv.GetFirstDescendent<ScrollContentPresenter>();
            }
            if (_BoundsTestableElement == null)
            {
                _BoundsTestableElement = GetPanel();
            }
            if (_BoundsTestableElement == null)
            {
                _BoundsTestableElement = ItemsControl;
            }
            return _BoundsTestableElement;
        }

        /// <summary>
        /// Gets the scroll viewer to the target items control.
        /// </summary>
        /// <returns>The associated scroll viewer or null if no scroll viewer is found.</returns>
        private System.Windows.Controls.ScrollViewer GetScrollViewer()
        {
            // A failed lookup is remembered, so later calls skip the visual tree search.
            if (!_HasScrollViewer)
                return null;

            if (_ScrollViewer != null)
                return _ScrollViewer;

            var tgt = ItemsControl;
            var panel = GetPanel();
            if (panel != null)
            {
                _ScrollViewer = panel.GetVisualParent<ScrollViewer>();
                // if a scroller viewer was found, verify that it is an ancestor of the items control instead of a peer such
                // as within a flowdocumentscrollviewer
                if (_ScrollViewer != null && !_ScrollViewer.IsDescendantOf(tgt))
                {
                    _ScrollViewer = null;
                }
            }
            _HasScrollViewer = (_ScrollViewer != null);
            return _ScrollViewer;
        }

        private System.Windows.Controls.Panel GetPanel()
        {
            if( _ItemsHostPanel == null )
            {
                _ItemsHostPanel = ItemsControl.GetItemsHost();
            }
            return _ItemsHostPanel;
        }

        /// <summary>
        /// Gets the orientation of the items control.
        /// </summary>
        /// <returns>The orientation of the items control.</returns>
        protected virtual Orientation GetOrientation()
        {
            var panel = GetPanel();
            if (panel != null)
            {
                // Checked before StackPanel, so column presenters always count as horizontal.
                if (panel is ColumnsPresenterPanel)
                {
                    return Orientation.Horizontal;
                }
                if (panel is StackPanel)
                {
                    return ((StackPanel)panel).Orientation;
                }
                if (panel is WrapPanel)
                {
                    return ((WrapPanel)panel).Orientation;
                }
            }

            // default orientation is vertical
            return Orientation.Vertical;
        }

        /// <summary>
        /// Gets the insertion index within the target items control.
        /// </summary>
        /// <param name="position">The position relative to the target items control.</param>
        /// <returns>The insertion index at the position in the target items control.</returns>
        protected virtual int GetInsertionIndex(System.Windows.Point position)
        {
            System.Windows.Point insertionPosition;
            System.Windows.UIElement referenceContainer;
            System.Windows.Controls.Dock relativeInsertPosition;
            return GetInsertionIndex( position, out insertionPosition, out referenceContainer, out relativeInsertPosition );
        }

        /// <summary>
        /// Gets the insertion index within the target items control.
        /// </summary>
        /// <param name="position">The position relative to the target items control.</param>
        /// <param name="insertionPosition">The relative position of the container at the insertion index.</param>
        /// <param name="referenceContainer">The container that is at the insertion index or null if the insertion index points to a new container.</param>
        /// <returns>The insertion index at the position in the target items control.</returns>
        protected virtual int GetInsertionIndex(System.Windows.Point position, out System.Windows.Point insertionPosition, out System.Windows.UIElement referenceContainer)
        {
            System.Windows.Controls.Dock relativeInsertPosition;
            return GetInsertionIndex(position, out insertionPosition, out referenceContainer, out relativeInsertPosition);
        }

        /// <summary>
        /// Gets the insertion index within the target items control.
        /// </summary>
        /// <param name="position">The position relative to the target items control.</param>
        /// <param name="insertionPosition">The relative position of the container at the insertion index.</param>
        /// <param name="referenceContainer">The container that is at the insertion index or null if the insertion index points to a new container.</param>
        /// <param name="relativeInsertPosition">The position of the container in the orientation direction.</param>
        /// <returns>The insertion index at the position in the target items control.</returns>
        protected int GetInsertionIndex(System.Windows.Point position, out System.Windows.Point insertionPosition, out System.Windows.UIElement referenceContainer, out System.Windows.Controls.Dock relativeInsertPosition)
        {
            var tgt = ItemsControl;
            int insertionIndex = 0;
            // An empty list has no container to measure against. Index 0 is returned with a marker
            // offset 3 pixels into the control, and the position is relative to the items control
            // itself, not to an item.
            if (tgt.Items.Count == 0)
            {
                referenceContainer = null; // note, drop adorner is positioned relative to the itemscontrol.
                
                insertionPosition = new Point();
                // when there is not enough items to hide the visible drop target offset factor
                // we simply offset the adorner a little bit from it's container to aesthetically differentiate this.
                if (Orientation == System.Windows.Controls.Orientation.Vertical)
                {
                    insertionPosition.Y = 3;
                }
                else
                {
                    insertionPosition.X = 3;
                }
                relativeInsertPosition = Dock.Bottom;
                return insertionIndex;
            }

            var element = GetContainerAt(position);
            object item;
            // If the hit container does not map back to an item, insertionIndex stays 0.
            if (element != null)
            {
                // possible that the user has not data bound against an appropriate collection.
                item = tgt.ItemContainerGenerator.ItemFromContainer(element);
                if (item != null)
                {
                    insertionIndex = tgt.Items.IndexOf(item);
                }
            }
            else
            {
                // The point is past every container (for example below the last item), so the last
                // item is used as the reference. The half test below then usually yields Count,
                // which appends.
                insertionIndex = tgt.Items.Count - 1;
                
                element = tgt.ItemContainerGenerator.ContainerFromIndex(insertionIndex) as System.Windows.UIElement;
                // ContainerFromIndex returns null when the last item has no generated container,
                // for example under virtualization. Index 0 with the raw point is returned, and
                // the position is not offset into the bounds element.
                if (element == null)
                {
                    // should never really go here.
                    referenceContainer = null;
                    insertionPosition = position;
                    relativeInsertPosition = Dock.Right;
                    return 0;
                }
            }

            // The half test runs in the container's own coordinates. Past the midpoint, the marker
            // goes after the item.
            var tgtElement = tgt.TranslatePoint(position, element);
            double insertLeft = 0;
            double insertBottom = 0;
            if (Orientation == System.Windows.Controls.Orientation.Horizontal)
            {
                if (tgtElement.X > element.RenderSize.Width / 2)
                {
                    insertLeft = element.RenderSize.Width;
                    relativeInsertPosition = Dock.Right;
                }
                else
                {
                    relativeInsertPosition = Dock.Left;
                }
            }
            else
            {
                if (tgtElement.Y > element.RenderSize.Height / 2)
                {
                    insertBottom = element.RenderSize.Height;
                    relativeInsertPosition = Dock.Bottom;
                }
                else
                {
                    relativeInsertPosition = Dock.Top;
                }
            }

            referenceContainer = element;
            // The marker point is the container's leading or trailing edge, translated back into
            // items-control coordinates.
            insertionPosition = element.TranslatePoint(new Point(insertLeft, insertBottom), tgt);
            // in some scenarios dropped item is not where you would think it is ... you would assume
            // that dropping an item over another item in the list would occupy that position. this however
            // is not always the case.. for example if you've dropped between two items, the insertion
            // index of the target will not have been updated yet and it is conceivable that the
            // user drops the item OVER this original item... again should be in the same relative position... BUT... it's not.
            // need to compensate for this scenario here.
            if (DropTarget == ActiveDragHandler.DragSource)
            {
                // get dragged item index.
                var targetData = Data is string ? null : Data as IEnumerable;
                int sourceIndex;
                if (targetData != null)
                {
                    var firstItem = targetData.Cast<object>().FirstOrDefault();
                    sourceIndex = firstItem != null ? tgt.Items.IndexOf(firstItem) : -1;
                }
                else
                {
                    sourceIndex = tgt.Items.IndexOf(Data);
                }

                // if the source item index is less than the target item index, an insertion before the
                // target item has to account for the source item being moved out of its place.
                if (insertionIndex > sourceIndex)
                {
                    if (relativeInsertPosition == Dock.Left || relativeInsertPosition == Dock.Top)
                    {
                        insertionIndex--;
                    }
                }
                // also handle the case where one item is below another and the insertion is between.
                else if (insertionIndex < sourceIndex)
                {
                    if (relativeInsertPosition == Dock.Right || relativeInsertPosition == Dock.Bottom)
                    {
                        insertionIndex++;
                    }
                }
            }
            else
            {
                // Foreign data has no removal to offset, so only the lower or right half advances
                // past the target item.
                if (relativeInsertPosition == Dock.Right || relativeInsertPosition == Dock.Bottom)
                {
                    insertionIndex++;
                }
            }
            return insertionIndex;
        }

        /// <summary>
        /// Gets the container that contains the position.
        /// </summary>
        /// <param name="position">The position within the target items control.</param>
        /// <returns>
        /// The container that contains the position or null if no container could be found.
        /// </returns>
        protected virtual System.Windows.UIElement GetContainerAt(System.Windows.Point position)
        {
            // hit tests don't quite work ... you need to test a bit away from the margin
            // based on if the move is ahead of behind.
            var probePoint = position;
            int off = 0;
            System.Windows.UIElement retElement = null;
            // Hit tests right on a margin or gap between containers miss. The probe alternates
            // outward along the orientation: off goes 1, -1, 2, -2 and so on, moving the point by
            // +1, -2, +3, -4 from its last spot. It gives up once |off| reaches 20, or as soon as
            // a hit test returns nothing.
            while (retElement == null && Math.Abs(off) < 20)
            {
                var result = System.Windows.Media.VisualTreeHelper.HitTest(DropTarget, probePoint);
                if (result == null)
                    break;

                if (result.VisualHit != null)
                {
                    // possible that the user has not data bound against an appropriate collection.
                    retElement = ItemsControl.ContainerFromElement(result.VisualHit) as System.Windows.UIElement;
                }

                if (retElement == null)
                {
                    // Flipping the sign first and then incrementing only when non-negative
                    // produces the sequence 1, -1, 2, -2, and so on.
                    off = -off;
                    if (off >= 0)
                        off++;
                    if (Orientation == System.Windows.Controls.Orientation.Vertical)
                    {
                        probePoint.Y += off;
                    }
                    else
                    {
                        probePoint.X += off;
                    }
                }
            }
            return retElement;
        }

        /// <summary>
        /// A no-op when the item already sits at the requested index. A Move method found by
        /// reflection (as on ObservableCollection) is preferred over RemoveAt then Insert, so that
        /// bound views see a single move.
        /// </summary>
        private void MoveItemWithin(dynamic targetList, int insertIndex, dynamic data)
        {
            dynamic currentIndex = targetList.IndexOf(data);
            if (currentIndex == insertIndex)
            {
                return;
            }

            MethodInfo method = targetList.GetType().GetMethod("Move", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (method != null)
            {
                // move. nice.
                method.Invoke(targetList, new object[] { currentIndex, insertIndex });
            }
            else
            {
                // Removal happens before Insert, so insertIndex must already be expressed in
                // post-removal terms, which the same-list correction in GetInsertionIndex
                // provides.
                targetList.RemoveAt(currentIndex);
                targetList.Insert(insertIndex, data);
            }
        }
    }
}
