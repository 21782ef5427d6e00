using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
/// <summary>
/// Represents a <see cref="ContentControl"/> which supports sliding animations in any direction off of parent content. This class contains additional template parts which can be added
/// to the template for this control which allow for creation of drag thumbs to slide the content back into view when it is off view.
/// </summary>
[DesignTimeVisible(true)]
public class SlidingContentControl : ContentControl
{
        #region Private Variables

        private FrameworkElement _ContentBorder;

        #endregion

        #region Static Constructors

        /// <summary>
        /// Registers every dependency property and resource key in one static constructor so the
        /// static fields are set before any instance exists. IsDocked is read-only and can only be
        /// written through its private key.
        /// </summary>
        static SlidingContentControl()
        {
            IsDockedPropertyKey = DependencyProperty.RegisterReadOnly("IsDocked", typeof (bool), typeof (SlidingContentControl), new FrameworkPropertyMetadata(false));
            IsDockedProperty = IsDockedPropertyKey.DependencyProperty;

            DragThumbStyleKey = new ComponentResourceKey(typeof(SlidingContentControl), "DragThumbStyleKey");

            DurationProperty = DependencyProperty.Register("Duration", typeof(Duration), typeof(SlidingContentControl),
                new UIPropertyMetadata(new Duration(TimeSpan.FromSeconds(.2))));

            ShowSlideThumbWhenDockedProperty = DependencyProperty.Register("ShowSlideThumbWhenDocked", typeof (bool), typeof (SlidingContentControl),
                new UIPropertyMetadata(false));

            // State changes flow through HandleStateChanged, so setting State from code, a binding
            // or the thumb all start the slide animation.
            StateProperty = DependencyProperty.Register("State", typeof (SlidingContentControlState), typeof (SlidingContentControl),
                new UIPropertyMetadata(SlidingContentControlState.Normal,
                (s, e) =>
                {
                    ((SlidingContentControl) s).HandleStateChanged((SlidingContentControlState) e.OldValue, (SlidingContentControlState) e.NewValue);
                }));

            DefaultStyleKeyProperty.OverrideMetadata(typeof (SlidingContentControl), new FrameworkPropertyMetadata(typeof (SlidingContentControl)));
        }

        #endregion

