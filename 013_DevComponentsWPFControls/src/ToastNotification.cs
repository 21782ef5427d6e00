/*
 * A content control that fades itself in and out by animating its own Opacity; it starts fully
 * transparent and does not take part in hit testing. Setting IsShowing to true queues Show at
 * Render priority, which positions the template's content container on a canvas and starts a
 * fade-in storyboard. When ShowDuration has a time span, that storyboard also holds and fades out,
 * then resets IsShowing itself. Setting IsShowing to false calls Hide, which either jumps the
 * running show storyboard to its fade-out or runs a separate fade. GlowColor is mapped onto
 * BorderBrush.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Canvas = System.Windows.Controls.Canvas;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a WPF toast notification control.
    /// </summary>
    public class ToastNotification : ContentControl
    {
        #region Static constructor

        static ToastNotification()
        {
            // Makes the theme style keyed on this type the default style and template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToastNotification), new FrameworkPropertyMetadata(typeof(ToastNotification)));

            // The control begins invisible and ignores mouse input, so the first fade-in starts
            // from opacity 0.
            IsHitTestVisibleProperty.OverrideMetadata(typeof(ToastNotification), new FrameworkPropertyMetadata(false));
            OpacityProperty.OverrideMetadata(typeof(ToastNotification), new FrameworkPropertyMetadata(0.0));
        }
        #endregion

        #region Fields

        /// <summary>
        /// Identifies the <see cref="IsShowingChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent IsShowingChangedEvent = EventManager.RegisterRoutedEvent("IsShowingChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ToastNotification));
        /// <summary>
        /// Identifies the <see cref="GlowColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GlowColorProperty = DependencyProperty.Register("GlowColor",
                                                                                                  typeof(ToastNotificationGlowColor),
                                                                                                  typeof(ToastNotification),
                                                                                                  new PropertyMetadata(ToastNotificationGlowColor.Default, (s, e) => ((ToastNotification)s).HandleGlowColorChanged((ToastNotificationGlowColor)e.NewValue)));
        /// <summary>
        /// Identifies the <see cref="ImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ToastNotification), new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="IsShowing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowingProperty = DependencyProperty.Register("IsShowing",
                                                                                                  typeof(bool), typeof(ToastNotification),
                                                                                                  new PropertyMetadata(false, (s, e) => ((ToastNotification)s).HandleIsShowingChanged((bool)e.NewValue)));
        /// <summary>
        /// Identifies the <see cref="ShowDuration"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowDurationProperty = DependencyProperty.Register("ShowDuration", typeof(Duration), typeof(ToastNotification), new PropertyMetadata(Duration.Forever));

        /// <summary>
        /// The storyboard started by the latest Show, or null once it completes. Hide uses it to
        /// decide between seeking and starting a new fade.
        /// </summary>
        private Storyboard _Storyboard;

        #endregion

        #region Public events

        /// <summary>
        /// Occurs when the <see cref="IsShowing"/> property has changed.
        /// </summary>
        public event RoutedEventHandler IsShowingChanged
        {
            add { AddHandler(IsShowingChangedEvent, value); }
            remove { RemoveHandler(IsShowingChangedEvent, value); }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the notification glow color.
        /// </summary>
        /// <value>
        /// One of the <see cref="ToastNotificationGlowColor"/> values specifying the notification glow color.
        /// The default value is <see cref="ToastNotificationGlowColor.Default"/>.
        /// </value>
        public ToastNotificationGlowColor GlowColor
        {
            get { return (ToastNotificationGlowColor)GetValue(GlowColorProperty); }
            // SetCurrentValue changes the effective value without replacing a binding or style
            // setter on the property; every property setter here follows that pattern.
            set { SetCurrentValue(GlowColorProperty, value); }
        }
        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        /// <value>A <see cref="System.Windows.Media.ImageSource"/>.</value>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetCurrentValue(ImageSourceProperty, value); }
        }
        /// <summary>
        /// Gets or sets whether the toast notification is currently being shown.
        /// </summary>
        /// <value>
        /// <b>True</b> if the toast notification is currently being shown, otherwise <b>false</b>. The default value is <b>false</b>.
        /// </value>
        public bool IsShowing
        {
            get { return (bool)GetValue(IsShowingProperty); }
            set { SetCurrentValue(IsShowingProperty, value); }
        }
        /// <summary>
        /// Gets or sets the show duration.
        /// </summary>
        /// <value>
        /// A <see cref="System.Windows.Duration"/> specifying the show duration. The default value is <see cref="System.Windows.Duration.Forever"/>.
        /// </value>
        public Duration ShowDuration
        {
            get { return (Duration)GetValue(ShowDurationProperty); }
            set { SetCurrentValue(ShowDurationProperty, value); }
        } 
        #endregion

        #region Protected methods

        /// <summary>
        /// Called when the value of any dependency property on this instace of <see cref="ToastNotification"/> has been updated.
        /// </summary>
        /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Measure is invalidated for every property change, before base processing and
            // regardless of IsShowing.
            InvalidateMeasure();
            base.OnPropertyChanged(e);

            if (!IsShowing)
            {
                return;
            }

            // These properties change either the content's size or the alignment-based offset, so
            // the canvas position has to be recomputed.
            if (e.Property == HorizontalAlignmentProperty ||
                e.Property == VerticalAlignmentProperty ||
                e.Property == ContentProperty ||
                e.Property == ImageSourceProperty)
            {
                // Queued rather than run inline, so the change is fully applied before the
                // container is measured.
                Dispatcher.BeginInvoke((Action)SetPositionOnCanvas, DispatcherPriority.Render);
            }
        }
        /// <summary>
        /// Raises the <see cref="IsShowingChanged"/> routed event.
        /// </summary>
        /// <param name="isShowing">A <see cref="System.Boolean"/> value that indicates whether the toast notification is currently being shown.</param>
        protected virtual void OnIsShowingChanged(bool isShowing)
        {
            RaiseEvent(new RoutedEventArgs(IsShowingChangedEvent, this));
        }

        #endregion

        #region Private methods

        private void HandleIsShowingChanged(bool isShowing)
        {
            if (isShowing)
            {
                // Show is deferred to Render priority, so IsShowing may already be false again
                // when it runs; Show checks for that.
                Dispatcher.BeginInvoke((Action)Show, DispatcherPriority.Render);
            }
            else
            {
                Hide();
            }

            // Raised synchronously, so for true the event fires before the queued fade-in has
            // started.
            OnIsShowingChanged(isShowing);
        }
        private void Show()
        {
            // Covers IsShowing being reset between queuing and running.
            if (!IsShowing)
            {
                return;
            }

            SetPositionOnCanvas();
            // The local copy captured by the handler lets it tell whether a later Show has since
            // replaced _Storyboard; a stale storyboard then leaves the field alone.
            var storyboard = _Storyboard = CreateStoryboard(true);
            _Storyboard.Completed += (a, b) =>
            {
                if (_Storyboard != storyboard)
                {
                    return;
                }

                _Storyboard = null;
                // With a finite duration the fade-out has already run, so IsShowing is cleared
                // here and Hide runs with _Storyboard null. With Forever, the opacity stays at 1
                // and IsShowing stays true.
                if (ShowDuration.HasTimeSpan)
                {
                    IsShowing = false;
                }
            };

            _Storyboard.Begin();
        }
        private void Hide()
        {
            // Seeking to ShowDuration skips the hold and plays the existing fade-out. For example,
            // with 3 s set and a hide at 1 s, opacity drops from 1 to 0 between 3.0 and 3.5 s.
            // When it completes, IsShowing is already false, so setting it again raises no change.
            if (_Storyboard != null && ShowDuration.HasTimeSpan)
            {
                _Storyboard.Seek(ShowDuration.TimeSpan);
                return;
            }
            
            if (_Storyboard != null)
            {
                // Ends the show animation at its fill value so the new fade-out does not compete
                // with it.
                _Storyboard.SkipToFill();
            }

            // This storyboard is not stored, and it fades from the current opacity to 0 over 0.5
            // s.
            var storyboard = CreateStoryboard(false);
            storyboard.Begin();
        }
        private void SetPositionOnCanvas()
        {
            // Without an applied template containing a FrameworkElement named ContentContainer,
            // positioning is skipped.
            if (!(GetTemplateChild("ContentContainer") is FrameworkElement contentContainer))
            {
                return;
            }

            if (!contentContainer.IsMeasureValid)
            {
                // Measuring with unlimited space gives the natural DesiredSize even before a
                // layout pass has run.
                contentContainer.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }

            double x;

            // The offset makes the alignment edge of the container meet the canvas origin. Right
            // shifts it left by its full width, and Center by half: a 200-wide container gets x =
            // -100. Left and Stretch use 0.
            switch (HorizontalAlignment)
            {
                case HorizontalAlignment.Right:
                    x = -contentContainer.DesiredSize.Width;
                    break;
                case HorizontalAlignment.Center:
                    x = -contentContainer.DesiredSize.Width / 2;
                    break;
                default:
                    x = 0;
                    break;
            }

            double y;

            // Same rule vertically: Bottom shifts up by the full height and Center by half; Top
            // and Stretch use 0.
            switch (VerticalAlignment)
            {
                case VerticalAlignment.Bottom:
                    y = -contentContainer.DesiredSize.Height;
                    break;
                case VerticalAlignment.Center:
                    y = -contentContainer.DesiredSize.Height / 2;
                    break;
                default:
                    y = 0;
                    break;
            }

            Canvas.SetTop(contentContainer, y);
            Canvas.SetLeft(contentContainer, x);
        }
        private Storyboard CreateStoryboard(bool show)
        {
            var doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();

            if (show)
            {
                // The fade-in reaches opacity 1 at 0.2 s, starting from whatever the opacity
                // currently is.
                doubleAnimationUsingKeyFrames.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2))));

                var showDuration = ShowDuration;

                // With Forever, the animation ends after the fade-in and holds opacity 1 until
                // Hide.
                if (showDuration.HasTimeSpan)
                {
                    // This holds full opacity until ShowDuration, and the next frame fades to 0
                    // over a further 0.5 s. With 3 s, the toast is opaque from 0.2 to 3 s and
                    // transparent at 3.5 s.
                    doubleAnimationUsingKeyFrames.KeyFrames.Add(new DiscreteDoubleKeyFrame(1, KeyTime.FromTimeSpan(ShowDuration.TimeSpan)));
                    doubleAnimationUsingKeyFrames.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.5 + ShowDuration.TimeSpan.TotalSeconds))));
                }
            }
            else
            {
                // The hide fade runs from the current opacity to 0 over 0.5 s.
                doubleAnimationUsingKeyFrames.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.5))));
            }

            // The animation targets this instance directly, so Begin needs no name scope.
            Storyboard.SetTarget(doubleAnimationUsingKeyFrames, this);
            Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath("Opacity"));

            // The default HoldEnd fill keeps the final opacity in place after the storyboard
            // completes.
            return new Storyboard { Children = { doubleAnimationUsingKeyFrames } };
        }
        private void HandleGlowColorChanged(ToastNotificationGlowColor newGlowColor)
        {
            // Custom resolves to the current BorderBrush, so it keeps whatever brush is set, and
            // None sets a null brush. Default clears the local value so the style's brush applies
            // again.
            if (newGlowColor != ToastNotificationGlowColor.Default)
            {
                SetCurrentValue(BorderBrushProperty, GetGlowBrush(newGlowColor));
            }
            else
            {
                ClearValue(BorderBrushProperty);
            }
        }
        private Brush GetGlowBrush(ToastNotificationGlowColor glowColor)
        {
            string color;

            // Each named color gets a new SolidColorBrush. Enum values not listed here throw
            // NotSupportedException.
            switch (glowColor)
            {
                case ToastNotificationGlowColor.Default:
                case ToastNotificationGlowColor.Custom:
                    return BorderBrush;
                case ToastNotificationGlowColor.None:
                    return null;
                case ToastNotificationGlowColor.Blue:
                    color = "#FF81BBE5";
                    break;
                case ToastNotificationGlowColor.Green:
                    color = "#FF7CDA7C";
                    break;
                case ToastNotificationGlowColor.Orange:
                    color = "#FFFFCD6E";
                    break;
                case ToastNotificationGlowColor.Red:
                    color = "#FFFF8080";
                    break;
                case ToastNotificationGlowColor.Purple:
                    color = "#FFB681E5";
                    break;
                case ToastNotificationGlowColor.Yellow:
                    color = "#FFE2F032";
                    break;
                case ToastNotificationGlowColor.Teal:
                    color = "#FF7CD2DA";
                    break;
                default:
                    throw new NotSupportedException("ToastNotificationGlowColor value not handled.");
            }

            // ColorConverter parses the hex string, and the result is unboxed from object to Color
            // before the brush is built.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        } 
        #endregion
    }
}
