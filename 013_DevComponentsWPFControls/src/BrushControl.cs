using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a control to modify the appearance of a brush.
    /// </summary>
    [DesignTimeVisible(true)]
    public class BrushControl : Control
    {
        #region Static fields

        /// <summary>
        /// Identifies the style key assigned to gradient stops list boxes.
        /// </summary>
        public static readonly ComponentResourceKey GradientStopsListBoxStyleKey =
            new ComponentResourceKey(typeof(BrushControl), "GradientStopsListBoxStyleKey");

        /// <summary>
        /// Identifies the style key assigned to the button used to create a vertical gradient brush.
        /// </summary>
        public static readonly ComponentResourceKey VerticalGradientBrushStringKey =
            new ComponentResourceKey(typeof(BrushControl), "VerticalGradientBrushStringKey");

        /// <summary>
        /// Identifies the style key assigned to button used to create a horizontal gradient brush.
        /// </summary>
        public static readonly ComponentResourceKey HorizontalGradientBrushStringKey =
            new ComponentResourceKey(typeof(BrushControl), "HorizontalGradientBrushStringKey");

        /// <summary>
        /// Identifies the style key assigned to button used to create a radial gradient brush.
        /// </summary>
        public static readonly ComponentResourceKey RadialGradientBrushStringKey =
            new ComponentResourceKey(typeof(BrushControl), "RadialGradientBrushStringKey");

        /// <summary>
        /// Identifies the style key assigned to the button used to create a no (null) brush.
        /// </summary>
        public static readonly ComponentResourceKey NullBrushStringKey =
            new ComponentResourceKey(typeof(BrushControl), "NullBrushStringKey");

        /// <summary>
        /// Identifies the style key assigned to the button used to create a solid brush.
        /// </summary>
        public static readonly ComponentResourceKey SolidColorBrushStringKey =
            new ComponentResourceKey(typeof(BrushControl), "SolidColorBrushStringKey");

        /// <summary>
        /// Identifies the style key assigned to the button used to notify users the selected value is
        /// not recognized.
        /// </summary>
        public static readonly ComponentResourceKey UnsupportedBrushStringKey =
            new ComponentResourceKey(typeof(BrushControl), "UnsupportedBrushStringKey");

        /// <summary>
        /// Identifies the style key assigned to the "new gradient stop" button.
        /// </summary>
        public static readonly ComponentResourceKey AddNewGradientStopStringKey =
            new ComponentResourceKey(typeof(BrushControl), "AddNewGradientStopStringKey");
        #endregion

        #region Instance fields

        // Local copy of the templated listbox visual.
        private ListBox _GradientStopsListBox;

        // Local copy of the currently selected gradient stop.
        private GradientStopWrapper _SelectedGradientStop;

        // Cached copy of the gradient stops.
        private ObservableCollection<GradientStopWrapper> _ActiveGradientStops;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="BrushControl"/> class.
        /// </summary>
        static BrushControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrushControl), new FrameworkPropertyMetadata(typeof(BrushControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrushControl"/> class.
        /// </summary>
        public BrushControl()
        {
            // Add event handler for the thumbs that represent gradient stops.
            // This is the best way to add events for components within the control's template (result also serves to centralize the
            // event handling.
            AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.HandleThumbDragDelta));
            // Thumb drag events bubble up from the template, so one handler at the control covers
            // every stop thumb.
            AddHandler(Thumb.DragStartedEvent, new DragStartedEventHandler(this.HandleThumbDragStarted));
        }
        #endregion

        #region Events

        #endregion

        #region Public members

        #region ActiveGradientStops

        /// <summary>
        /// Gets the list of items bound the list box representing gradient stops.
        /// </summary>
        public ObservableCollection<GradientStopWrapper> ActiveGradientStops
        {
            get
            {
                // Created on first use so the template can bind to it before any brush is set.
                if (_ActiveGradientStops == null)
                    _ActiveGradientStops = new ObservableCollection<GradientStopWrapper>();

                return _ActiveGradientStops;
            }
        }

        #endregion

        #region ActiveColor

        /// <summary>
        /// Identifies the ActiveColor dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveColorProperty =
            DependencyProperty.Register("ActiveColor", typeof(Color), typeof(BrushControl),
                new PropertyMetadata(Colors.Black,
                    (s, e) => ((BrushControl)s).HandleActiveColorChanged((Color)e.OldValue, (Color)e.NewValue)));

        /// <summary>
        /// Gets or sets the color selected by the internal ColorControl.
        /// </summary>
        [Category("ColorBrush")]
        [Description("The color selected by the internal ColorControl.")]
        [Browsable(true)]
        public Color ActiveColor
        {
            get { return (Color)GetValue(ActiveColorProperty); }
            // SetCurrentValue changes the value without replacing a binding or style setter on the
            // property.
            set { SetCurrentValue(ActiveColorProperty, value); }
        }
        #endregion

        #region Brush

        /// <summary>
        /// Identifies the Brush dependency property.
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(Brush), typeof(BrushControl),
                new PropertyMetadata(null,
                    (s, e) => ((BrushControl)s).HandleBrushChanged((Brush)e.OldValue, (Brush)e.NewValue)));

        /// <summary>
        /// Gets or sets the brush being modified.
        /// </summary>
        [Category("BrushControl")]
        [Browsable(true)]
        [Description("The brush being modified.")]
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetCurrentValue(BrushProperty, value); }
        }

        #endregion

        #region ColorControl

        private static readonly DependencyPropertyKey ColorControlPropertyKey =
            DependencyProperty.RegisterReadOnly("ColorControl", typeof(ColorControl), typeof(BrushControl), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the ColorControl dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorControlProperty = ColorControlPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or single the instance of the control used to select colors.
        /// </summary>
        public ColorControl ColorControl
        {
            get { return (ColorControl)GetValue(ColorControlProperty); }
            private set { SetValue(ColorControlPropertyKey, value); }
        }
        #endregion

        #region ColorControlStyle

        /// <summary>
        /// Identifies the ColorControlStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorControlStyleProperty =
            DependencyProperty.Register("ColorControlStyle", typeof(Style), typeof(BrushControl), new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Gets or sets the style passed to the ColorControl.
        /// </summary>
        public Style ColorControlStyle
        {
            get { return (Style)GetValue(ColorControlStyleProperty); }
            set { SetValue(ColorControlStyleProperty, value); }
        }
        #endregion

        #region Internal dependency properties


        #region Mode

        /// <summary>
        /// Identifies the Mode dependency property.
        /// </summary>
        private static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(ControlMode), typeof(BrushControl),
                new PropertyMetadata(ControlMode.Unset,
                    (s, e) => ((BrushControl)s).HandleModeChanged((ControlMode)e.OldValue, (ControlMode)e.NewValue)));

        /// <summary>
        /// Gets or sets which control mode the brush control is currently operating under.
        /// </summary>
        internal ControlMode Mode
        {
            get { return (ControlMode)GetValue(ModeProperty); }
            set { SetCurrentValue(ModeProperty, value); }
        }

        #endregion

        #region GradientStopOffset

        /// <summary>
        /// Identifies the GradientStopOffset attached dependency property.
        /// </summary>
        internal static readonly DependencyProperty GradientStopOffsetProperty =
            DependencyProperty.RegisterAttached("GradientStopOffset", typeof(double), typeof(BrushControl),
                new PropertyMetadata(0d,
                    (s, e) =>
                    {
                        double newValue = (double)e.NewValue;
                        FrameworkElement d = (FrameworkElement)s;

                        // DesiredSize is used below, so the element is measured first if it has
                        // not been measured yet. An unconstrained size gives its natural width.
                        if (!d.IsMeasureValid)
                            d.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                        ListBox lb = d.GetVisualParent<ListBox>();

                        if (lb != null)
                        {
                            // Places the thumb so that offset 0 touches the left edge and offset 1
                            // puts its right edge at the inner right edge. The thumb's own width
                            // is subtracted. Example: inner width 200, thumb 10, offset 0.5 gives
                            // Canvas.Left 95.
                            Canvas.SetLeft(d, newValue * (lb.ActualWidth - lb.BorderThickness.Left - lb.BorderThickness.Right - d.DesiredSize.Width));
                        }
                    }));

        /// <summary>
        /// Gets the value of the <see cref="DevComponents.WPF.Controls.BrushControl.GradientStopOffset"/> attached dependency property.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns>Value of the <see cref="DevComponents.WPF.Controls.BrushControl.GradientStopOffset"/> attached dependency property.</returns>
        internal static double GetGradientStopOffset(DependencyObject obj)
        {
            return (double)obj.GetValue(GradientStopOffsetProperty);
        }
        /// <summary>
        /// Sets the vlaue of the <see cref="DevComponents.WPF.Controls.BrushControl.GradientStopOffset"/> attached dependency property.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <param name="value">Value.</param>
        internal static void SetGradientStopOffset(DependencyObject obj, double value)
        {
            obj.SetValue(GradientStopOffsetProperty, value);
        }
        #endregion
        #endregion



        #region ShowStandardColorSelector

        /// <summary>
        /// Identifies the ShowStandardColorSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowStandardColorSelectorProperty =
            DependencyProperty.Register("ShowStandardColorSelector", typeof(bool), typeof(BrushControl), new PropertyMetadata(true));

        /// <summary>
        /// Determines whether to display the standard colors selector within the color control.
        /// </summary>
        public bool ShowStandardColorSelector
        {
            get { return (bool)GetValue(ShowStandardColorSelectorProperty); }
            set { SetValue(ShowStandardColorSelectorProperty, value); }
        }
        #endregion



        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes
        /// (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>.
        /// In simplest terms, this means the method is called just before a UI element displays in an
        /// application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Grab references to all of the template parts.
            _GradientStopsListBox = this.GetTemplateChild("GradientStops") as ListBox;

            ColorControl = this.GetTemplateChild("ColorControl") as ColorControl;
            // Falls back to searching the visual tree when the template does not name the part
            // "ColorControl".
            if (ColorControl == null)
                ColorControl = this.GetFirstDescendent<ColorControl>();

            Button newGradientStopButton = this.GetTemplateChild("NewGradientStopButton") as Button;
            if (newGradientStopButton != null)
                newGradientStopButton.Click += (s, e) => CreateNewGradientStop();                

            // Supports when the control isn't surfaced through a DataTemplate.
            GradientBrush gb = Brush as GradientBrush;
            if (gb != null)
                this.Dispatcher.BeginInvoke(new Action<GradientBrush>(SynchronizeGradiantStopWrappersWithBrush), gb);

            // Set after the template parts are known. The mode change handler may replace Brush,
            // which needs the list box for synchronization.
            Mode = GetModeOfBrush(Brush);
        }

        /// <summary>
        /// Called before the KeyDown event occurs./>.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Handle key events for the entire control.
            if (e.Key == Key.Delete && ActiveGradientStops.Count > 2 && Brush is GradientBrush && _SelectedGradientStop != null)
                _SelectedGradientStop.Delete();
            else if (e.Key == Key.Right)
            {
                // Arrow keys move the focused stop's thumb by one pixel, found through the
                // DataContext of the element that raised the key event. The cast assumes the
                // source is a FrameworkElement.
                GradientStopWrapper gsw = ((FrameworkElement)e.OriginalSource).DataContext as GradientStopWrapper;
                if (gsw != null)
                {
                    e.Handled = true;
                    gsw.UpdatePosition(1d);
                }
            }
            else if (e.Key == Key.Left)
            {
                GradientStopWrapper gsw = ((FrameworkElement)e.OriginalSource).DataContext as GradientStopWrapper;

                if (gsw != null)
                {
                    gsw.UpdatePosition(-1d);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Called when the IsSelected property of a gradient stop has changed.
        /// </summary>
        /// <param name="changedGtadientStop">Reference to the gradient stop changes.</param>
        private void GradientStopIsSelectedChanged(GradientStopWrapper changedGtadientStop)
        {
            if (changedGtadientStop.IsSelected)
            {
                _SelectedGradientStop = changedGtadientStop;
                // Showing the selected stop's colour in the selector also re-enters
                // HandleActiveColorChanged, which finds the stop's colour unchanged.
                ActiveColor = _SelectedGradientStop.Color;
            }
            else
                _SelectedGradientStop = null;
        }

        /// <summary>
        /// Creates a new gradient stop and selects it for the user to make a change.
        /// </summary>
        private void CreateNewGradientStop()
        {
            GradientBrush gradBrush = Brush as GradientBrush;

            if (gradBrush != null)
            {
                double stopOffset = 0;
                // With a single stop, the new one is mirrored across the centre. A stop at 0.3
                // gives a new stop at 0.7.
                if (gradBrush.GradientStops.Count == 1)
                    stopOffset = 1 - gradBrush.GradientStops[0].Offset;
                else
                {
                    double lastStopOffset = 0;
                    double biggestInterval = 0;

                    foreach (GradientStop gradientStop in gradBrush.GradientStops.OrderBy(s => s.Offset))
                    {
                        double interval = gradientStop.Offset - lastStopOffset;

                        if (interval > biggestInterval)
                        {
                            biggestInterval = interval;
                            // Puts the new stop at the midpoint of the widest gap between
                            // consecutive stops, counting from 0. Example: stops at 0.2 and 0.6
                            // give gaps 0.2 and 0.4, so the new stop lands at 0.4. The gap after
                            // the last stop up to 1 is never considered.
                            stopOffset = lastStopOffset + ((gradientStop.Offset - lastStopOffset) / 2);
                        }

                        lastStopOffset = gradientStop.Offset;
                    }
                }

                // The stop is added to a clone of the current brush, which is then assigned back.
                // The wrapper index below assumes it became the last entry.
                GradientBrush clone = gradBrush.Clone();
                clone.GradientStops.Add(new GradientStop(ActiveColor, stopOffset));
                Brush = clone;

                GradientStopWrapper gsw = ActiveGradientStops[clone.GradientStops.Count - 1];
                
                // Selecting the new wrapper makes it the target of later ActiveColor changes
                // through GradientStopIsSelectedChanged.
                gsw.IsSelected = true;
            }
        }

        #region Thumb event handlers

        /// <summary>
        /// Handles the Thumb.DragStartedEvent event for a thumb in the gradient stops list box.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            Thumb target = e.OriginalSource as Thumb;

            // Selecting the stop when a drag starts makes the colour selector show it and colour
            // edits apply to it.
            GradientStopWrapper gsw = target.DataContext as GradientStopWrapper;

            if (gsw != null)
                gsw.IsSelected = true;
        }
        /// <summary>
        /// Handles the Thumb.DragDelta event for a thumb in the gradient stops list box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Vertical-only drags are ignored. Stops move along one axis.
            if (e.HorizontalChange == 0)
                return;

            Thumb target = (Thumb)e.OriginalSource;

            GradientStopWrapper gsw = target.DataContext as GradientStopWrapper;

            if (gsw != null)
                gsw.UpdatePosition(e.HorizontalChange);
        }
        #endregion

        /// <summary>
        /// Handles transfering state from the brush to correct control mode.
        /// </summary>
        /// <param name="oldBrush">Old brush.</param>
        /// <param name="newBrush">New brush.</param>
        private void HandleBrushChanged(Brush oldBrush, Brush newBrush)
        {
            ControlMode newMode = GetModeOfBrush(newBrush);

            // Only assigns the mode when it differs. HandleModeChanged then finds that the brush
            // already matches and does not replace it.
            if (newMode != Mode)
                Mode = newMode;

            if (newMode == ControlMode.SolidColorBrush)
            {
                SolidColorBrush scb = (SolidColorBrush)newBrush;
                ActiveColor = scb.Color;
            }

            // Called for every brush change, including the clones made by the wrappers, so
            // wrappers always mirror the brush's stops by index.
            SynchronizeGradiantStopWrappersWithBrush(newBrush);
        }

        /// <summary>
        /// Handles transitiong the brush to a different mode.
        /// </summary>
        /// <param name="oldMode">Old mode.</param>
        /// <param name="newMode">New mode.</param>
        private void HandleModeChanged(ControlMode oldMode, ControlMode newMode)
        {
            // Unsupported keeps the current brush as it is. Only NullBrush clears it.
            if (newMode == ControlMode.NullBrush || newMode == ControlMode.Unsupported)
            {
                if (newMode == ControlMode.NullBrush)
                    Brush = null;
            }
            else if (GetModeOfBrush(Brush) != newMode)
            {
                if (newMode == ControlMode.SolidColorBrush)
                    Brush = new SolidColorBrush { Color = ActiveColor };
                else if (newMode == ControlMode.VerticalLinearGradientBrush)
                    Brush = GetBrushForLinearGradientMode(oldMode, newMode);
                else if (newMode == ControlMode.HorizontalLinearGradientBrush)
                    Brush = GetBrushForLinearGradientMode(oldMode, newMode);
                else if (newMode == ControlMode.RadialGradientBrush)
                    Brush = GetBrushForRadialGradientMode(oldMode);
            }
        }

        /// <summary>
        /// Gets a new instance of RadialGradientBrush based on the previous brush (when possible) or creates a new
        /// one.
        /// </summary>
        /// <param name="previousMode">Previous <see cref="DevComponents.WPF.Controls.BrushControl.ControlMode"/>.</param>
        /// <returns>Instance of System.Windows.Media.RadialGradientBrush.</returns>
        private Brush GetBrushForRadialGradientMode(ControlMode previousMode)
        {
            // Process the old gradient stops for compatabile brush.
            RadialGradientBrush rgb = null;

            if (previousMode == ControlMode.HorizontalLinearGradientBrush ||
                previousMode == ControlMode.VerticalLinearGradientBrush)
            {
                LinearGradientBrush lgb = Brush as LinearGradientBrush;

                if (lgb != null)
                {
                    rgb = new RadialGradientBrush();
                    // The linear brush's stop collection is shared with the new radial brush, not
                    // copied.
                    rgb.GradientStops = lgb.GradientStops;
                }
            }

            if (rgb == null)
            {
                rgb = new RadialGradientBrush
                {
                    GradientStops = new GradientStopCollection
                    {
                        new GradientStop((ActiveColor != Colors.Black ? ActiveColor : Colors.White), 0),
                        new GradientStop(Colors.Black, 1)
                    }
                };
            }

            return rgb;
        }

        /// <summary>
        /// Gets a new instance of LinearGradientBrush based on the previous brush (when possible) or creates a new
        /// one.
        /// </summary>
        /// <param name="previousMode">Previous <see cref="DevComponents.WPF.Controls.BrushControl.ControlMode"/>.</param>
        /// <param name="mode">Destination <see cref="DevComponents.WPF.Controls.BrushControl.ControlMode"/>.</param>
        /// <returns>Instance of System.Widows.Media.LinearGradientBrush with appropriate startpoint and endpoint for
        /// <see cref="DevComponents.WPF.Controls.BrushControl.ControlMode"/>.</returns>
        private Brush GetBrushForLinearGradientMode(ControlMode previousMode, ControlMode mode)
        {
            // Process the old gradient stops for compatible brush.
            LinearGradientBrush lgb = null;

            if (previousMode == ControlMode.HorizontalLinearGradientBrush ||
                previousMode == ControlMode.VerticalLinearGradientBrush)
            {
                LinearGradientBrush gb = Brush as LinearGradientBrush;

                if (gb != null)
                {
                    // Going from horizontal to vertical, or the reverse, the clone's start and end
                    // points have X and Y swapped. Example: (0,0.5)-(1,0.5) becomes
                    // (0.5,0)-(0.5,1).
                    lgb = gb.Clone();

                    if (mode != previousMode)
                    {
                        lgb.StartPoint = new Point(lgb.StartPoint.Y, lgb.StartPoint.X);
                        lgb.EndPoint = new Point(lgb.EndPoint.Y, lgb.EndPoint.X);
                    }
                }
            }

            if (lgb == null)
            {
                if (previousMode == ControlMode.RadialGradientBrush)
                {
                    RadialGradientBrush rb = Brush as RadialGradientBrush;
                    if (rb != null)
                    {
                        lgb = new LinearGradientBrush();
                        // Radial stops are shared with the new linear brush, and the start and end
                        // points are then set for the target orientation.
                        lgb.GradientStops = rb.GradientStops;
                    }
                }

                if (lgb == null)
                {
                    lgb = new LinearGradientBrush
                    {
                        GradientStops = new GradientStopCollection
                        {
                           new GradientStop((ActiveColor != Colors.Black ? ActiveColor : Colors.White), 0),
                           new GradientStop(Colors.Black, 1)
                        }
                    };
                }

                if (mode == ControlMode.VerticalLinearGradientBrush)
                {
                    lgb.StartPoint = new Point(.5, 0);
                    lgb.EndPoint = new Point(.5, 1);
                }
                else
                {
                    lgb.StartPoint = new Point(0, .5);
                    lgb.EndPoint = new Point(1, .5);
                }
            }

            return lgb;
        }

        /// <summary>
        /// Internal control modes.
        /// </summary>
        internal enum ControlMode : int
        {
            /// <summary>
            /// Unknown state.
            /// </summary>
            Unset,
            /// <summary>
            /// Null brush, either set or not set.
            /// </summary>
            NullBrush,
            /// <summary>
            /// Corresponds to the SolidColorBrush.
            /// </summary>
            SolidColorBrush,
            /// <summary>
            /// Corresponds to a LinearGradientBrush with a horizontal orientation.
            /// </summary>
            HorizontalLinearGradientBrush,
            /// <summary>
            /// Corresponds to a LinearGradientBrush with a vertical orientation.
            /// </summary>
            VerticalLinearGradientBrush,
            /// <summary>
            /// Corresponds to a LinearGradientBrush with an orientation other than horizontal or vertical.
            /// </summary>
            UncommonLinearGradientBrush,
            /// <summary>
            /// Represents a RadialGradientBrush.
            /// </summary>
            RadialGradientBrush,
            /// <summary>
            /// Represents an ImageBrush.
            /// </summary>
            ImageBrush,
            /// <summary>
            /// Represents a brush of a type this tool cannot process.
            /// </summary>
            Unsupported
        }

        #region Helper methods

        /// <summary>
        /// Determines which <see cref="DevComponents.WPF.Controls.BrushControl.ControlMode"/> and
        /// <see cref="System.Windows.Media.Brush"/> are compatbile for determining the initial state of the tool.
        /// </summary>
        /// <param name="brush">Brush to determine.</param>
        /// <returns>A <see cref="DevComponents.WPF.Controls.BrushControl.ControlMode"/> that corresponds to the the
        /// <see cref="System.Windows.Media.Brush"/>.</returns>
        private ControlMode GetModeOfBrush(Brush brush)
        {
            if (brush == null)
                return ControlMode.NullBrush;

            if (brush is SolidColorBrush)
                return ControlMode.SolidColorBrush;

            if (brush is LinearGradientBrush)
            {
                LinearGradientBrush lgb = (LinearGradientBrush)brush;

                // Absolute mapping is treated as unsupported. Orientation is only checked for
                // relative coordinates.
                if (lgb.MappingMode == BrushMappingMode.Absolute)
                    return ControlMode.Unsupported;
                
                // Equal X values are tested first, so a degenerate brush whose start and end
                // points are the same counts as vertical.
                if (lgb.StartPoint.X.Equals(lgb.EndPoint.X))
                    return ControlMode.VerticalLinearGradientBrush;

                if (lgb.StartPoint.Y.Equals(lgb.EndPoint.Y))
                    return ControlMode.HorizontalLinearGradientBrush;

                return ControlMode.UncommonLinearGradientBrush;
            }

            if (brush is RadialGradientBrush)
            {
                RadialGradientBrush rgb = (RadialGradientBrush)brush;

                if (rgb.MappingMode == BrushMappingMode.Absolute)
                    return ControlMode.Unsupported;
                
                return ControlMode.RadialGradientBrush;
            }

            if (brush is ImageBrush)
                return ControlMode.Unsupported;

            return ControlMode.Unsupported;
        }
        #endregion
        #endregion

        #region Private members

        #region Event handlers
        /// <summary>
        /// Handles transitioning the active color between different brush states.
        /// </summary>
        /// <param name="oldColor">Old active color.</param>
        /// <param name="newColor">New active color.</param>
        private void HandleActiveColorChanged(Color oldColor, Color newColor)
        {
            // Make adjustments based on active brush.
            if (Mode == ControlMode.NullBrush)
                Mode = ControlMode.SolidColorBrush;

            if (Mode == ControlMode.SolidColorBrush)
            {
                SolidColorBrush scb = Brush as SolidColorBrush;
                // The solid brush is replaced only when the colour really changed, which avoids a
                // loop with HandleBrushChanged setting ActiveColor.
                if (scb != null && !scb.Color.Equals(newColor))
                    Brush = new SolidColorBrush { Color = newColor };
            }
            else
            {
                if (_SelectedGradientStop != null)
                    _SelectedGradientStop.Color = newColor;
            }
        }
        #endregion

        /// <summary>
        /// Reconciles the master soure for gradient stops (the brush) with the visulal representation of the tool.
        /// </summary>
        private void SynchronizeGradiantStopWrappersWithBrush(Brush brush)
        {
            // Nothing can be synchronized before the template is applied. OnApplyTemplate runs the
            // synchronization again later.
            if (_GradientStopsListBox == null)
                return;

            GradientBrush gb = brush as GradientBrush;

            if (gb == null)
            {
                if (_ActiveGradientStops != null)
                    _ActiveGradientStops.Clear();
                return;
            }

            // Bail out on the operation when the gradient stops are cleared.
            int stopCount = gb.GradientStops.Count;

            // An empty stop collection leaves the existing wrappers untouched.
            if (stopCount == 0)
                return;

            // Clear out surplus wrappers.
            for (int i = ActiveGradientStops.Count - 1; i >= stopCount; i--)
                ActiveGradientStops.RemoveAt(i);

            // Update or create new wrappers.
            for (int i = 0; i < stopCount; i++)
            {
                // Wrappers are reused by index. Extra ones are removed above and missing ones are
                // added, so afterwards their count equals the stop count.
                if (ActiveGradientStops.Count <= i)
                    ActiveGradientStops.Add(new GradientStopWrapper(this, i, 0d));

                GradientStopWrapper gsw = ActiveGradientStops[i];
                GradientStop source = gb.GradientStops[i];
                gsw.Reset(source.Color, source.Offset);
            }

            // Select a gradient stop if none are selected.
            if (ActiveGradientStops.Where(s => s.IsSelected).FirstOrDefault() == null)
                ActiveGradientStops[0].IsSelected = true;
        }
        #endregion

        /// <summary>
        /// Wrapper for a gradient stop.
        /// </summary>
        public sealed class GradientStopWrapper : INotifyPropertyChanged
        {
            #region Instance fields

            // Reference to the parent.
            BrushControl _ParentControl;

            double _Offset;
            double _Position;
            Color _Color;
            bool _IsSelected;

            ICommand _DeleteCommand;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="BrushControl.GradientStopWrapper"/> class.
            /// </summary>
            /// <param name="parentControl">Reference to the parent control.</param>
            /// <param name="gradientStopIndex">Index of the associated gradient stop.</param>
            /// <param name="offset">Offset in the range [0,1] of the gradient stop.</param>
            internal GradientStopWrapper(BrushControl parentControl, int gradientStopIndex, double offset)
            {
                _ParentControl = parentControl;
                GradientStopIndex = gradientStopIndex;
                Offset = offset;
            }
                
            #endregion

            #region Events

            /// <summary>
            /// Occurs when a property on the wrapper changes values.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
            /// </summary>
            /// <param name="propertyName"></param>
            private void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion

            #region Internal members

            internal int GradientStopIndex
            {
                get;
                set;
            }
            /// <summary>
            /// Reset the properties on the wrapper.
            /// </summary>
            /// <param name="color">Associated color.</param>
            /// <param name="offset">Associated offset.</param>
            internal void Reset(Color color, double offset)
            {
                // Writes the fields directly so that the Color and Offset setters, which push
                // changes back into the brush, are skipped. Reset is called while the brush itself
                // is being synchronized. The Offset and Color changes are announced here.
                _Color = color;
                _Offset = offset;
                SetPositionFromOffset();
                OnPropertyChanged("Offset");
                OnPropertyChanged("Color");
            }

            #endregion

            #region Public members

            #region Offset

            /// <summary>
            /// Gets the offest in the range [0,1] of the gradient.
            /// </summary>
            public double Offset
            {
                get { return _Offset; }
                private set
                {
                    // Exact comparison. Any change, however small, clones the brush through
                    // TransferOffset.
                    if (value != _Offset)
                    {
                        _Offset = value;

                        // Update the associated property.
                        SetPositionFromOffset();
                        TransferOffset();
                        OnPropertyChanged("Offset");
                    }
                }
            }
            #endregion

            #region Position

            /// <summary>
            /// Gets or sets the position relative to the parent UI element.
            /// </summary>
            public double Position
            {
                get { return _Position; }
                set
                {
                    if (value != _Position)
                    {
                        _Position = value;

                        // Update the associated properties.
                        SetOffsetFromPosition();
                        OnPropertyChanged("Position");
                    }
                }
            }
            #endregion

            #region Color

            /// <summary>
            /// Gets the color associated with the offset.
            /// </summary>
            public Color Color
            {
                get { return _Color; }
                set
                {
                    if (!_Color.Equals(value))
                    {
                        _Color = value;

                        // Update the associated property.
                        if (!_ParentControl.ActiveColor.Equals(_Color))
                            _ParentControl.ActiveColor = _Color;

                        TransferColor();

                        OnPropertyChanged("Color");
                    }
                }
            }
            #endregion

            #region IsSelected

            /// <summary>
            /// Gets or sets whether the wrapper is selected.
            /// </summary>
            public bool IsSelected
            {
                get { return _IsSelected; }
                set
                {
                    if (_IsSelected != value)
                    {
                        _IsSelected = value;
                        // Only selection is reported to the parent. Deselecting does not call
                        // GradientStopIsSelectedChanged, so its else branch is never reached from
                        // here.
                        if (_IsSelected) _ParentControl.GradientStopIsSelectedChanged(this);
                        OnPropertyChanged("IsSelected");
                    }
                }
            }
            #endregion

            #region DeleteCommand

            /// <summary>
            /// Gets the command invoked to delete the gradient stop.
            /// </summary>
            public ICommand DeleteCommand
            {
                get
                {
                    if (_DeleteCommand == null)
                        _DeleteCommand = new RelayCommand(a => Delete(), p => _ParentControl.ActiveGradientStops.Count > 1, null);

                    return _DeleteCommand;
                }
            }
            #endregion
            #endregion

            #region Private members

            #region Internal properties
            /// <summary>
            /// Gets the gradient stop
            /// </summary>
            internal GradientStop GradientStop
            {
                get
                {
                    GradientBrush gb = _ParentControl.Brush as GradientBrush;
                    // Indexes by GradientStopIndex, which must still match the brush's stop order.
                    if (gb != null)
                        return gb.GradientStops[GradientStopIndex];
                    return null;
                }
            }
            #endregion

            #region Internal methods

            /// <summary>
            /// Updates the position of the gradient stop.
            /// </summary>
            /// <param name="change">Change in the position.</param>
            internal void UpdatePosition(double change)
            {
                // Clamps the pixel position to [0, inner width], so Offset stays within [0,1]
                // whenever the list box has a positive inner width.
                double totalOffsetBorder = _ParentControl._GradientStopsListBox.BorderThickness.Left + _ParentControl._GradientStopsListBox.BorderThickness.Right;
                double newPostion = Position + change;

                if (newPostion < 0)
                    newPostion = 0;
                else if (newPostion > _ParentControl._GradientStopsListBox.ActualWidth - totalOffsetBorder)
                    newPostion = _ParentControl._GradientStopsListBox.ActualWidth - totalOffsetBorder;

                // Going through the Position setter updates Offset and, in turn, the brush.
                Position = newPostion;
            }

            /// <summary>
            /// Deletes the gradient stop from the bound brush.
            /// </summary>
            internal void Delete()
            {
                // At least one stop always stays. The Delete key path in OnKeyDown requires more
                // than two stops, while DeleteCommand allows deletion down to one.
                if (_ParentControl.ActiveGradientStops.Count == 1)
                    return; // Can't delete when down to 1 stop.

                GradientBrush gb = _ParentControl.Brush as GradientBrush;
                // Every edit is applied to a clone and assigned back as Brush, so each change
                // produces a new brush and raises HandleBrushChanged. gb is not null-checked here.
                GradientBrush clone = gb.Clone();

                if (clone != null)
                {
                    // Update the indices on the other wrappers accordingly.
                    foreach (GradientStopWrapper gswa in _ParentControl.ActiveGradientStops.Where(s => s.GradientStopIndex > GradientStopIndex))
                        gswa.GradientStopIndex -= 1;

                    _ParentControl.ActiveGradientStops.Remove(this);

                    // Remove the gradient stop from the target gradient stop collectio.
                    clone.GradientStops.RemoveAt(GradientStopIndex);

                    // Assigning the clone re-enters HandleBrushChanged, which resynchronizes all
                    // wrappers with the new stop list by index.
                    _ParentControl.Brush = clone;
                }
            }
            #endregion

            #region Helper methods

            #region Offset transfers

            private void SetPositionFromOffset()
            {
                // Maps offset [0,1] to pixels across the list box's inner width (ActualWidth minus
                // left and right border). Example: width 204, borders 2+2, offset 0.25 gives
                // position 50. Setting Position here calls SetOffsetFromPosition, which writes the
                // same offset back, so the Offset setter's equality check ends the loop.
                Position = Offset * (_ParentControl._GradientStopsListBox.ActualWidth - _ParentControl._GradientStopsListBox.BorderThickness.Left - _ParentControl._GradientStopsListBox.BorderThickness.Right);
            }
            private void SetOffsetFromPosition()
            {
                // Inverse of SetPositionFromOffset: position 50 over inner width 200 gives offset
                // 0.25. When the list box has not been laid out, ActualWidth is 0, so the divisor
                // can be zero or negative and the result can be infinity or NaN.
                Offset = Position / (_ParentControl._GradientStopsListBox.ActualWidth - _ParentControl._GradientStopsListBox.BorderThickness.Left - _ParentControl._GradientStopsListBox.BorderThickness.Right);
            }
            #endregion

            /// <summary>
            /// Transfers color information from the wrapper to the underlying brush so it can be visually rendered.
            /// </summary>
            private void TransferColor()
            {
                GradientBrush gb = _ParentControl.Brush as GradientBrush;
                // Returns when the brush is not a GradientBrush. Assumes GradientStopIndex is
                // within its stops.
                if (gb == null)
                    return;

                GradientStop gs = gb.GradientStops[GradientStopIndex];
                // Returning when the colour already matches avoids creating and assigning an
                // identical brush. Brush assignment resynchronizes wrappers, which could otherwise
                // repeat the cycle.
                if (gs.Color.Equals(Color))
                    return;

                GradientBrush clone = gb.Clone();

                if (clone != null)
                {
                    clone.GradientStops[GradientStopIndex].Color = Color;

                    _ParentControl.Brush = clone;
                }
            }

            // Transfers offset information from the wrapper to the underlying brush so it can be visually rendered.
            private void TransferOffset()
            {
                GradientBrush gb = _ParentControl.Brush as GradientBrush;


                if (gb == null)
                    return;

                GradientStop gs = gb.GradientStops[GradientStopIndex];

                // Same guard as in TransferColor: no clone is made when the offset is unchanged,
                // which ends the cycle Brush change → Reset → Offset.
                if (gs.Offset == Offset)
                    return;

                GradientBrush clone = gb.Clone();

                if (clone != null)
                {
                    clone.GradientStops[GradientStopIndex].Offset = Offset;

                    _ParentControl.Brush = clone;
                }
            }

            #endregion
            #endregion
        }
    }
}
