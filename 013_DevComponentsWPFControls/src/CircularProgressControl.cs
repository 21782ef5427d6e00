/*
 * Drives a circular progress indicator built on RangeBase, which either follows Value as a
 * fraction of the range or spins endlessly. The static constructor registers the dependency
 * properties, whose change and coercion callbacks keep InnerRadius, NormalizedValue and the spin
 * animation consistent. OnApplyTemplate measures the text of Maximum to derive a minimum inner
 * radius, binds that text to Value and sizes the parts. SetDimensions then recomputes Radius and
 * any relative InnerRadius on every resize. IsRunning, Type and RotationSpeedMultiplier changes
 * start, restart or retune a storyboard found through the template's AnimatingControl.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// The control represents the shape of the spinning control for different CircularProgressControl Type values
    /// </summary>
    [TemplatePart(Name = "ValueTextBlock", Type = typeof(TextBlock))]
    [DesignTimeVisible(true)]
    public class CircularProgressControl : RangeBase
    {
        #region Static Constructor

        /// <summary>
        /// Static field initializers run before this body, so NormalizedValuePropertyKey,
        /// RadiusPropertyKey and the properties registered inline are already available here. The
        /// callbacks that refer to TypeProperty and other later registrations only run after
        /// construction has finished.
        /// </summary>
        static CircularProgressControl()
        {
            // Resource keys tied to this type's assembly through ComponentResourceKey, each using
            // its own field name as the resource id.
            BasicAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "BasicAnimatingControlTemplateKey");
            ConeAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "ConeAnimatingControlTemplateKey");
            LineAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "LineAnimatingControlTemplateKey");
            Line3AnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "Line3AnimatingControlTemplateKey");
            DotAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "DotAnimatingControlTemplateKey");
            Dot3AnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "Dot3AnimatingControlTemplateKey");
            PieAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "PieAnimatingControlTemplateKey");
            WedgeAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "WedgeAnimatingControlTemplateKey");
            ContentAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "ContentAnimatingControlTemplateKey");
            PodAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "PodAnimatingControlTemplateKey");
            VanishingDotAnimatingControlTemplateKey = new ComponentResourceKey(typeof(CircularProgressControl), "VanishingDotAnimatingControlTemplateKey");
            AnimatingControlTemplateProperty = DependencyProperty.Register("AnimatingControlTemplate", typeof(ControlTemplate), typeof(CircularProgressControl),
            new UIPropertyMetadata(null));
            DisplayValueProperty = DependencyProperty.Register("DisplayValue", typeof(bool), typeof(CircularProgressControl),
            new UIPropertyMetadata(true,
                                   (s, e) =>
                                   {
                                       // When DisplayValue turns on, a positive InnerRadius
                                       // smaller than the measured text minimum is raised to fit
                                       // it. _MinInnerRadius is 0 until OnApplyTemplate runs, so
                                       // before then the check never matches.
                                       CircularProgressControl ctl = (CircularProgressControl)s;
                                       if ((bool)e.NewValue)
                                       {
                                           if (ctl.InnerRadius < ctl._MinInnerRadius && ctl.InnerRadius > 0)
                                               ctl.InnerRadius = ctl._MinInnerRadius;
                                       }
                                       else
                                       {
                                           // Turning DisplayValue off asks WPF to re-evaluate
                                           // InnerRadius, so the coercion runs again and no longer
                                           // raises small values to the text minimum.
                                           if (ctl.InnerRadius == ctl._MinInnerRadius)
                                               ctl.InvalidateProperty(CircularProgressControl.InnerRadiusProperty);
                                       }
                                       // Dimensions are recomputed in both branches, so a relative
                                       // InnerRadius and the square grid stay in step with the
                                       // current size.
                                       ctl.SetDimensions(ctl.RenderSize);
                                   }));
            InnerRadiusProperty = DependencyProperty.Register("InnerRadius", typeof(double), typeof(CircularProgressControl),
                new UIPropertyMetadata(0.0, null, (s, v) =>
                {
                    // Coercion treats values strictly between 0 and 1 as fractions of Radius. For
                    // example, 0.3 with Radius 50 gives 15, and with DisplayValue on and a minimum
                    // of 18 the result becomes 18. Values of 0, or of 1 and above, are absolute
                    // and clear the remembered fraction.
                    double newValue = (double)v;
                    CircularProgressControl ctl = (CircularProgressControl)s;
                    // SetDimensions sets InnerRadius while this flag is raised, so its computed
                    // pixel value passes through untouched and the remembered fraction is not
                    // overwritten.
                    if (ctl._SettingDimensions)
                        return newValue;
                    if (newValue < 1 && newValue > 0)
                    {
                        ctl._RelativeInnerRadius = newValue;
                        // Before the first layout Radius is 0, so the fraction yields 0 here.
                        // SetDimensions applies the stored fraction once a size is known.
                        newValue = ctl.Radius * newValue;
                    }
                    else
                        ctl._RelativeInnerRadius = 0;
                    if (ctl.DisplayValue && newValue < ctl._MinInnerRadius && newValue > 0)
                        newValue = ctl._MinInnerRadius;
                    return newValue;
                }));
            InnerBorderThicknessProperty = DependencyProperty.Register("InnerBorderThickness", typeof(Thickness), typeof(CircularProgressControl),
                                                                       new UIPropertyMetadata(new Thickness(0)));
            IsRunningProperty = DependencyProperty.Register("IsRunning", typeof(bool), typeof(CircularProgressControl),
                new UIPropertyMetadata(false, (s, e) => ((CircularProgressControl)s).HandleIsRunningChanged((bool)e.NewValue)));
            ModeProperty = DependencyProperty.Register("Mode", typeof(CircularProgressControlMode), typeof(CircularProgressControl),
                new UIPropertyMetadata(CircularProgressControlMode.Percent, (s, e) =>
                {
                    CircularProgressControl ctl = (CircularProgressControl)s;
                    // Switching to Endless copies an InternalValueOverride within 0..1 into
                    // NormalizedValue. The default NaN fails both comparisons and leaves
                    // NormalizedValue alone.
                    if ((CircularProgressControlMode)e.NewValue == CircularProgressControlMode.Endless &&
                        ctl.InternalValueOverride >= 0 && ctl.InternalValueOverride <= 1)
                    {
                        ctl.NormalizedValue = ctl.InternalValueOverride;
                    }
                }));
            // The read-only keys were registered by field initializers, so their public
            // identifiers can be taken from them here.
            NormalizedValueProperty = NormalizedValuePropertyKey.DependencyProperty;
            ProgressBrushProperty = DependencyProperty.Register("ProgressBrush", typeof(Brush), typeof(CircularProgressControl));
            RadiusProperty = RadiusPropertyKey.DependencyProperty;
            // A new multiplier is pushed straight into the running storyboard's speed ratio.
            RotationSpeedMultiplierProperty = DependencyProperty.Register("RotationSpeedMultiplier", typeof(double), typeof(CircularProgressControl),
                new UIPropertyMetadata(1.0, (s, e) => ((CircularProgressControl)s).UpdateRotationRate((double)e.OldValue, (double)e.NewValue)));
            PalleteColorProperty = DependencyProperty.Register("PalleteColor", typeof(Color), typeof(CircularProgressControl),
                new UIPropertyMetadata(default(Color)));
            ContentProperty = DependencyProperty.Register("Content", typeof(Object), typeof(CircularProgressControl),
                new UIPropertyMetadata((s,e)=>
                                       {
                                           CircularProgressControl rpc = (CircularProgressControl)s;
                                           // Assigning Content switches Type to Content only when
                                           // the IsUnsetValue check on TypeProperty holds for this
                                           // control.
                                           if(TypeProperty.IsUnsetValue(rpc, true))
                                           {
                                               rpc.Type = CircularProgressControlType.Content;
                                           }
                                       }));
            ContentTemplateProperty = DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(CircularProgressControl),
                new UIPropertyMetadata(null));
            // Type defaults to Dot. A change only restarts the spin animation when it is already
            // running in Endless mode.
            TypeProperty = DependencyProperty.Register("Type", typeof(CircularProgressControlType), typeof(CircularProgressControl),
                new UIPropertyMetadata(CircularProgressControlType.Dot, (s, e) => ((CircularProgressControl)s).HandleTypeChanged((CircularProgressControlType)e.NewValue)));
            ValueStringFormatProperty = DependencyProperty.Register("ValueStringFormat", typeof(string), typeof(CircularProgressControl),
                new UIPropertyMetadata(null));

            // Points the default style lookup at this type, and defaults ClipToBounds to true so
            // drawing is clipped to the control's bounds.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CircularProgressControl), new FrameworkPropertyMetadata(typeof(CircularProgressControl)));
            ClipToBoundsProperty.OverrideMetadata(typeof(CircularProgressControl), new FrameworkPropertyMetadata(true));
        }

        #endregion

        #region Data

        /// <summary>
        /// Half the measured width of the Maximum text, set in OnApplyTemplate. While DisplayValue
        /// is true, coercion raises any positive InnerRadius below this value up to it.
        /// </summary>
        private double _MinInnerRadius;
        /// <summary>
        /// Fraction of Radius remembered when InnerRadius was given as a value between 0 and 1, or
        /// 0 when it was absolute. SetDimensions uses it to rescale InnerRadius on every resize.
        /// </summary>
        private double _RelativeInnerRadius;
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Automatic ControlTemplate for the inner animated control that is inserted into the CircularProgressControl.
        /// </summary>
        public static readonly DependencyProperty AnimatingControlTemplateProperty;

        /// <summary>
        /// Gets or sets the automatic ControlTemplate for the inner animated control that is inserted into the CircularProgressControl.
        /// </summary>
        [Browsable(false)]
        public ControlTemplate AnimatingControlTemplate
        {
            get { return (ControlTemplate)GetValue(AnimatingControlTemplateProperty); }
            set { SetValue(AnimatingControlTemplateProperty, value); }
        }

        /// <summary>
        /// Identifies the PalleteColor dependency property.
        /// </summary>
        public static readonly DependencyProperty PalleteColorProperty;

        /// <summary>
        /// Gets or sets an optional Color that is used by certain circular progress control Types for generating default background or progress brush.
        /// </summary>
        [Category("Progress Control"), Browsable(true), Description("An optional Color that is used by certain circular progress control Types for generating default background or progress brush.")]
        public Color PalleteColor
        {
            get { return (Color)GetValue(PalleteColorProperty); }
            set { SetValue(PalleteColorProperty, value); }
        }

        /// <summary>
        /// Identifies the Content dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentProperty;

        /// <summary>
        /// Gets or sets the content displayed by the control when Type is Content.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Content which is displayed and rotated when Type equals Content.")]
        public object Content
        {
            get { return GetValue(ContentProperty); }
            // SetCurrentValue changes the effective value without replacing a binding or style
            // value on the property, unlike the SetValue used by some other setters.
            set { SetCurrentValue(ContentProperty, value); }
        }

        /// <summary>
        /// Identifies the ContentTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentTemplateProperty;

        /// <summary>
        /// Gets or sets the data template for rendering content that is displayed by the progress control.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("DataTemplate that shows how to render Content.")]
        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetCurrentValue(ContentTemplateProperty, value); }
        }

        /// <summary>
        /// Identifies the DisplayValue dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayValueProperty;

        /// <summary>
        /// Gets or sets whether the Value portion of the control is displayed. Default value is true.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Determines whether Value is displayed by the progress control.")]
        public bool DisplayValue
        {
            get { return (bool)GetValue(DisplayValueProperty); }
            set { SetValue(DisplayValueProperty, value); }
        }

        /// <summary>
        /// Identifies the IsRunning dependency property.
        /// </summary>
        public static readonly DependencyProperty IsRunningProperty;

        /// <summary>
        /// Gets or sets whether the control is running when Mode is Endless.
        /// </summary>
        [Category("Progress Control"), Browsable(true), Description("Determines whether the control is rotating when Mode is Endless.")]
        public bool IsRunning
        {
            get { return (bool)GetValue(IsRunningProperty); }
            set { SetCurrentValue(IsRunningProperty, value); }
        }

        /// <summary>
        /// Identifies the InnerRadius dependency property.
        /// </summary>
        public static readonly DependencyProperty InnerRadiusProperty;

        /// <summary>
        /// Gets or sets the InnerRadius of the control.
        /// </summary>
        [Category("Progress Control"), Browsable(true), Description("Defines the distance from center to inner border of the control.")]
        public double InnerRadius
        {
            get { return (double)GetValue(InnerRadiusProperty); }
            set { SetCurrentValue(InnerRadiusProperty, value); }
        }

        /// <summary>
        /// Identifies the InnerBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty InnerBorderBrushProperty = DependencyProperty.Register("InnerBorderBrush", typeof(Brush), typeof(CircularProgressControl), new UIPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the inner border brush.
        /// </summary>
        [Category("Progress Control"), Browsable(true), Description("Brush used for the inner border. Position of inner border is determined by InnerRadius.")]
        public Brush InnerBorderBrush
        {
            get { return (Brush)GetValue(InnerBorderBrushProperty); }
            set { SetValue(InnerBorderBrushProperty, value); }
        }

        /// <summary>
        /// Identifies the InnerBorderThickness property.
        /// </summary>
        public static readonly DependencyProperty InnerBorderThicknessProperty;

        /// <summary>
        /// Gets or sets the width of the inner border.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Thickness of inner border.")]
        public Thickness InnerBorderThickness
        {
            get { return (Thickness)GetValue(InnerBorderThicknessProperty); }
            set { SetValue(InnerBorderThicknessProperty, value); }
        }

        /// <summary>Identifies the InternalValueOverride dependency property.</summary>
        public static readonly DependencyProperty InternalValueOverrideProperty = DependencyProperty.Register(
            "InternalValueOverride", typeof(double), typeof(CircularProgressControl),
            new UIPropertyMetadata(double.NaN, (s, e) =>
            {
                CircularProgressControl ctl = (CircularProgressControl)s;
                double newValue = (double)e.NewValue;
                // An override that is not NaN drives NormalizedValue directly in Endless mode. In
                // Percent mode this callback leaves NormalizedValue untouched.
                if (!double.IsNaN(newValue) && ctl.Mode == CircularProgressControlMode.Endless)
                    ctl.NormalizedValue = newValue;
            }));

        /// <summary>
        /// Gets or sets an override of the value which is used internally to set the effective angle.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Allows an override of the value which is used internally to set the effective angle. Must be a double between 0 and 1.")]
        public double InternalValueOverride
        {
            get { return (double)GetValue(InternalValueOverrideProperty); }
            set { SetValue(InternalValueOverrideProperty, value); }
        }

        /// <summary>
        /// Identifies the Mode dependency property.
        /// </summary>
        public static readonly DependencyProperty ModeProperty;

        /// <summary>
        /// Gets or sets whether the control operates as an endlessly-rotating control.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Set whether the control operates as endlessly rotating or if the control angle is based on Value.")]
        public CircularProgressControlMode Mode
        {
            get { return (CircularProgressControlMode)GetValue(ModeProperty); }
            set { SetCurrentValue(ModeProperty, value); }
        }

        /// <summary>
        /// Identifies the NormalizedValue dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey NormalizedValuePropertyKey =
            DependencyProperty.RegisterReadOnly("NormalizedValue", typeof(double), typeof(CircularProgressControl),
            new UIPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the NormalizedValue dependency property.
        /// </summary>
        internal static readonly DependencyProperty NormalizedValueProperty;
        /// <summary>
        /// Fraction of the range, 0 at Minimum and 1 at Maximum, or the InternalValueOverride in
        /// Endless mode. Only this class can set it, through the private key.
        /// </summary>
        internal double NormalizedValue
        {
            get { return (double)GetValue(NormalizedValueProperty); }
            set { SetValue(NormalizedValuePropertyKey, value); }
        }

        /// <summary>
        /// Identifies the ProgressBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty ProgressBrushProperty;

        /// <summary>
        /// Gets or sets the Brush that is used for rendering the progress indicator.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Sets the Brush used for rendering progress indicator.")]
        public Brush ProgressBrush
        {
            get { return (Brush)GetValue(ProgressBrushProperty); }
            set { SetCurrentValue(ProgressBrushProperty, value); }
        }

        /// <summary>
        /// Identifies the Radius dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey RadiusPropertyKey =
            DependencyProperty.RegisterReadOnly("Radius", typeof(double), typeof(CircularProgressControl),
            new UIPropertyMetadata(0.0));
        /// <summary>
        /// Identifies the Radius dependency property.
        /// </summary>
        public static DependencyProperty RadiusProperty;
        /// <summary>
        /// Gets the Radius of the CircularProgressControl.
        /// </summary>
        [Browsable(false)]
        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            // Set only by SetDimensions, to half the smaller side of the render size.
            private set { SetValue(RadiusPropertyKey, value); }
        }

        /// <summary>
        /// Identifies the RotationSpeedMultiplier dependency property.
        /// </summary>
        public static readonly DependencyProperty RotationSpeedMultiplierProperty;

        /// <summary>
        /// Gets or sets the rotation speed of the indicator when Mode is Endless.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Use to control the speed of rotation when Mode is Endless. Values greater than 1 speed up, less than 1 slow down.")]
        public double RotationSpeedMultiplier
        {
            get { return (double)GetValue(RotationSpeedMultiplierProperty); }
            set { SetValue(RotationSpeedMultiplierProperty, value); }
        }

        /// <summary>
        /// Identifies the Type dependecy property.
        /// </summary>
        public static readonly DependencyProperty TypeProperty;

        /// <summary>
        /// Gets or sets the Type of the progress control.
        /// </summary>
        [Browsable(true),Category("Progress Control"), Description("Determines the look and feel of the progress control.")]
        public CircularProgressControlType Type
        {
            get { return (CircularProgressControlType)GetValue(TypeProperty); }
            set { SetCurrentValue(TypeProperty, value); }
        }

        /// <summary>
        /// Identifies the ValueStringFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueStringFormatProperty;

        /// <summary>
        /// Gets or sets the optional format string to use when DisplayValue is true.
        /// </summary>
        [Browsable(true), Category("Progress Control"), Description("Optional format for Value when DisplayValue is true.")]
        public string ValueStringFormat
        {
            get { return (string)GetValue(ValueStringFormatProperty); }
            set { SetCurrentValue(ValueStringFormatProperty, value); }
        }
        #endregion

        #region Internal Properties

        public static ComponentResourceKey BasicAnimatingControlTemplateKey;
        public static ComponentResourceKey ConeAnimatingControlTemplateKey;
        public static ComponentResourceKey LineAnimatingControlTemplateKey;
        public static ComponentResourceKey Line3AnimatingControlTemplateKey;
        public static ComponentResourceKey DotAnimatingControlTemplateKey;
        public static ComponentResourceKey Dot3AnimatingControlTemplateKey;
        public static ComponentResourceKey PieAnimatingControlTemplateKey;
        public static ComponentResourceKey WedgeAnimatingControlTemplateKey;
        public static ComponentResourceKey ContentAnimatingControlTemplateKey;
        public static ComponentResourceKey PodAnimatingControlTemplateKey;
        public static ComponentResourceKey VanishingDotAnimatingControlTemplateKey;
        #endregion

        #region Base Overrides


        /// <summary>
        /// Measures the value text before binding it, then sizes the new template parts and
        /// restarts the spin if IsRunning is already true.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            TextBlock textBlock = GetTemplateChild("ValueTextBlock") as TextBlock;
            if (textBlock != null)
            {
                string formattedText;
                // The text is filled with Maximum, formatted the same way as the later binding.
                // For example, Maximum 100 with no format gives "100", and a measured width of 24
                // gives a minimum inner radius of 12.
                if (ValueStringFormat != null)
                    formattedText = string.Format(ValueStringFormat, Maximum);
                else
                    formattedText = Maximum.ToString();
                textBlock.Text = formattedText;
                // A collapsed element measures to zero size, so it is made visible just for the
                // measurement.
                if (textBlock.Visibility == Visibility.Collapsed)
                    textBlock.Visibility = Visibility.Visible;
                textBlock.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                _MinInnerRadius = textBlock.DesiredSize.Width / 2;
                // Clearing the local value restores whatever visibility the template or style
                // gives the text block.
                textBlock.ClearValue(TextBlock.VisibilityProperty);
                // From here on the text follows Value, using the same format string.
                Binding binding = new Binding("Value");
                binding.Source = this;
                binding.StringFormat = ValueStringFormat;
                textBlock.SetBinding(TextBlock.TextProperty, binding);
            }

            // RenderSize is zero before the first layout pass; OnRenderSizeChanged handles sizing
            // at that point.
            if (this.RenderSize.Height > 0)
            {
                SetDimensions(this.RenderSize);
            }

            if (IsRunning)
            {
                // Starting is deferred to ContextIdle priority, which runs after pending layout
                // and rendering, before the storyboard is looked up on the new template parts.
                this.Dispatcher.BeginInvoke((Action<bool>)HandleIsRunningChanged, System.Windows.Threading.DispatcherPriority.ContextIdle, true);
            }
        }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            // Percent mode, or Endless without an override, maps Value linearly onto 0..1. With
            // Minimum 0, Maximum 200 and Value 50, NormalizedValue is 0.25. In Endless mode with
            // an override set, Value changes leave NormalizedValue to the override.
            if (Mode == CircularProgressControlMode.Percent || double.IsNaN(InternalValueOverride))
            {
                NormalizedValue = (newValue - Minimum) / (Maximum - Minimum);
            }
        }
        #endregion

        #region Event Handlers

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            SetDimensions(sizeInfo.NewSize);
        }

        #endregion

        #region functions
        /// <summary>
        /// Raised while SetDimensions runs. It blocks re-entry and tells the InnerRadius coercion
        /// to pass values through unchanged.
        /// </summary>
        private bool _SettingDimensions;
        /// <summary>
        /// Recomputes Radius, any relative InnerRadius and the square grid from a size. It is
        /// called on template application, on each render size change and on each DisplayValue
        /// change.
        /// </summary>
        private void SetDimensions(Size size)
        {
            if(_SettingDimensions)
                return;
            // The try/finally lowers the flag even if a step throws, so the coercion is not left
            // bypassed.
            _SettingDimensions = true;
            try
            {
                double width = size.Width;
                double height = size.Height;

                // Radius is half the smaller side, so a 200 by 120 control gets 60. With a stored
                // fraction of 0.5, InnerRadius then becomes 30.
                double radius = Math.Min(width, height) / 2;
                Radius = radius;

                if (_RelativeInnerRadius > 0 && _RelativeInnerRadius < 1)
                    InnerRadius = _RelativeInnerRadius*radius;

                // InnerRadius is capped at Radius. Because the flag is raised, this cap also wins
                // over the text minimum.
                if (InnerRadius > Radius)
                    InnerRadius = Radius;

                // SquareGrid is sized to the diameter, rounded to whole pixels: 2 times 60 gives
                // 120.
                Grid squareGrid = GetTemplateChild("SquareGrid") as Grid;
                if (squareGrid != null)
                    squareGrid.Width = squareGrid.Height = Math.Round(2*radius);
            }
            finally
            {
                _SettingDimensions = false;
            }
        }
        /// <summary>
        /// Storyboard currently playing on AnimatingControl, or null when stopped. The stop and
        /// speed methods check it before acting.
        /// </summary>
        Storyboard _IsRunningStoryboard;
        /// <summary>
        /// A running Endless spin is restarted at ContextIdle priority, after pending layout, so
        /// BeginIsRunningStoryboard fetches AnimatingControl and its storyboard afresh for the new
        /// Type.
        /// </summary>
        private void HandleTypeChanged(CircularProgressControlType newType)
        {
            if (IsRunning && Mode == CircularProgressControlMode.Endless)
            {
                Dispatcher.BeginInvoke(new Action(BeginIsRunningStoryboard), System.Windows.Threading.DispatcherPriority.ContextIdle);
            }
        }

        private void HandleIsRunningChanged(bool isRunning)
        {
            // Starting needs Endless mode, while stopping happens in any mode. Setting IsRunning
            // to true in Percent mode therefore does nothing.
            if (isRunning && Mode == CircularProgressControlMode.Endless)
            {
                BeginIsRunningStoryboard();
            }
            else if (!isRunning)
            {
                StopIsRunningStoryboard();
            }
        }

        /// <summary>
        /// Stops any previous storyboard, then finds IsRunningStoryboard through AnimatingControl's
        /// resource lookup, which also searches the element's ancestors. If either part is missing,
        /// the spin does not start.
        /// </summary>
        private void BeginIsRunningStoryboard()
        {
            if (_IsRunningStoryboard != null)
                _IsRunningStoryboard.Stop();
            Control animatingControl = GetTemplateChild("AnimatingControl") as Control;
            if (animatingControl == null)
                return;

            _IsRunningStoryboard = animatingControl.TryFindResource("IsRunningStoryboard") as Storyboard;

            if (_IsRunningStoryboard == null)
                return;

            // Passing AnimatingControlTemplate as the template scope lets the storyboard resolve
            // named targets inside that template. isControllable true is required for the later
            // SetSpeedRatio and Stop calls on animatingControl.
            _IsRunningStoryboard.Begin(animatingControl, AnimatingControlTemplate, true);
            // The speed ratio scales the timeline: a multiplier of 2 spins twice as fast, and 0.5
            // half as fast.
            _IsRunningStoryboard.SetSpeedRatio(animatingControl, RotationSpeedMultiplier);
        }

        /// <summary>
        /// Stops the storyboard on AnimatingControl and drops the reference, so UpdateRotationRate
        /// and a later restart find nothing running.
        /// </summary>
        private void StopIsRunningStoryboard()
        {
            if (_IsRunningStoryboard == null)
                return;
            Control animatingControl = GetTemplateChild("AnimatingControl") as Control;
            _IsRunningStoryboard.Stop(animatingControl);
            _IsRunningStoryboard = null;
        }

        /// <summary>
        /// Retunes the speed of a running storyboard. It does nothing when none is running or when
        /// the template has no AnimatingControl.
        /// </summary>
        void UpdateRotationRate(double oldMultiplier, double newMultiplier)
        {
            if (_IsRunningStoryboard == null)
                return;
            Control animatingControl = GetTemplateChild("AnimatingControl") as Control;
            if (animatingControl == null)
                return;
            _IsRunningStoryboard.SetSpeedRatio(animatingControl, newMultiplier);
        }
        #endregion
    }
}
