using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// When defined, this control houses the visual that will be displayed in the <see cref="ColumnPresenter.ChildHeaderPresenter"/>.
    /// </summary>
    [DesignTimeVisible(false)]
    public class ColumnHeader : ContentControl
    {
        #region Private Fields

        private Point _MouseDownPosition;

        #endregion

        #region Static Constructor

        static ColumnHeader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ColumnHeader), new FrameworkPropertyMetadata(typeof (ColumnHeader)));

        }

        /// <summary>
        /// Gets or sets the <see cref="ColumnPresenter"/> that was passed when the ColumnHeaderFactory was executed.
        /// </summary>
        internal ColumnPresenter ColumnPresenter { get; set; }


        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnHeader"/>
        /// </summary>
        public ColumnHeader()
        {
            // Lets the header keep mouse capture during a press so drag-selection and release
            // clicks still arrive when the pointer leaves it.
            DragDrop.SetCapturesMouseOk(this, true);
        }

        #endregion

        #region Routed Events

        /// <summary>
        /// Occurs when <see cref="ClickEvent"/> is raised.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ColumnHeader.Click"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ColumnHeader));


        #region OpeningBuiltInContextMenu

        /// <summary>
        /// Occurs when <see cref="ColumnHeader.OpeningBuiltInContextMenu"/> is raised.
        /// </summary>
        public event OpeningBuiltInContextMenuEventHandler OpeningBuiltInContextMenu
        {
            add { AddHandler(OpeningBuiltInContextMenuEvent, value); }
            remove { RemoveHandler(OpeningBuiltInContextMenuEvent, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ColumnHeader.OpeningBuiltInContextMenu"/> routed event.
        /// </summary>
        public static readonly RoutedEvent OpeningBuiltInContextMenuEvent = EventManager.RegisterRoutedEvent(
            "OpeningBuiltInContextMenu", RoutingStrategy.Bubble, typeof(OpeningBuiltInContextMenuEventHandler), typeof(ColumnHeader));

        /// <summary>
        /// Represents the method that handlers <see cref="ColumnHeader.OpeningBuiltInContextMenuEvent"/>.
        /// </summary>
        public delegate void OpeningBuiltInContextMenuEventHandler(object sender, OpeningBuiltInContextMenuEventArgs e);

        /// <summary>
        /// Defineds the arguments for <see cref="ColumnHeader.OpeningBuiltInContextMenuEvent"/>.
        /// </summary>
        public class OpeningBuiltInContextMenuEventArgs : RoutedEventArgs
        {
            /// <summary>
            /// Initializes a new instance of <see cref="OpeningBuiltInContextMenuEventArgs"/>
            /// </summary>
            public OpeningBuiltInContextMenuEventArgs(ContextMenu contextMenu, object sender)
                : base(OpeningBuiltInContextMenuEvent, sender)
            {
                ContextMenu = contextMenu;
            }

            /// <summary>
            /// Gets the ContextMenu that will be assigned to ColumnHeader.
            /// </summary>
            public ContextMenu ContextMenu { get; private set; }
        }

        #endregion

        #endregion

        #region Public Properties

        #region ClickMode Dependency Property

        /// <summary>
        /// Gets or sets the ClickMode of ColumnHeader.
        /// </summary>
        public ClickMode ClickMode
        {
            get { return (ClickMode)GetValue(ClickModeProperty); }
            // SetCurrentValue keeps any binding or style on the property intact instead of
            // replacing it with a local value.
            set { SetCurrentValue(ClickModeProperty, value); }
        }

        /// <summary>
        /// Defines the ClickMode dependency property
        /// </summary>
        public static readonly DependencyProperty ClickModeProperty = ButtonBase.ClickModeProperty.AddOwner(typeof(ColumnHeader));

        #endregion

        #region Command Depedency Property

        /// <summary>
        /// Gets or sets the Command property.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetCurrentValue(CommandProperty, value); }
        }

        /// <summary>
        /// Identifies the Command dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = ButtonBase.CommandProperty.AddOwner(typeof(ColumnHeader));

        #endregion

        #region CommandParameter Depedency Property

        /// <summary>
        /// Gets or sets the CommandParameter property.
        /// </summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetCurrentValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Identifies the CommandParameter dependency property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = ButtonBase.CommandParameterProperty.AddOwner(typeof(ColumnHeader));

        #endregion


        #endregion

        #region Base Class Overrides

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (ColumnPresenter == null)
            {
                // When the header was not built through the factory, the presenter is found by
                // walking up the visual tree.
                ColumnPresenter = this.GetVisualParent<ColumnPresenter>();
            }

            if (ColumnPresenter != null)
            {
                // The foreground depends on the template's visual state, so it is refreshed once
                // the template exists.
                UpdateForeground(GetCommonState(), ColumnPresenter.GetSelectionState());
            }
        }

        /// <summary>
        /// Called when the <see cref="P:System.Windows.Controls.ContentControl.Content"/> property changes.
        /// </summary>
        /// <param name="oldContent">The old value of the <see cref="P:System.Windows.Controls.ContentControl.Content"/> property.</param><param name="newContent">The new value of the <see cref="P:System.Windows.Controls.ContentControl.Content"/> property.</param>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
        }

        /// <summary>
        /// Raises the <see cref="ColumnHeader.Click"/> event and executes the <see cref="Command"/>.
        /// </summary>
        protected virtual void OnClick()
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs(ClickEvent, this);
            // The routed Click is raised before the command runs, and the command runs whether or
            // not a handler marks the event handled.
            RaiseEvent(eventArgs);
            if (Command != null && Command.CanExecute(GetValue(CommandParameterProperty)))
            {
                Command.Execute(GetValue(CommandParameterProperty));
            }
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // exit if we have a context menu or we couldnt fetch the ColumnPresenter
            if (ContextMenu != null || ColumnPresenter == null || ColumnPresenter.ColumnDefinition == null)
            {
                return;
            }

            ColumnDefinition columnDef = ColumnPresenter.ColumnDefinition;

            if (!columnDef.ParentCollection.IsContextMenuEnabled)
            {
                return;
            }

            OpenDefaultContextMenu(columnDef);
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.MouseLeftButtonDown"/> event occurs.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Stored in header coordinates; OnMouseMove compares against it to tell a drag from a
            // click.
            _MouseDownPosition = e.GetPosition(this);
            // Visual state is updated before the clickability check so non-clickable headers still
            // leave the pressed look.
            GoToCommonState();
            // Taking focus moves keyboard focus away from any cell being edited.
            Focus();

            if (!IsClickable())
            {
                return;
            }

            switch (ClickMode)
            {
                case ClickMode.Press:
                    e.Handled = true;
                    // In Press mode the click fires on mouse down; capture is taken only when a
                    // drag may extend the selection.
                    OnClick();
                    if (ShouldDoExtendedSelection)
                    {
                        CaptureMouse();
                    }
                    break;
                case ClickMode.Release:
                    // In Release mode capture is taken so the button-up is received even off the
                    // header, where OnMouseLeftButtonUp decides whether to click.
                    CaptureMouse();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.MouseUp">0</see> routed event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs">0</see> that contains the event data. The event data reports that the mouse button was released.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Capture is released first so IsMouseOver reflects the real pointer when the common
            // state is recomputed.
            ReleaseMouseCapture();
            if (ClickMode == ClickMode.Release && IsClickable())
            {
                e.Handled = true;
                OnClick();
            }
            GoToCommonState();
            if (!e.Handled)
            {
                // The base handler runs only when no click was raised, so handled releases do not
                // bubble further.
                base.OnMouseLeftButtonUp(e);
            }
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.MouseMove"/> event occurs.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (IsMouseCaptured && (ShouldDoExtendedSelection && e.LeftButton == MouseButtonState.Pressed) && ColumnPresenter != null)
            {
                Point currentMousePosition = e.GetPosition(this);
                // Chebyshev distance: moving 3 px right and 5 px down gives a delta of 5.
                double delta = Math.Max(Math.Abs(currentMousePosition.X - _MouseDownPosition.X), Math.Abs(currentMousePosition.Y - _MouseDownPosition.Y));

                // Movement of 4 px or less is treated as jitter, not as a drag.
                if (delta > 4)
                {
                    // Hit-tests in the columns panel's coordinates to find the header now under
                    // the pointer, which may be another column.
                    ColumnPresenter component = ColumnPresenter.ParentColumns.HitTestForOne<ColumnPresenter>(e.GetPosition(ColumnPresenter.ParentColumns));
                    if (component != null)
                    {
                        AutoScrollForExtendedSelection(e);
                        // Scrolling is requested before extending so the next move event reaches
                        // columns brought into view.
                        e.Handled = ColumnPresenter.ExtendSelection(component);
                    }
                }
            }

            if (!e.Handled)
            {
                // Skipped while a drag extends the selection so the pressed look is not reset
                // mid-drag.
                GoToCommonState();
            }
        }

        /// <summary>
        /// Raises the MouseLeave attached event using the provided arguments.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            GoToCommonState();
            base.OnMouseLeave(e);
        }

        internal void GoToSelectionState(ColumnPresenter.SelectionState selectionState)
        {
            // The selection state name must match a VisualState in the template, or GoToState
            // silently does nothing.
            VisualStateManager.GoToState(this, selectionState.ToString(), true);
            UpdateForeground(GetCommonState(), selectionState);
        }

        #endregion

        private void AutoScrollForExtendedSelection(MouseEventArgs e)
        {
            AdvTabularControl table = ColumnPresenter.GetParentTable();
            if (table == null)
            {
                return;
            }

            ScrollViewer scrollViewer = table.ScrollViewer;
            if (scrollViewer == null)
            {
                return;
            }

            double mousePositionX = e.GetPosition(scrollViewer).X;
            double delta = 0;
            // Edge band is 15% of this header's width, with a 20 px minimum; a 200 px header gives
            // a 30 px band.
            double threshold = Math.Max(20, (RenderSize.Width * 0.15));
            // The left band is widened by the space the table takes from the viewport on the left.
            if (mousePositionX < threshold + (table.ViewportWidth - table.AdjustedViewportWidth))
            {
                // Negative delta scrolls left by how deep the pointer is into the band; a pointer
                // at 10 with a 30 px band scrolls 20 px left.
                delta = (-(threshold + (table.ViewportWidth - table.AdjustedViewportWidth)) + mousePositionX);
            }
            else if ((table.ViewportWidth - threshold) < mousePositionX)
            {
                // Positive delta scrolls right by the distance past the right band edge.
                delta = mousePositionX - (table.ViewportWidth - threshold);
            }

            if (delta != 0)
            {
                // Deferred by 20 ms so repeated mouse moves do not scroll synchronously inside
                // input handling.
                Dispatcher.ScheduleInvoke(TimeSpan.FromMilliseconds(20), (Action<double>)scrollViewer.ScrollToHorizontalOffset, scrollViewer.HorizontalOffset + delta);
            }
        }

        private void UpdateForeground(string commonState, ColumnPresenter.SelectionState selectionState)
        {
            if (ColumnPresenter == null)
            {
                return;
            }

            ColumnHeaderClickBehavior clickBehaviour = ColumnPresenter.ParentColumns.HeaderClickBehavior;
            // Headers that ignore clicks keep whatever foreground the style gives them.
            if (clickBehaviour == ColumnHeaderClickBehavior.Nothing)
            {
                return;
            }

            // clear local value
            ClearValue(Control.ForegroundProperty);

            // Stays null for Disabled and unselected Normal, leaving the style's foreground after
            // the local value is cleared.
            ComponentResourceKey key = null;
            switch (commonState)
            {
                case "Pressed":
                    // Select-column headers use the select-highlight brush even while pressed.
                    key = clickBehaviour != ColumnHeaderClickBehavior.SelectColumn ? ColumnPresenter.HeaderPressedForegroundKey : ColumnPresenter.HeaderSelectHighlightForegroundKey;
                    break;
                case "Highlighted":
                    key = clickBehaviour == ColumnHeaderClickBehavior.SelectColumn ? ColumnPresenter.HeaderSelectHighlightForegroundKey : ColumnPresenter.HeaderHighlightForegroundKey;
                    break;
                case "Normal":
                    switch (selectionState)
                    {
                        case ColumnPresenter.SelectionState.ColumnSelected:
                            key = ColumnPresenter.ColumnSelectedHeaderForegroundKey;
                            break;
                        case ColumnPresenter.SelectionState.SelectedInactive:
                            key = ColumnPresenter.SelectedInactiveHeaderForegroundKey;
                            break;
                        case ColumnPresenter.SelectionState.CellSelectedWithin:
                            key = ColumnPresenter.CellSelectedHeaderForegroundKey;
                            break;
                    }
                    break;
            }

            if (key != null)
            {
                // set as local value
                this.SetResourceReference(ForegroundProperty, key);
            }
        }

        private string GetCommonState()
        {
            // determine the appropriate commonstate
            string commonState = "Normal";
            if (IsEnabled)
            {
                if (IsMouseOver && IsClickable())
                {
                    // Reads the global button state, so a press started elsewhere also shows
                    // Pressed while hovering.
                    commonState = ((Mouse.LeftButton == MouseButtonState.Pressed) ? "Pressed" : "Highlighted");
                }
            }
            else
            {
                commonState = "Disabled";
            }

            return commonState;
        }

        /// <summary>
        /// Returns true if <see cref="ColumnHeader"/> should receive mouse down/up events and be visually updated as such.
        /// </summary>
        private bool IsClickable()
        {
            if (ColumnPresenter == null)
            {
                return false;
            }

            switch (ColumnPresenter.ParentColumns.HeaderClickBehavior)
            {
                case ColumnHeaderClickBehavior.SelectColumn:
                    return ColumnPresenter.IsSelectable;
                case ColumnHeaderClickBehavior.SortByColumn:
                    // Assumes ColumnDefinition is set whenever a presenter exists; a null one
                    // throws here.
                    return ColumnPresenter.ColumnDefinition.ColumnSort != ColumnSort.Unsortable;
                default:
                    // Remaining behaviours are clickable unless they are Nothing.
                    return ColumnPresenter.ParentColumns.HeaderClickBehavior != ColumnHeaderClickBehavior.Nothing;
            }
        }

        private void GoToCommonState()
        {
            string commonState = GetCommonState();
            VisualStateManager.GoToState(this, commonState, true);
            if (ColumnPresenter != null)
            {
                UpdateForeground(commonState, ColumnPresenter.GetSelectionState());
            }
        }

        /// <summary>
        /// Returns true if headers control extended selection.
        /// </summary>
        private bool ShouldDoExtendedSelection
        {
            get
            {
                if (ColumnPresenter == null)
                {
                    return false;
                }

                ColumnDefinition columnDef = ColumnPresenter.ColumnDefinition;
                // Drag-selection needs Extended selection, a selectable column, select-on-click
                // and Press mode; Release mode never drags.
                return (columnDef.ParentCollection.SelectionMode == SelectionMode.Extended && columnDef.IsSelectable && columnDef.HeaderClickBehavior == ColumnHeaderClickBehavior.SelectColumn && ClickMode == ClickMode.Press);
            }
        }

        private void OpenDefaultContextMenu(ColumnDefinition columnDef)
        {
            // retrieve user settings for context menu
            ColumnHeaderContextMenuOptions userOptions = columnDef.ContextMenuOptions;

            // exit if none are enabled
            if (userOptions == ColumnHeaderContextMenuOptions.None)
            {
                return;
            }

            ContextMenu menu = new ContextMenu();

            #region Sort

            // Sort items need both the option on the column and a sortable column.
            if ((userOptions & ColumnHeaderContextMenuOptions.Sort) == ColumnHeaderContextMenuOptions.Sort)
            {
                // only show sort menu items when the column is sortable
                if (columnDef.ColumnSort != ColumnSort.Unsortable)
                {
                    menu.Items.Add(new MenuItem { CommandTarget = this, Command = AdvTabularControl.SortColumnAscendingCommand, CommandParameter = columnDef });
                    menu.Items.Add(new MenuItem { CommandTarget = this, Command = AdvTabularControl.SortColumnDescendingCommand, CommandParameter = columnDef });
                    // Clear sort is offered only when this column is actually sorted.
                    if (columnDef.ColumnSort == ColumnSort.Ascending || columnDef.ColumnSort == ColumnSort.Descending)
                    {
                        menu.Items.Add(new MenuItem { CommandTarget = this, Command = AdvTabularControl.ClearColumnSortCommand, CommandParameter = columnDef });
                    }
                }
            }

            // Clear-all uses the collection's options, not the column's, and appears only if some
            // other column is sorted.
            if ((columnDef.ParentCollection.ContextMenuOptions & ColumnHeaderContextMenuOptions.Sort) == ColumnHeaderContextMenuOptions.Sort && columnDef.ParentCollection.Where(c => c != columnDef && (c.ColumnSort == ColumnSort.Ascending || c.ColumnSort == ColumnSort.Descending)).HasItems())
            {
                if (menu.Items.Count > 0)
                {
                    menu.Items.Add(new Separator());
                }

                // only show clear all if any of the other columns are sorted
                menu.Items.Add(new MenuItem { CommandTarget = this, Command = AdvTabularControl.ClearAllSortCommand });
            }
            #endregion

            #region Group by

            // Grouping also needs the owning control to support groups.
            if ((userOptions & ColumnHeaderContextMenuOptions.Group) == ColumnHeaderContextMenuOptions.Group && columnDef.CanGroupBy && ColumnPresenter != null && ColumnPresenter.ParentColumns.ColumnsOwner.CanGroup)
            {
                if (menu.Items.Count > 0)
                {
                    menu.Items.Add(new Separator());
                }
                menu.Items.Add(new MenuItem { CommandTarget = this, Command = AdvTabularControl.GroupByColumnCommand, CommandParameter = columnDef });
                menu.Items.Add(new MenuItem { CommandTarget = this, Command = AdvTabularControl.ClearGroupByColumnCommand, CommandParameter = columnDef });
            }
            #endregion

            #region Pin

            if ((userOptions & ColumnHeaderContextMenuOptions.Pin) == ColumnHeaderContextMenuOptions.Pin)
            {
                if (menu.Items.Count > 0)
                {
                    menu.Items.Add(new Separator());
                }

                // Pin items use the column's own command rather than a routed command, so no
                // CommandTarget is needed.
                menu.Items.Add(new MenuItem { Header = "Pin Left", CommandParameter = ColumnPin.Left, Command = columnDef.PinCommand });
                menu.Items.Add(new MenuItem { Header = "Pin Right", CommandParameter = ColumnPin.Right, Command = columnDef.PinCommand });
                menu.Items.Add(new MenuItem { Header = "Unpin", CommandParameter = ColumnPin.NotPinned, Command = columnDef.PinCommand });
            }
            #endregion

            #region Show & Hide

            // dont use lazy loading as some users might want to
            // show/hide columns in code w/out constantly checking visibility.
            // also dont allow the hiding of the last column as there would be no way to un-hide
            // columns

            Dictionary<ColumnDefinition, object> headersToPutBack = null;

            // The hide section is gated by the collection's options; hiding this column further
            // needs the column's option.
            if ((columnDef.ParentCollection.ContextMenuOptions & ColumnHeaderContextMenuOptions.Hide) == ColumnHeaderContextMenuOptions.Hide)
            {
                ColumnDefinition[] hiddenColumns = columnDef.ParentCollection.Where(c => c.Visibility != Visibility.Visible).ToArray();
                bool shouldAddSeperator = menu.Items.Count > 0;

                // Requires at least two visible columns so the last visible one can never be
                // hidden.
                if ((userOptions & ColumnHeaderContextMenuOptions.Hide) == ColumnHeaderContextMenuOptions.Hide && columnDef.ParentCollection.Count - hiddenColumns.Length > 1)
                {
                    if (shouldAddSeperator)
                    {
                        menu.Items.Add(new Separator());
                        shouldAddSeperator = false;
                    }

                    // allow column to be hidden as long it wont hide the last one
                    menu.Items.Add(new MenuItem { CommandTarget = this, Command = AdvTabularControl.HideColumnCommand, CommandParameter = columnDef });
                }

                if (hiddenColumns.HasItems())
                {
                    if (shouldAddSeperator)
                    {
                        menu.Items.Add(new Separator());
                    }

                    MenuItem subMenu = new MenuItem { Header = "Show Hidden Columns" };
                    // One command is shared by all submenu items; the parameter selects which
                    // column to show.
                    RelayCommand showColCommand = new RelayCommand(p => ((ColumnDefinition)p).Visibility = Visibility.Visible);
                    foreach (ColumnDefinition columnDefinition in hiddenColumns)
                    {
                        // since the content of the column header may be attached to another object in the visual tree
                        // we need to temporarily detach it and then re-attach it when the menu closes.
                        object header = columnDefinition.Header;
                        if (header is UIElement) // only do this check with UIElement's since WPF label content objects allow you to attach them eg. TextBox.Text += new Label() { Content = this }; 
                        {
                            if (headersToPutBack == null)
                            {
                                headersToPutBack = new Dictionary<ColumnDefinition, object>();
                            }

                            headersToPutBack[columnDefinition] = header;
                            // A UIElement can have only one visual parent, so it is taken off the
                            // column before the menu item hosts it.
                            columnDefinition.Header = null;
                        }

                        // The menu item reuses the column's header templates so hidden columns
                        // look like their headers.
                        subMenu.Items.Add(new MenuItem()
                                              {
                                                  Header = header,
                                                  HeaderTemplate = columnDefinition.HeaderTemplate,
                                                  HeaderTemplateSelector = columnDefinition.HeaderTemplateSelector,
                                                  Command = showColCommand,
                                                  CommandParameter = columnDefinition
                                              });
                    }
                    menu.Items.Add(subMenu);
                }
            }

            #endregion

            // send the data context so user can bind if desired
            menu.DataContext = DataContext;

            // fire the OpeningBuiltInContextMenu event if any subscribers thought they could handle it
            OpeningBuiltInContextMenuEventArgs args = new OpeningBuiltInContextMenuEventArgs(menu, this);
            // Raised after the menu is fully built so handlers can change its items or open it
            // themselves.
            RaiseEvent(args);

            // now attach the contextmenu so WPF knows what to do with our highly skilled work.
            RoutedEventHandler closeMenu = null;
            closeMenu = (a, b) =>
                            {
                                // Unsubscribed so the closure, and with it the menu, is not kept
                                // alive after closing.
                                menu.Closed -= closeMenu;
                                // Cleared so the next opening builds a fresh menu; a leftover
                                // ContextMenu would block the built-in one.
                                ContextMenu = null;

                                if (headersToPutBack == null)
                                {
                                    return;
                                }

                                foreach (ColumnDefinition columnDefinition in headersToPutBack.Keys)
                                {
                                    // Restores each detached UIElement header once the menu no
                                    // longer holds it.
                                    columnDefinition.Header = headersToPutBack[columnDefinition];
                                }
                            };

            menu.Closed += closeMenu;

            // user handled it.
            if (args.Handled)
            {
                // When handled, the menu is not attached; UIElement headers detached above are
                // restored when the menu closes, or now if the handler did not open it.
                if (!menu.IsOpen && headersToPutBack != null)
                {
                    foreach (ColumnDefinition columnDefinition in headersToPutBack.Keys)
                    {
                        columnDefinition.Header = headersToPutBack[columnDefinition];
                    }
                }
                return;
            }

            // Assigned during ContextMenuOpening, so WPF opens this menu for the current request.
            ContextMenu = menu;
        }
    }
}
