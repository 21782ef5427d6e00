using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.Model;
using Common;
using Common.WPF;

namespace Prirodor.UI.Navigation
{
    /// <summary>
    /// Custom control that represents a 'Pinned' practice area that resides in the left hand pinned area.
    /// </summary>
    public class PinnedItem : Control
    {
        #region Dependency Property - SearchText /////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Identifies the <see cref="SearchText"/> dependency property.<para/>
        /// You can use this to bind values to and from the property.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty;

        /// <summary>
        /// Gets or sets the text used to filter this item.
        /// </summary>
        public string SearchText
        {
            // The coerce callback turns null into an empty string, so this getter returns empty
            // rather than null.
            get { return GetValue(SearchTextProperty) as string; }
            set { SetValue(SearchTextProperty, value); }
        }
        #endregion

        #region Private Variables ////////////////////////////////////////////////////////////////////////////////////////////////////////////

        private DateTime _mouseDown;
        private object _lastSender;

        private bool _enableDragDrop;
        private bool _dragDropStarted;

        private readonly INavigation _navigation;
        #endregion

        #region Public Properties ////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets the navigation that holds the pinned items.
        /// </summary>
        public INavigation Navigation => _navigation;

        /// <summary>
        /// Gets the data context as a Node instance.
        /// </summary>
        private Node Node => DataContext as Node;
        #endregion

