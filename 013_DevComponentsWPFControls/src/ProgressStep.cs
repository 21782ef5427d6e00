/*
 * One button in a ProgressSteps sequence, drawn as a chevron by clipping its BackgroundGrid
 * template part. Several properties share their identity with ProgressSteps through AddOwner, and
 * Progress is coerced into the range 0 to 1. A change to IsActiveStep maps this container back to
 * its data item through the parent's ItemContainerGenerator. It then sets or clears the parent's
 * ActiveStep and raises the bubbling IsCurrentStepChanged event. The clip is rebuilt on Loaded, on
 * every render size change and when IsFinalStep changes, and the same geometry becomes the data of
 * the BorderPath part. ParentProgressSteps must be set before IsActiveStep or Progress change,
 * since both handlers dereference it.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public class ProgressStep : Button
    {
        #region public static properties
        /// <summary>
        /// Static and shared by every step: the horizontal depth of the arrow point on the right
        /// and of the notch on the left, set to 20 by the static constructor. Changing it only
        /// affects clips built afterwards.
        /// </summary>
        public static double NextStepPointerDepth { get; set; }
        #endregion

        #region public resource keys
        /// <summary>
        /// Resource keys scoped to this type, for theme dictionaries to supply padding, margin,
        /// brushes and highlight values per visual state.
        /// </summary>
        public static readonly ComponentResourceKey PaddingKey;
        public static readonly ComponentResourceKey MarginKey;
        public static readonly ComponentResourceKey HoverForegroundKey;
        public static readonly ComponentResourceKey PressedForegroundKey;
        public static readonly ComponentResourceKey ProgressBrushKey;
        public static readonly ComponentResourceKey HoverProgressBrushKey;
        public static readonly ComponentResourceKey PressedProgressBrushKey;
        public static readonly ComponentResourceKey BackgroundBrushKey;
        public static readonly ComponentResourceKey BorderBrushKey;
        public static readonly ComponentResourceKey HoverBackgroundKey;
        public static readonly ComponentResourceKey HoverBorderBrushKey;
        public static readonly ComponentResourceKey PressedBackgroundKey;
        public static readonly ComponentResourceKey PressedBorderBrushKey;
        public static readonly ComponentResourceKey HighlightBrushKey;
        #endregion

        #region public routed events

        /// <summary>
        /// A bubbling event, so ancestors such as the parent list can react to any step becoming
        /// active or inactive.
        /// </summary>
        public static readonly RoutedEvent IsCurrentStepChangedEvent =
            EventManager.RegisterRoutedEvent("IsCurrentStepChanged", RoutingStrategy.Bubble,
                                             typeof(RoutedEventHandler), typeof(ProgressStep));

        #endregion

        #region constructor

        static ProgressStep()
        {
            PaddingKey = new ComponentResourceKey(typeof(ProgressStep), "PaddingKey");
            MarginKey = new ComponentResourceKey(typeof(ProgressStep), "MarginKey");
            HoverForegroundKey = new ComponentResourceKey(typeof(ProgressStep), "HoverForegroundKey");
            PressedForegroundKey = new ComponentResourceKey(typeof(ProgressStep), "PressedForegroundKey");
            ProgressBrushKey = new ComponentResourceKey(typeof(ProgressStep), "ProgressBrushKey");
            HoverProgressBrushKey = new ComponentResourceKey(typeof(ProgressStep), "HoverProgressBrushKey");
            PressedProgressBrushKey = new ComponentResourceKey(typeof(ProgressStep), "PressedProgressBrushKey");
            BackgroundBrushKey = new ComponentResourceKey(typeof(ProgressStep), "BackgroundBrushKey");
            BorderBrushKey = new ComponentResourceKey(typeof(ProgressStep), "BorderBrushKey");
            HoverBackgroundKey = new ComponentResourceKey(typeof(ProgressStep), "HoverBackgroundKey");
            HoverBorderBrushKey = new ComponentResourceKey(typeof(ProgressStep), "HoverBorderBrushKey");
            PressedBackgroundKey = new ComponentResourceKey(typeof(ProgressStep), "PressedBackgroundKey");
            PressedBorderBrushKey = new ComponentResourceKey(typeof(ProgressStep), "PressedBorderBrushKey");
            HighlightBrushKey = new ComponentResourceKey(typeof(ProgressStep), "HighlightBrushKey");
            // The style keyed by this type in the theme becomes the default style, overriding the
            // inherited Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressStep), new FrameworkPropertyMetadata(typeof(ProgressStep)));
            NextStepPointerDepth = 20;
        }

        public ProgressStep()
        {
            // The clip is first built on Loaded because SetBackgroundGridClip does nothing before
            // IsLoaded is true.
            Loaded += (a, b) => SetBackgroundGridClip();
        }
        #endregion

        #region public dependency properties

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(object), typeof(ProgressStep), new PropertyMetadata());

        public static readonly DependencyProperty DescriptionTemplateProperty =
            DependencyProperty.Register("DescriptionTemplate", typeof(DataTemplate), typeof(ProgressStep), new PropertyMetadata());

        /// <summary>
        /// AddOwner reuses the ProgressSteps property and its metadata, so both types refer to one
        /// property identity.
        /// </summary>
        public static readonly DependencyProperty HighlightActiveStepProperty =
            ProgressSteps.HighlightActiveStepProperty.AddOwner(typeof(ProgressStep));

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ProgressStep), new PropertyMetadata());

        /// <summary>
        /// False by default; each change runs HandleIsActiveStepChanged with the new value.
        /// </summary>
        public static readonly DependencyProperty IsActiveStepProperty =
            DependencyProperty.Register("IsActiveStep", typeof(bool), typeof(ProgressStep),
                                        new PropertyMetadata(false,
                                                             (s, e) =>
                                                             ((ProgressStep)s).HandleIsActiveStepChanged((bool)e.NewValue)));

        /// <summary>
        /// Read-only property whose key stays private, so only this assembly sets it; a final step
        /// gets a flat right edge, so a change rebuilds the clip.
        /// </summary>
        static readonly DependencyPropertyKey _IsFinalStepPropertyKey =
            DependencyProperty.RegisterReadOnly("IsFinalStep", typeof(bool), typeof(ProgressStep),
                                                new PropertyMetadata(false,
                                                                     (s,
                                                                      e) =>
                                                                     ((ProgressStep)s).SetBackgroundGridClip()));

        public static readonly DependencyProperty IsFinalStepProperty = _IsFinalStepPropertyKey.DependencyProperty;

        /// <summary>
        /// AddOwner with new metadata: the change callback asks the parent to re-apply hot
        /// tracking, and the coercion clamps the value, so -0.5 becomes 0, 1.7 becomes 1 and 0.4
        /// stays 0.4.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty =
            ProgressSteps.ProgressProperty.AddOwner(typeof(ProgressStep),
                                                    new FrameworkPropertyMetadata(
                                                        (s, e) =>
                                                        ((ProgressStep)s).HandleProgressChanged((double)e.NewValue),
                                                        (s, v) =>
                                                        {
                                                            var d = (double)v;
                                                            if (d <= 0)
                                                                return 0d;
                                                            return (d >= 1) ? 1d : d;
                                                        }));

        public static readonly DependencyProperty SetActiveStepOnClickProperty =
            ProgressSteps.SetActiveStepOnClickProperty.AddOwner(typeof(ProgressStep));

        /// <summary>
        /// Defaults to 0; only step number 1 omits the left notch in the clip.
        /// </summary>
        public static readonly DependencyProperty StepNumberProperty =
            DependencyProperty.Register("StepNumber", typeof(int), typeof(ProgressStep), new PropertyMetadata(0));

        #endregion

        #region internal properties
        /// <summary>
        /// Set by code in this assembly; the IsActiveStep and Progress handlers need it to be
        /// non-null.
        /// </summary>
        public ProgressSteps ParentProgressSteps { get; internal set; }
        #endregion

        #region public events
        public event RoutedEventHandler IsCurrentStepChanged
        {
            add { AddHandler(IsCurrentStepChangedEvent, value); }
            remove { RemoveHandler(IsCurrentStepChangedEvent, value); }
        }
        #endregion

        #region public properties
        public  object Description
        {
            get { return GetValue(DescriptionProperty); }
            set { SetCurrentValue(DescriptionProperty, value); }
        }

        public DataTemplate DescriptionTemplate
        {
            get { return (DataTemplate)GetValue(DescriptionTemplateProperty); }
            set { SetCurrentValue(DescriptionTemplateProperty, value); }
        }
        public bool HighlightActiveStep
        {
            get { return (bool)GetValue(HighlightActiveStepProperty); }
            set { SetValue(HighlightActiveStepProperty, value); }
        }
        public  ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetCurrentValue(ImageSourceProperty, value); }
        }
        public  bool IsActiveStep
        {
            get { return (bool)GetValue(IsActiveStepProperty); }
            set { SetCurrentValue(IsActiveStepProperty, value); }
        }

        public bool IsFinalStep
        {
            get { return (bool)GetValue(IsFinalStepProperty); }
            // Writable only through the private key, as the property is registered read-only.
            internal set { SetValue(_IsFinalStepPropertyKey, value); }
        }

        public  double Progress
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetCurrentValue(ProgressProperty, value); }
        }
        public  bool SetActiveStepOnClick
        {
            get { return (bool)GetValue(SetActiveStepOnClickProperty); }
            set { SetCurrentValue(SetActiveStepOnClickProperty, value); }
        }

        public  int StepNumber
        {
            get { return (int)GetValue(StepNumberProperty); }
            set { SetCurrentValue(StepNumberProperty, value); }
        }
        #endregion
        #region protected methods

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // A new size moves the arrow points, so the clip is rebuilt after the base handling.
            SetBackgroundGridClip();
        }

        /// <summary>
        /// handle the value of the SetActiveStepOnClick property.
        /// </summary>
        protected override void OnClick()
        {
            // IsActiveStep is set before base.OnClick raises Click, so Click handlers already see
            // the new active step.
            if (SetActiveStepOnClick)
                IsActiveStep = true;
            base.OnClick();
        }

        protected virtual void OnIsCurrentStepChanged()
        {
            RaiseEvent(new RoutedEventArgs(IsCurrentStepChangedEvent, this));
        }

        /// <summary>
        /// Activation stores this step's data item as the parent's ActiveStep. Deactivation clears
        /// ActiveStep only when it still holds this step's item, so another step's activation is
        /// left untouched. The routed event is raised in both cases.
        /// </summary>
        private void HandleIsActiveStepChanged(bool isCurrentStep)
        {
            if (isCurrentStep)
            {
                ParentProgressSteps.ActiveStep = ParentProgressSteps.ItemContainerGenerator.ItemFromContainer(this);
            }
            else
            {
                if (ParentProgressSteps.ItemContainerGenerator.ItemFromContainer(this) ==
                    ParentProgressSteps.ActiveStep)
                    ParentProgressSteps.ActiveStep = null;
            }
            OnIsCurrentStepChanged();
        }

        private void HandleProgressChanged(double progress)
        {
            // The parent's current HotTrackMode is passed back, so this step's appearance is
            // recomputed for the new progress.
            ParentProgressSteps.EnsureHotTrackMode(this, ParentProgressSteps.HotTrackMode);
        }
        private void SetBackgroundGridClip()
        {
            if (!IsLoaded) // otherwise ActualWidth may not be valid yet under any transforms
                return;

            // Without a BackgroundGrid part, for example before the template is applied, nothing
            // is clipped.
            FrameworkElement backgroundGrid = GetTemplateChild("BackgroundGrid") as FrameworkElement;
            if (backgroundGrid == null)
                return;

            // Example with width 200, height 40, depth 20, a step that is not final and step
            // number 2: the points are (180,0), (200,20), (180,40), (0,40), (20,20) and (0,0). A
            // final step replaces the first three points with (200,0) and (200,40).
            Size renderSize = backgroundGrid.RenderSize;
            PolyLineSegment segment = new PolyLineSegment();
            if (!IsFinalStep)
            {
                segment.Points.Add(new Point(renderSize.Width - NextStepPointerDepth, 0));
                segment.Points.Add(new Point(renderSize.Width, renderSize.Height / 2));
                segment.Points.Add(new Point(renderSize.Width - NextStepPointerDepth, renderSize.Height));
            }
            else
            {
                segment.Points.Add(new Point(renderSize.Width, 0));
                segment.Points.Add(new Point(renderSize.Width, renderSize.Height));
            }
            segment.Points.Add(new Point(0, renderSize.Height));
            if (StepNumber != 1)
                segment.Points.Add(new Point(NextStepPointerDepth, renderSize.Height / 2));
            segment.Points.Add(new Point(0, 0));

            // The figure starts at its default StartPoint (0,0), and the last point returns there,
            // so the outline closes.
            PathFigure figure = new PathFigure();
            figure.Segments.Add(segment);

            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);

            backgroundGrid.Clip = geometry;

            Path borderPath = GetTemplateChild("BorderPath") as Path;
            if(borderPath!=null)
            {
                // The border uses the same geometry as the clip, so it follows the chevron outline
                // exactly.
                borderPath.Data = geometry;
            }
        }
        #endregion
    }
}