        #region Overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both template parts are optional. Without "ContentBorder" the control never moves
            // its content, and the thumb is only wired when the border exists.
            _ContentBorder = GetTemplateChild("ContentBorder") as FrameworkElement;
            if(_ContentBorder != null)
            {
                var thumb = GetTemplateChild("DragThumb") as Thumb;
                if(thumb != null)
                {
                    // Dragging moves the border's render transform directly. When the drag ends,
                    // the control either snaps back to its docked offset or returns to Normal.
                    thumb.DragDelta += HandleThumbDragDelta;
                    thumb.DragCompleted += HandleThumbDragCompleted;
                }
                // NOTE - Set transform initially to match current state
                Loaded += (a, b) =>
                {
                    UpdateTransform();
                };
            }
        }

        /// <summary>
        /// The docked offset depends on the current size, so a resize must recompute it. Otherwise
        /// a docked panel that grows would show its edge.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // This runs with no animation and overwrites any transform in progress, so a resize
            // during a slide jumps to the final position.
            if (_ContentBorder != null)
                UpdateTransform();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// IsDocked is kept in sync here so that it is true exactly when State is not Normal.
        /// </summary>
        private void HandleStateChanged(SlidingContentControlState oldState, SlidingContentControlState newState)
        {
            IsDocked = newState != SlidingContentControlState.Normal;
            // Moving from docked to floating
            if((newState == SlidingContentControlState.Normal && oldState != SlidingContentControlState.Normal) 
                // Moving from floating to docked
                || (oldState == SlidingContentControlState.Normal && newState != SlidingContentControlState.Normal))
            {
                // Only sliding into or out of view is animated with Duration.
                RunStoryboard(Duration);
            }
            else // Going from say DockLeft to DockTop
            {
                // Moving between two docked edges uses a zero duration, so the content jumps. It
                // never animates across the visible area.
                RunStoryboard(new Duration(TimeSpan.FromSeconds(0.0)));
            }
        }

        /// <summary>
        /// A new TranslateTransform is assigned on each delta so that any transform left frozen by
        /// a finished storyboard is replaced, not changed. The cast assumes the border already
        /// holds a TranslateTransform, which UpdateTransform or RunStoryboard sets. Only the axis
        /// matching the docked edge moves; in Normal state the transform is left as it is.
        /// </summary>
        private void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            TranslateTransform transform = (TranslateTransform)_ContentBorder.RenderTransform;
            SlidingContentControlState state = State;
            if (state == SlidingContentControlState.DockedLeft || state == SlidingContentControlState.DockedRight)
                _ContentBorder.RenderTransform = new TranslateTransform(transform.X + e.HorizontalChange, 0);
            else if (state == SlidingContentControlState.DockedBottom || state == SlidingContentControlState.DockedTop)
                _ContentBorder.RenderTransform = new TranslateTransform(0, transform.Y + e.VerticalChange);
            IsDragging = true;
        }

        private void HandleThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // The movement is the total drag distance along the docked axis, with its sign
            // dropped. For example, dragging 200 px in either direction counts as 200.
            double movement = 0;
            SlidingContentControlState state = State;
            if (state == SlidingContentControlState.DockedLeft || state == SlidingContentControlState.DockedRight)
                movement = Math.Abs(e.HorizontalChange);
            else if (state == SlidingContentControlState.DockedBottom || state == SlidingContentControlState.DockedTop)
                movement = Math.Abs(e.VerticalChange);

            // Under 3 px is treated as a click and un-docks. From 3 to 159 px the content slides
            // back to its docked offset. At 160 px or more it un-docks. So only a medium drag is
            // undone.
            if(movement < 3)
                State = SlidingContentControlState.Normal;
            else if(movement < 160)
                RunStoryboard(Duration);
            else
                State = SlidingContentControlState.Normal;
            IsDragging = false;
        }

        private void RunStoryboard(Duration duration)
        {
            // When the template has no "ContentBorder" part there is nothing to animate, so the
            // visual state is not updated either.
            if (_ContentBorder == null)
                return;

            Point newValue = GetTranslateTransformPoint();

            // Both axes are always animated, with one of them going to zero. This clears any
            // leftover offset on the other axis, for example when moving from DockedLeft to
            // DockedTop.
            DoubleAnimation doubleAnimationX = new DoubleAnimation
            {
                BeginTime = TimeSpan.FromSeconds(0),
                To = newValue.X,
                Duration = duration
            };

            DoubleAnimation doubleAnimationY = new DoubleAnimation
            {
                BeginTime = TimeSpan.FromSeconds(0),
                To = newValue.Y,
                Duration = duration
            };

            Storyboard.SetTarget(doubleAnimationX, _ContentBorder);
            Storyboard.SetTarget(doubleAnimationY, _ContentBorder);
            // The property paths need the border's RenderTransform to be a TranslateTransform,
            // which OnApplyTemplate's Loaded handler or a drag puts in place.
            Storyboard.SetTargetProperty(doubleAnimationX, new PropertyPath("(FrameworkElement.RenderTransform).(TranslateTransform.X)"));
            Storyboard.SetTargetProperty(doubleAnimationY, new PropertyPath("(FrameworkElement.RenderTransform).(TranslateTransform.Y)"));
            Storyboard storyboard = new Storyboard();
            storyboard.Children.Add(doubleAnimationX);
            storyboard.Children.Add(doubleAnimationY);

            // IsAnimating stays true until Completed fires. The visual state is changed only after
            // the slide ends, using the state's enum name, for example "DockedLeft".
            IsAnimating = true;
            storyboard.Completed += (a, b) =>
            {
                VisualStateManager.GoToState(this, State.ToString(), true);
                IsAnimating = false;
            };
            storyboard.Begin();
        }

        private Point GetTranslateTransformPoint()
        {
            // The offset is the control's own size plus one pixel, so the content fully leaves its
            // bounds. For example, with ActualWidth 300 and DockedLeft the point is (-301, 0). In
            // Normal state it is (0, 0).
            double X = 0, Y = 0;

            SlidingContentControlState state = State;
            if (state == SlidingContentControlState.DockedLeft)
                X = -ActualWidth - 1;
            else if (state == SlidingContentControlState.DockedRight)
                X = ActualWidth + 1;
            else if (state == SlidingContentControlState.DockedTop)
                Y = -ActualHeight - 1;
            else if (state == SlidingContentControlState.DockedBottom)
                Y = ActualHeight + 1;

            return new Point(X, Y);
        }

        /// <summary>
        /// Callers must make sure _ContentBorder is not null. OnRenderSizeChanged checks this
        /// before calling.
        /// </summary>
        private void UpdateTransform()
        {
            Point translationPoint = GetTranslateTransformPoint();
            _ContentBorder.RenderTransform = new TranslateTransform(translationPoint.X, translationPoint.Y);
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets whether the content is neither dragging nor animating.
        /// </summary>
        public bool IsInPosition
        {
            get { return !IsDragging && !IsAnimating; }
        }

        /// <summary>
        /// Returns boolean value indicating if the content is dragging.
        /// </summary>
        public bool IsDragging { get; private set; }

        /// <summary>
        /// Gets whether the sliding animation of the content is running.
        /// </summary>
        public bool IsAnimating { get; private set; }

        #endregion
        #region DragThumbStyleKey

        /// <summary>
        /// Identifies Style of drag thumb that is shown when content is collapsed to allow drag of the content.
        /// </summary>
        public static readonly ComponentResourceKey DragThumbStyleKey;

        #endregion
        #region Duration
        /// <summary>
        /// Identifies the Duration dependency property.
        /// </summary>
        public static readonly DependencyProperty DurationProperty;
        /// <summary>
        /// The duration of the sliding animation.
        /// </summary>
        [Category("Behavior")]
        [Description("The duration of the sliding animation.")]
        [Browsable(true)]
        public Duration Duration
        {
            // The setter uses SetCurrentValue so that assigning from code keeps any binding or
            // style setter on the property.
            get { return (Duration)GetValue(DurationProperty); }
            set { SetCurrentValue(DurationProperty, value); }
        }
        #endregion
        #region IsDocked

        private static readonly DependencyPropertyKey IsDockedPropertyKey;

        /// <summary>
        /// Identifies IsDocked dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDockedProperty;

        /// <summary>
        /// Gets whether the content is docked and not in normal state. When State property is not equal to Normal then IsDocked evaluates to true.
        /// </summary>
        public bool IsDocked
        {
            get
            {
                return (bool) GetValue(IsDockedProperty);
            }
            private set
            {
                SetValue(IsDockedPropertyKey, value);
            }
        }
        #endregion
        #region ShowSlideThumbWhenDocked

        /// <summary>
        /// Identifies ShowSlideThumbWhenDocked dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowSlideThumbWhenDockedProperty;
        /// <summary>
        /// Determines whether a Thumb is shown on the edge of the control which allows the user to drag the content back into view.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether a Thumb is shown on the edge of the control which allows the user to drag the content back into view.")]
        [Browsable(true)]
        public bool ShowSlideThumbWhenDocked
        {
            get { return (bool) GetValue(ShowSlideThumbWhenDockedProperty); }
            set { SetCurrentValue(ShowSlideThumbWhenDockedProperty, value); }
        }
        #endregion
        #region State

        /// <summary>
        /// Identifies State dependency property.
        /// </summary>
        public static readonly DependencyProperty StateProperty;
        /// <summary>
        /// Determines whether the content is in view (State = Normal) or off view to the left, right, bottom or top.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the content is in view (State = Normal) or off view to the left, right, bottom or top.")]
        [Browsable(true)]
        public SlidingContentControlState State
        {
            get { return (SlidingContentControlState) GetValue(StateProperty); }
            set { SetCurrentValue(StateProperty, value); }
        }
        #endregion
}

/// <summary>
/// Represents the state of the sliding content control.
/// </summary>
public enum SlidingContentControlState
{
    /// <summary>
    /// Indicates that the control content is in view.
    /// </summary>
    Normal,
    /// <summary>
    /// Indicates that the control content is off view left against a parent.
    /// </summary>
    DockedLeft,
    /// <summary>
    /// Indicates that the control content is off view right against a parent.
    /// </summary>
    DockedRight,
    /// <summary>
    /// Indicates that the control content is off view to the top against a parent.
    /// </summary>
    DockedTop,
    /// <summary>
    /// Indicates that the control content is off view to the bottom against a parent.
    /// </summary>
    DockedBottom
}
}