        #region Constructor //////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Static constructor.
        /// </summary>
        static PinnedItem()
        {
            // Default is empty and null is coerced to empty; every change, including a reset to
            // empty, runs the search filter so the item is shown again.
            SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(PinnedItem), new PropertyMetadata(string.Empty, SearchChangedHandler, (_, o) => o ?? string.Empty));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PinnedItem), new FrameworkPropertyMetadata(typeof(PinnedItem)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PinnedItem"/> class.
        /// </summary>
        public PinnedItem()
        {
            // Resolved once per instance, so all items share whatever navigation the locator hands
            // out.
            _navigation = Locator.Instance.GetInstance<INavigation>();

            MouseDown += OnMouseDown;
            MouseUp += OnMouseUp;
        }
        #endregion

        #region Lifetime Events //////////////////////////////////////////////////////////////////////////////////////////////////////////////
        
        /// <summary>
        /// Selects the node after a click.
        /// </summary>
        private void DoMouseUp()
        {
            // Throws if the data context is not a Node, because the cast in Node yields null.
            Node.IsSelected = true;
        }

        /// <summary>
        /// Event handler for on mouse down.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs mouse)
        {
            // Any button press re-arms dragging, but only a left press records the click start
            // below.
            EnableDragDrop();
            
            // Remember when the left button was pressed.
            if (mouse.LeftButton == MouseButtonState.Pressed)
            {
                _lastSender = sender;
                // Local time is used; the 500 ms click window below is measured against this
                // stamp.
                _mouseDown = DateTime.Now;
            }
        }

        /// <summary>
        /// Event handler for on mouse up.
        /// </summary>
        private void OnMouseUp(object sender, MouseButtonEventArgs mouse)
        {
            // Check if the left button is released.
            if (mouse.LeftButton == MouseButtonState.Released && sender == _lastSender)
            {
                // Check if we've been clicking.
                if ((DateTime.Now - _mouseDown).TotalMilliseconds < 500)
                {
                    // A press and release on the same sender within 500 ms counts as a click; a
                    // slower release selects nothing.
                    DoMouseUp();
                }
            }
        }
        #endregion

        #region Event Handlers ///////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Shows the item at full opacity.
        /// </summary>
        private void OnMouseEnter(object sender, MouseEventArgs mouse)
        {
            Opacity = 1;
        }

        /// <summary>
        /// Shows the item at half opacity.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs mouse)
        {
            Opacity = 0.5;
        }

        /// <summary>
        /// Enables drag and drop.
        /// </summary>
        private void EnableDragDrop()
        {
            _enableDragDrop = true;
            _dragDropStarted = false;
        }

        /// <summary>
        /// Swap or move an items.
        /// </summary>
        /// <param name="source">Source item.</param>
        /// <param name="target">Target item.</param>
        /// <param name="swap">If true, will perform a swap, otherwise a move.</param>
        private void SwapItems(PinnedItem source, PinnedItem target, bool swap)
        {
            // Get the index of the source and target.
            int sourceIndex = _navigation.Pinned.IndexOf(source.Node);
            // IndexOf gives -1 for a node not in Pinned, and both index uses below rely on valid
            // indexes.
            int targetIndex = _navigation.Pinned.IndexOf(target.Node);
            
            // Switch them based on the key states.
            if (swap)
            {
                // Swap the items.
                _navigation.Pinned.Swap(sourceIndex, targetIndex);

            }
            else
            {
                // Determine the move direction.
                if (sourceIndex > targetIndex)
                {
                    // Remove and insert.
                    _navigation.Pinned.RemoveAt(sourceIndex);
                    // Dragging upward: after removal the target still sits at targetIndex, so the
                    // source lands just before it.
                    _navigation.Pinned.Insert(targetIndex, source.Node);

                }
                else
                {
                    // Remove and insert.
                    _navigation.Pinned.RemoveAt(sourceIndex);
                    // Dragging downward: removal shifts the target up by one, so inserting at
                    // targetIndex places the source just after it. Example: moving index 1 onto
                    // index 3 in [A,B,C,D] gives [A,C,D,B].
                    _navigation.Pinned.Insert(targetIndex, source.Node);
                }
            }
        }
        #endregion

        #region Drag and Drop ////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Executes when the mouse moves.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            // Check if drag is needed and is pressed.
            base.OnMouseMove(e);
            // _dragDropStarted stops a second DoDragDrop from starting while this gesture is still
            // running.
            if (!_dragDropStarted && _enableDragDrop && e.LeftButton == MouseButtonState.Pressed)
            {
                _dragDropStarted = true;

                var data = new DataObject();
                // The format key is the type name; the drag and drop handlers below look the
                // payload up by the same key.
                data.SetData(nameof(PinnedItem), this);

                // Blocks until the drop finishes or is cancelled.
                DragDrop.DoDragDrop(this, data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Excutes when the item is dragged over.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragOver(DragEventArgs e)
        {
            // Check if data is present.
            base.OnDragOver(e);
            // Starts at None so foreign data and drops onto itself show the no-drop cursor.
            e.Effects = DragDropEffects.None;
            if (e.Data.GetDataPresent(nameof(PinnedItem)))
            {
                // Not allowing dropping on ourselves.
                if ((PinnedItem)e.Data.GetData(nameof(PinnedItem)) != this)
                {
                    e.Effects = DragDropEffects.Move;
                }
            }

            // Marked handled so the effect set here is not overwritten further up the route.
            e.Handled = true;
        }

        /// <summary>
        /// Executes when the item is dragged entered.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragEnter(DragEventArgs e)
        {
            // Check if data is present.
            base.OnDragEnter(e);
            if (e.Data.GetDataPresent(nameof(PinnedItem)))
            {
                // Not allowing dropping on ourselves.
                if ((PinnedItem)e.Data.GetData(nameof(PinnedItem)) != this)
                {
                    // Dims the hovered target by reusing the leave handler; the synthetic event
                    // args are not read.
                    OnMouseLeave(this, new MouseEventArgs(InputManager.Current.PrimaryMouseDevice, 0));
                }
            }
        }

        /// <summary>
        /// Executes when the item is dragged away.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            // Restores full opacity once the drag moves off this item.
            OnMouseEnter(this, new MouseEventArgs(InputManager.Current.PrimaryMouseDevice, 0));
            
        }

        /// <summary>
        /// Executes when the item is dropped.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrop(DragEventArgs e)
        {
            // Check if data is present.
            base.OnDrop(e);
            if (e.Data.GetDataPresent(nameof(PinnedItem)))
            {
                // Not allowing dropping on ourselves.
                var data = (PinnedItem)e.Data.GetData(nameof(PinnedItem));
                if (data != this)
                {
                    e.Effects = DragDropEffects.Move;

                    // Move or perform the swap.
                    bool control = e.KeyStates.HasFlag(DragDropKeyStates.ControlKey);
                    // Holding Ctrl swaps the two nodes; without it the source is moved next to
                    // this item.
                    SwapItems(data, this, control);

                    // Fix opacity and enabled states.
                    _enableDragDrop = false;
                    _dragDropStarted = false;
                    // Resets this target's drag state and restores its opacity after the reorder.
                    OnMouseEnter(this, new MouseEventArgs(InputManager.Current.PrimaryMouseDevice, 0));
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Executed when the left mouse is released.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            _enableDragDrop = false;
            _dragDropStarted = false;
            // Each left release cancels any pending drag and restores full opacity.
            OnMouseEnter(this, new MouseEventArgs(InputManager.Current.PrimaryMouseDevice, 0));
        }
        #endregion

        #region Methods //////////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Handles the change event for the search text.
        /// </summary>
        private static void SearchChangedHandler(DependencyObject o, DependencyPropertyChangedEventArgs d)
            => ((PinnedItem)o).PerformSearchFilter();

        /// <summary>
        /// Called after a search is performed.
        /// </summary>
        private void PerformSearchFilter()
        {
            // Perform the search filter.
            if (IsSearching())
            {
                // Hide / show it.
                Visibility = Node.SearchTextPass(SearchText).ToVisibility(Visibility.Collapsed);
            }
            else
            {
                // Reset it.
                Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Determines if there is actually a search.
        /// </summary>
        private bool IsSearching()
            => !string.IsNullOrWhiteSpace(SearchText);
        #endregion
    }
}
