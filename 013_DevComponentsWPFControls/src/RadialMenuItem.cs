/*
 * A wedge-shaped item of a radial menu that sits on a ring, may hold its own ring of child items,
 * and acts like a menu item. When loaded, it takes its Angle from its Index and the ring's segment
 * count. Hit testing turns the pointer into a clockwise angle and a radius and keeps only points
 * inside this item's wedge and outside the inner circle. Attached arc values on a template Path
 * redraw the wedge geometry. Mouse handlers drive visual states and either open the submenu or
 * click, which toggles the check, raises Click and runs Command. Opening or closing a submenu
 * swaps the show states of the sibling ring and the child ring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using DevComponents.WPF;

namespace DevComponents.WPF.Controls
{
    public class RadialMenuItem : HeaderedItemsControl
    {
        /// <summary>
        /// Identifies the header highlight color resource key.
        /// </summary>
        public static readonly ComponentResourceKey HeaderRegionHoverFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "HeaderRegionHoverFillKey");

        /// <summary>
        /// Identifies the header highlight color resource key.
        /// </summary>
        public static readonly ComponentResourceKey HeaderRegionHighlightGlyphFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "HeaderRegionHighlightGlyphFillKey");

        /// <summary>
        /// Identifies the expand region fill resource key.
        /// </summary>
        public static readonly ComponentResourceKey ExpanderRegionFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "ExpanderRegionFillKey");

        /// <summary>
        /// Identifies the expand region fill resource key.
        /// </summary>
        public static readonly ComponentResourceKey ExpanderRegionHoverFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "ExpandRegionHoverColorKey");

        /// <summary>
        /// Identifies the expand region glyph fill resource key.
        /// </summary>
        public static readonly ComponentResourceKey ExpanderRegionGlyphFillKey = new ComponentResourceKey(typeof(RadialMenuItem), "ExpanderRegionGlyphFillKey");

        #region NestedTypes

        /// <summary>
        /// Each name is passed as a visual state name through ToString in GoToShowState, so
        /// renaming a member changes which template state is used.
        /// </summary>
        protected enum ShowState
        {
            Unloaded,
            ShowLoaded,
            ShowEntered,
            ShowExited, 
        }

        #endregion

        #region Fields

        /// <summary>
        /// A value of zero or less means the parent menu's minimum is used instead.
        /// </summary>
        private int _MinimumSegmentCount = 0;
        /// <summary>
        /// A cache for SegmentCount, where zero means not yet computed.
        /// </summary>
        private int _SegmentCount = 0;
        /// <summary>
        /// AddOwner reuses MenuItem's routed event instead of making a new one, so handlers for
        /// MenuItem.Click also receive clicks from this class.
        /// </summary>
        public static RoutedEvent ClickEvent = MenuItem.ClickEvent.AddOwner(typeof(RadialMenuItem));
        public static readonly RoutedEvent SubmenuOpenedEvent = MenuItem.SubmenuOpenedEvent.AddOwner(typeof(RadialMenuItem));
        public static readonly RoutedEvent SubmenuClosedEvent = MenuItem.SubmenuClosedEvent.AddOwner(typeof(RadialMenuItem));
        /// <summary>
        /// These arc values are attached to Paths inside the item's template, not to the item. A
        /// change to any of them rebuilds the Path's wedge geometry through
        /// Path_ArcPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ArcTopProperty = DependencyProperty.RegisterAttached("ArcTop", typeof(double), typeof(RadialMenuItem), new PropertyMetadata(0.0, Path_ArcPropertyChanged));
        public static readonly DependencyProperty ArcBottomProperty = DependencyProperty.RegisterAttached("ArcBottom", typeof(double), typeof(RadialMenuItem), new PropertyMetadata(0.0, Path_ArcPropertyChanged));
        public static readonly DependencyProperty ArcHeightProperty = DependencyProperty.RegisterAttached("ArcHeight", typeof(double), typeof(RadialMenuItem), new PropertyMetadata(0.0, Path_ArcPropertyChanged));
        /// <summary>
        /// The setter needs this key, so only this class can write Angle. Outside code can only
        /// read it.
        /// </summary>
        private static readonly DependencyPropertyKey _AnglePropertyKey = DependencyProperty.RegisterReadOnly("Angle", typeof(double), typeof(RadialMenuItem), new PropertyMetadata(0.0));
        public static readonly DependencyProperty AngleProperty = _AnglePropertyKey.DependencyProperty;
        public static readonly DependencyProperty ClickActionProperty = DependencyProperty.Register("ClickAction", typeof(MenuItemClickAction), typeof(RadialMenuItem), new PropertyMetadata(MenuItemClickAction.CloseMenu));
        public static readonly  DependencyProperty CommandProperty = MenuItem.CommandProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata(null, (s, e) => ((RadialMenuItem)s).HandleCommandChanged((ICommand)e.OldValue, (ICommand)e.NewValue)));
        public static readonly DependencyProperty CommandParameterProperty = MenuItem.CommandParameterProperty.AddOwner(typeof(RadialMenuItem));
        public static readonly DependencyProperty CommandTargetProperty = MenuItem.CommandTargetProperty.AddOwner(typeof(RadialMenuItem));
        public static readonly DependencyProperty IconProperty = MenuItem.IconProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty IconTemplateProperty = RadialMenu.IconTemplateProperty.AddOwner(typeof(RadialMenuItem));
        /// <summary>
        /// Null means Index is derived from the item's position among its visible siblings.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register("Index", typeof(int?), typeof(RadialMenuItem), new PropertyMetadata(null));
        public static readonly DependencyProperty IsCheckableProperty = MenuItem.IsCheckableProperty.AddOwner(typeof(RadialMenuItem));
        public static readonly DependencyProperty IsCheckedProperty = MenuItem.IsCheckedProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata(false, (s, e) => ((RadialMenuItem)s).HandleIsCheckedChanged((bool)e.NewValue)));
        /// <summary>
        /// Each change calls HandleIsSubmenuOpenChanged, which raises the opened or closed event
        /// and swaps which ring is shown.
        /// </summary>
        public static readonly DependencyProperty IsSubmenuOpenProperty = MenuItem.IsSubmenuOpenProperty.AddOwner(typeof(RadialMenuItem), new FrameworkPropertyMetadata(false, (s, e) => ((RadialMenuItem)s).HandleIsSubmenuOpenChanged((bool)e.NewValue)));
     
        /// <summary>
        /// The template part named ExpandRegionPath. The mouse handlers compare it to
        /// OriginalSource to tell the expander from the header.
        /// </summary>
        private Path _ExpandRegionPath;
        #endregion

        #region Constructor

        static RadialMenuItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadialMenuItem), new FrameworkPropertyMetadata(typeof(RadialMenuItem)));
        }

        public RadialMenuItem()
        {
            // Items loaded outside a radial menu have no ParentMenu, so they skip the layout.
            this.Loaded += (a, b) => {
                if(ParentMenu == null)
                    return;

                // The angle is measured in degrees clockwise from the top. For example, Index 2 in
                // a ring of 8 segments gives 2 * 360 / 8 = 90.
                Angle = Index * 360.0 / GetLayoutSegmentCount();

                // Top-level items appear as soon as they load. Child items are shown only if their
                // parent's submenu is already open, and otherwise they wait for
                // HandleIsSubmenuOpenChanged.
                if (IsSubmenuItem == false)
                {
                    GoToShowState(ShowState.ShowLoaded);
                }
                else if(ParentMenuItem.IsSubmenuOpen)
                {
                    GoToShowState(ShowState.ShowEntered);
                }
            };

            this.Unloaded += (a, b) =>
            {
                // Closing the submenu first runs the close path, which resets the show states of
                // this item's children.
                IsSubmenuOpen = false;
                GoToShowState(ShowState.Unloaded);
            };
        }

        #endregion

        #region Events

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public event RoutedEventHandler SubmenuOpened
        {
            add { AddHandler(SubmenuOpenedEvent, value); }
            remove { RemoveHandler(SubmenuOpenedEvent, value); }
        }

        public event RoutedEventHandler SubmenuClosed
        {
            add { AddHandler(SubmenuClosedEvent, value); }
            remove { RemoveHandler(SubmenuClosedEvent, value); }
        }

        #endregion

        #region Properties

        public RadialMenu ParentMenu { get; internal set; }
        public RadialMenuItem ParentMenuItem { get; private set; }

        public bool IsSubmenuItem
        {
            // ParentMenuItem is set only by PrepareContainerForItemOverride, so top-level items
            // report false here.
            get { return ParentMenuItem != null; }
        }

        public IEnumerable<RadialMenuItem> MenuItems
        {
            // This includes collapsed children, but only those whose containers have been
            // generated.
            get { return GetMenuItems(this, false); }
        }

        public int MinimumSegmentCount
        {
            // This reads ParentMenu whenever no positive value was set, so ParentMenu must be
            // assigned by then.
            get { return _MinimumSegmentCount <= 0 ? ParentMenu.MinimumSegmentCount : _MinimumSegmentCount; }
            set { _MinimumSegmentCount = value; }
        }

        internal double CentralAngle
        {
            // The angle of one wedge in radians. For example, 6 segments give 2π / 6 = π/3.
            get { return 2.0 * Math.PI / GetLayoutSegmentCount(); }
        }

        internal int SegmentCount
        {
            // The count includes only visible children, and it is never smaller than
            // MinimumSegmentCount. Once it is nonzero, the cached value is returned on every later
            // call.
            get
            {
                if(_SegmentCount == 0)
                    _SegmentCount = Math.Max(GetMenuItems(this, true).Count(), MinimumSegmentCount);

                return _SegmentCount;
            }
        }

        public static double GetArcTop(Path obj)
        {
            return (double)obj.GetValue(ArcTopProperty);
        }

        public static void SetArcTop(Path obj, double value)
        {
            obj.SetValue(ArcTopProperty, value);
        }

        public static double GetArcBottom(Path obj)
        {
            return (double)obj.GetValue(ArcBottomProperty);
        }

        public static void SetArcBottom(Path obj, double value)
        {
            obj.SetValue(ArcBottomProperty, value);
        }

        public static double GetArcHeight(Path obj)
        {
            return (double)obj.GetValue(ArcHeightProperty);
        }

        public static void SetArcHeight(Path obj, double value)
        {
            obj.SetValue(ArcHeightProperty, value);
        }

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            private set { SetValue(_AnglePropertyKey, value); }
        }

        public MenuItemClickAction ClickAction
        {
            get { return (MenuItemClickAction)GetValue(ClickActionProperty); }
            set { SetValue(ClickActionProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public DataTemplate IconTemplate
        {
            get { return (DataTemplate)GetValue(IconTemplateProperty); }
            set { SetCurrentValue(IconTemplateProperty, value); }
        }

        public int Index
        {
            // Without an explicit Index, the position among the visible containers of the parent
            // item, or of the menu for top-level items, is used. This means collapsed siblings
            // take no wedge.
            get { return (int?)GetValue(IndexProperty) ?? GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, true).ToArray().IndexOf(this); }
            set { SetCurrentValue(IndexProperty, value); }
        }

        public bool IsCheckable
        {
            get { return (bool)GetValue(IsCheckableProperty); }
            set { SetValue(IsCheckableProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public bool IsSubmenuOpen
        {
            get { return (bool)GetValue(IsSubmenuOpenProperty); }
            set { SetValue(IsSubmenuOpenProperty, value); }
        }

        #endregion

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Templates not given on the item itself are bound one way to the parent menu, so the
            // menu's templates act as defaults.
            if (IconTemplateProperty.IsUnsetValue(this, true))
                this.Bind(IconTemplateProperty, ParentMenu, "IconTemplate", BindingMode.OneWay);

            if (HeaderTemplateProperty.IsUnsetValue(this, true))
                this.Bind(HeaderTemplateProperty, ParentMenu, ItemTemplateProperty, BindingMode.OneWay);

            // If the part is missing, this field is null and the expander checks in the mouse
            // handlers never match.
            _ExpandRegionPath = GetTemplateChild("ExpandRegionPath") as Path;

            // Sets the state from the current IsEnabled and Command status. Later changes come
            // from IsEnabledChanged and from CanExecuteChanged, which HandleCommandChanged
            // subscribes.
            GoToEnabledState();

            this.IsEnabledChanged += (a, b) => GoToEnabledState();
        }

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // Only the ring currently shown takes hits. Its items are those whose ParentMenuItem
            // equals the menu's CurrentSubmenuParent, which is null for the top ring.
            if (ParentMenu.CurrentSubmenuParent != ParentMenuItem)
                return null;

            var headerCanvas = GetTemplateChild("HeaderCanvas") as UIElement;
            if (headerCanvas != null && !headerCanvas.IsHitTestVisible)
            {
                return null;
            }

            // The point is moved so the menu's centre is the origin, and Y is flipped so that up
            // is positive.
            var totalRadius = ParentMenu.Radius;
            var x = hitTestParameters.HitPoint.X - totalRadius;
            var y = -(hitTestParameters.HitPoint.Y - totalRadius);
            var radius = Math.Sqrt(x * x + y * y);

            // Handles hits in the center of the menu.
            if(radius < ParentMenu.InnerRadius)
                return null;

            // Handle hits if the item is not enabled.
            if (Command != null && Command.CanExecute(CommandParameter) == false)
            {
                // Continue if the item has child items and the hit was within the arc radius.
                if (!HasItems || radius < totalRadius - ParentMenu.BorderThickness.Top)
                    return null;
            }

            // Atan gives -90..90 degrees, which is mapped to 0..360. Its opposite direction, t1,
            // is then found, and the half-plane of y chooses between them. Finally the result is
            // turned into a clockwise angle from the top. For example, a point up and to the left
            // (x -1, y 1) gives t0 315, t1 135, min 135, then 45, and t2 = 315.
            var t0 = (Math.Atan(y / x) * 360.0) / Math.PI / 2.0;

            // Determine the angle of the hit.
            if (t0 < 0)
                t0 = t0 + 360.0;

            var t1 = t0 - 180.0;

            if (t1 < 0)
                t1 = t1 + 360.0;

            var t2 = (y >= 0) ? Math.Min(t0, t1) : Math.Max(t0, t1);
            t2 = t2 - 90.0;

            if (t2 < 0)
                t2 = t2 + 360.0;

            t2 = 360 - t2;

            // The wedge covers Angle ± span/2 degrees. With 8 segments the span is 45, so Index 2
            // accepts t2 from 67.5 to 112.5.
            double span = (CentralAngle * 360.0) / Math.PI / 2.0;
            double minAngle = Angle - span / 2.0;

            if (t2 < minAngle && minAngle > 0.0)
            {
                return null;
            }

            // A wedge that crosses the top needs its own check. For Index 0 of 8, minAngle -22.5
            // becomes 337.5 and maxAngle becomes 382.5, so points with t2 between 22.5 and 337.5
            // are rejected below.
            if (minAngle < 0.0)
            {
                if (t2 - span / 2.0 < minAngle)
                {
                    return null;
                }

                minAngle = minAngle + 360.0;
            }

            var maxAngle = minAngle + span;

            if (t2 > maxAngle)
            {
                return null;
            }

            if (maxAngle > 360.0)
            {
                if (t2 > maxAngle - 360.0 && t2 < 360.0 - span / 2.0)
                    return null;
            }                

            // The hit point is reported unchanged in the item's own coordinates.
            return new PointHitTestResult(this, hitTestParameters.HitPoint);
        }

        protected override void OnToolTipOpening(ToolTipEventArgs e)
        {
            // When the menu handles tooltips itself, the standard tooltip is suppressed here.
            if (ParentMenu.UseCustomToolTipHandling)
                e.Handled = true;
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that are already RadialMenuItems are used directly. Any other data item gets a
            // new RadialMenuItem as its container.
            return item is RadialMenuItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadialMenuItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            var menuItem = (RadialMenuItem)element;
            // Child containers inherit the menu and record this item as their parent, which puts
            // them in this item's ring for Index, hit testing and segment counts.
            menuItem.ParentMenu = this.ParentMenu;
            menuItem.ParentMenuItem = this;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // Moving out of the item resets the hover or pressed look, whatever part was under the
            // pointer.
            VisualStateManager.GoToState(this, "Normal", true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // While the submenu is open, hover states are skipped so they do not replace the
            // SubmenuOpen state.
            if(IsSubmenuOpen)
                return;

            if (e.OriginalSource == _ExpandRegionPath)
            {
                VisualStateManager.GoToState(this, e.LeftButton == MouseButtonState.Pressed ? "ExpanderRegionPressed" : "ExpanderRegionHover", true);
                return;
            }

            // Items whose command cannot run get no header hover or pressed feedback.
            if (Command == null || Command.CanExecute(CommandParameter))
                VisualStateManager.GoToState(this, e.LeftButton == MouseButtonState.Pressed ? "HeaderRegionPressed" : "HeaderRegionHover", true);
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.OriginalSource == _ExpandRegionPath)
            {
                VisualStateManager.GoToState(this, "ExpanderRegionPressed", true);
                return;
            }

            if (Command == null || Command.CanExecute(CommandParameter))
                VisualStateManager.GoToState(this, "HeaderRegionPressed", true);
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // The release is always marked handled, even when nothing is clicked.
            e.Handled = true;

            if (e.OriginalSource == _ExpandRegionPath)
            {
                VisualStateManager.GoToState(this, "ExpanderRegionHover", true);
                // Releasing over the expander only opens the submenu and never closes it. Closing
                // is left to other code or to unloading.
                IsSubmenuOpen = true;
                return;
            }

            if (Command == null || Command.CanExecute(CommandParameter))
            {
                VisualStateManager.GoToState(this, "HeaderRegionHover", true);
                OnClick();
            }
        }

        protected void OnClick()
        {
            // The check is toggled before Click is raised, so handlers already see the new
            // IsChecked value.
            if (IsCheckable)
                IsChecked = !IsChecked;

            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
            // Runs after the Click event. ExecuteCommand checks CanExecute again with its own
            // parameter and target.
            ExecuteCommand();
        }

        protected virtual void OnSubmenuOpened()
        {
            VisualStateManager.GoToState(this, "SubmenuOpen", true);
            RaiseEvent(new RoutedEventArgs(SubmenuOpenedEvent, this));
        }

        protected virtual void OnSubmenuClosed()
        {
            VisualStateManager.GoToState(this, "SubmenuClosed", true);
            RaiseEvent(new RoutedEventArgs(SubmenuClosedEvent, this));
        }

        protected virtual void GoToShowState(ShowState showState)
        {
            // Uses the enum member's name as the visual state name.
            VisualStateManager.GoToState(this, showState.ToString(), true);
        }

        private void HandleIsCheckedChanged(bool isChecked)
        {
            // Unchecking never affects siblings. Only checking an item clears the others, so the
            // ring acts like a radio group.
            if(!isChecked)
                return;

            // When an item becomes checked, every other container in the same ring, collapsed ones
            // included, is set to unchecked.
            foreach (var item in GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, false))
                if (item != this)
                    item.IsChecked = false;
        }
        
        private void HandleCommandChanged(ICommand oldCommand, ICommand newCommand)
        {
            // Moves the CanExecuteChanged subscription from the old command to the new one, so the
            // Enabled and CommandDisabled states stay current.
            if (oldCommand != null)
                oldCommand.CanExecuteChanged -= Command_CanExecuteChanged;

            if (newCommand != null)
                newCommand.CanExecuteChanged += Command_CanExecuteChanged;
        }

        private void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            GoToEnabledState();
        }

        private void GoToEnabledState()
        {
            string state;
            // A disabled control takes priority over a command that cannot run.
            if (!IsEnabled)
            {
                state = "Disabled";
            }
            else if (Command != null && !Command.CanExecute(CommandParameter))
            {
                state = "CommandDisabled";
            }
            else
            {
                state = "Enabled";
            }

            VisualStateManager.GoToState(this, state, true);
        }

        private void HandleIsSubmenuOpenChanged(bool isSubmenuOpen)
        {
            if (isSubmenuOpen)
            {
                OnSubmenuOpened();

                // The sibling ring includes this item itself, so it also leaves the view while its
                // children enter. Closing reverses both rings.
                foreach (var item in GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, true))
                    item.GoToShowState(ShowState.ShowExited);

                foreach (var item in GetMenuItems(this, true))
                    item.GoToShowState(ShowState.ShowEntered);
            }
            else
            {
                OnSubmenuClosed();

                foreach (var item in GetMenuItems(ParentMenuItem ?? (ItemsControl)ParentMenu, true))
                    item.GoToShowState(ShowState.ShowEntered);

                foreach (var item in GetMenuItems(this, true))
                    item.GoToShowState(ShowState.ShowExited);
            }
        }

        private void ExecuteCommand()
        {
            var command = Command;
            if (command == null)
                return;

            // When no CommandParameter is set, the DataContext is passed to the command.
            var commandParameter = CommandParameter ?? DataContext;
            var routedCommand = command as RoutedCommand;
            if (routedCommand != null)
            {
                // Routed commands are checked and run against CommandTarget, or against this item
                // when no target is set.
                IInputElement commandTarget = CommandTarget ?? this;
                if (routedCommand.CanExecute(commandParameter, commandTarget))
                    routedCommand.Execute(commandParameter, commandTarget);
            }
            else if (command.CanExecute(commandParameter))
            {
                command.Execute(commandParameter);
            }
        }

        private int GetLayoutSegmentCount()
        {
            // Top-level items share the menu's ring. Child items share their parent item's ring.
            return ParentMenuItem == null ? ParentMenu.SegmentCount : ParentMenuItem.SegmentCount;
        }

        internal static IEnumerable<RadialMenuItem> GetMenuItems(ItemsControl parent, bool visibleOnly)
        {
            if (parent != null)
            {
                // Reads containers by index and skips items whose container has not been
                // generated. The results are produced lazily as the caller enumerates them.
                for (int i = 0; i < parent.Items.Count; i++)
                {
                    var container = (RadialMenuItem)parent.ItemContainerGenerator.ContainerFromIndex(i);
                    if (container != null)
                    {
                        // Hidden items are still yielded. Only Collapsed ones are left out when
                        // visibleOnly is set.
                        if (visibleOnly == false || container.Visibility != Visibility.Collapsed)
                            yield return container;                        
                    }
                }
            }
        }

        private static void Path_ArcPropertyChanged(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            var path = (Path)s;

            // Only Paths inside a RadialMenuItem template that is attached to a menu are rebuilt.
            var item = (RadialMenuItem)path.TemplatedParent;            
            if(item == null || item.ParentMenu == null)
                return;

            // ArcTop also moves the Path down by the same amount on its canvas.
            if (e.Property == ArcTopProperty)
                Canvas.SetTop(path, (double)e.NewValue);

            SetPathData(path, item.CentralAngle, item.ParentMenu.Radius);
        }

        private static void SetPathData(Path path, double theta, double r)
        {
            // Nothing is drawn until the menu has a positive radius.
            if(r <= 0.0)
                return;

            // e0 is the distance from the centre to the Path's top, and r2 is the outer radius
            // once the side margins are removed. For example, Radius 100 with ArcTop 10 and no
            // margins gives e0 = r2 = 90.
            var e0 = r - GetArcTop(path) - path.Margin.Top;
            if (double.IsNaN(e0))
                return;

            var margin = path.Margin.Left + path.Margin.Right;
            var r2 = e0 - margin;
            if (r2 <= 0.0)
            {
                // With no room left for a wedge, any earlier geometry is removed.
                path.ClearValue(Path.DataProperty);
                return;
            }

            double r6;
            var arcHeight = GetArcHeight(path);
            // An ArcHeight makes the inner radius e0 minus that height, so ArcHeight 30 gives 60.
            // A bottom margin too large for the height is ignored, and the result is scaled down
            // by the side margins relative to e0.
            if (arcHeight > 0.0)
            {
                r6 = e0 - arcHeight + path.Margin.Bottom;
                if (r6 >= e0)
                    r6 = e0 - arcHeight;

                r6 = r6 - (margin * r6) / e0;
            }
            else
            {
                // With no ArcHeight, ArcBottom gives the inner radius directly, plus the bottom
                // margin and minus the side margins.
                r6 = GetArcBottom(path) + path.Margin.Bottom;
                r6 = r6 - margin;
            }

            if (r6 < 0.0)
                r6 = 0.0;

            // Compute calculated path.
            var outerChord = 2.0 * r2 * Math.Sin(theta / 2.0);
            // The chords and their distances from the centre place the wedge's corners. With r2
            // 90, inner 60 and theta π/2, they are about 127.3, 63.6, 84.9 and 42.4.
            var outerChordDistance = r2 * Math.Cos(theta / 2.0);
            var innerChord = 2.0 * r6 * Math.Sin(theta / 2.0);
            var innerChordDistance = r6 * Math.Cos(theta / 2.0);

            // Set start and first line segment.
            var pathFigure = new PathFigure { IsClosed = true, IsFilled = true };
            // The circle's centre is at (r2/2, r2) in path coordinates, so the outer corners start
            // at y = r2 - outerChordDistance, about 26.4 in the example.
            double x = (r2 - outerChord) / 2.0;
            double y = r2 - outerChordDistance;
            pathFigure.StartPoint = new Point(x, y);
            x = x + outerChord;

            // First arc segement towards outer edge.
            var segment = new ArcSegment();
            segment.IsLargeArc = false;
            segment.SweepDirection = SweepDirection.Clockwise;
            segment.Size = new Size(r2, r2);
            segment.Point = new Point(x, y);

            pathFigure.Segments.Add(segment);

            // The inner chord is centred on the same x = r2/2, and it sits at y = r2 -
            // innerChordDistance, about 47.6 in the example.
            x = innerChord + (r2 - innerChord) / 2.0;
            y = y + outerChordDistance - innerChordDistance;

            // Line segment across from outer edge to inner edge.
            var lineSegment = new LineSegment();
            lineSegment.Point = new Point(x, y);
            pathFigure.Segments.Add(lineSegment);
            x = x - innerChord;

            // Second arc segment towards starting point along inner edge.
            var segment2 = new ArcSegment();
            segment2.IsLargeArc = false;
            // The inner arc runs back counterclockwise on the smaller circle, which closes the
            // wedge between the two radii.
            segment2.SweepDirection = SweepDirection.Counterclockwise;
            segment2.Size = new Size(r6, r6);
            segment2.Point = new Point(x, y);
            pathFigure.Segments.Add(segment2);

            // Ending line segment.
            lineSegment = new LineSegment();
            lineSegment.Point = pathFigure.StartPoint;
            pathFigure.Segments.Add(lineSegment);
            
            var geometry = new PathGeometry();
            geometry.Figures.Add(pathFigure);
            
            path.Data = geometry;
            // Moves the Path left by r2/2 so the circle's centre lines up with the canvas origin
            // horizontally.
            Canvas.SetLeft(path, -r2 / 2.0 - path.Margin.Left);
        }

        #endregion
    }
}
