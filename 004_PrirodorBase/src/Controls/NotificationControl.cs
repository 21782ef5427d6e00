/*
 * A WPF toast control that fades a notification text in, holds it for ShowDuration, then fades it
 * out by animating its own Opacity. ShowNotification sets Content and flips IsShowing, and the
 * IsShowing property callback drives everything else: it starts the show storyboard (deferred to
 * Render priority) or the hide path, and raises IsShowingChanged. A notification that arrives
 * while one is visible is parked in _notification; the visible one is pushed into its fade-out,
 * and the show storyboard's completion handler then displays the parked text. UpdatePosition
 * offsets the template part PART_ContentControl on a Canvas according to the alignments.
 * ShowDuration follows an options setting given in milliseconds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Prirodor.Base.Options;
using Common;
using DevComponents.WPF.Controls;

namespace Prirodor.Base.Controls
{
    public class NotificationControl : ContentControl
    {
      
        public ToastNotificationGlowColor GlowColor
        {
            get
            {
                return (ToastNotificationGlowColor) GetValue(GlowColorProperty);
            }
            set
            {
                SetCurrentValue(GlowColorProperty, value);
            }
        }

        public ImageSource ImageSource
        {
            get
            {
                return (ImageSource) GetValue(ImageSourceProperty);
            }
            set
            {
                SetCurrentValue(ImageSourceProperty, value);
            }
        }

        public bool IsShowing
        {
            get
            {
                return (bool) GetValue(IsShowingProperty);
            }
            private set
            {
                SetCurrentValue(IsShowingProperty, value);
            }
        }

        public Duration ShowDuration
        {
            get
            {
                return (Duration) GetValue(ShowDurationProperty);
            }
            set
            {
                SetCurrentValue(ShowDurationProperty, value);
            }
        }

        public event RoutedEventHandler IsShowingChanged
        {
            add => AddHandler(IsShowingChangedEvent, value);
            remove => RemoveHandler(IsShowingChangedEvent, value);
        }

        static NotificationControl()
        {
            IsShowingChangedEvent = EventManager.RegisterRoutedEvent("IsShowingChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NotificationControl));
            // Default clears the local BorderBrush so the style's brush applies again; any other
            // value sets a brush from GetBorderBrush.
            GlowColorProperty = DependencyProperty.Register(nameof(GlowColor), typeof(ToastNotificationGlowColor), typeof(NotificationControl), new PropertyMetadata(ToastNotificationGlowColor.Default, (s, e) => ((NotificationControl)s).UpdateBorderBrush((ToastNotificationGlowColor)e.NewValue)));
            ImageSourceProperty = DependencyProperty.Register(nameof(ImageSource), typeof(ImageSource), typeof(NotificationControl), new PropertyMetadata(null));
            IsShowingProperty = DependencyProperty.Register(nameof(IsShowing), typeof(bool), typeof(NotificationControl), new PropertyMetadata(false, (s, e) => ((NotificationControl)s).OnIsShowingChanged((bool)e.NewValue)));
            ShowDurationProperty = DependencyProperty.Register(nameof(ShowDuration), typeof(Duration), typeof(NotificationControl), new PropertyMetadata(Duration.Forever));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationControl), new FrameworkPropertyMetadata(typeof(NotificationControl)));
            // By default the toast takes no mouse input and starts fully transparent, so it stays
            // invisible until a storyboard raises Opacity.
            IsHitTestVisibleProperty.OverrideMetadata(typeof(NotificationControl), new FrameworkPropertyMetadata(false));
            OpacityProperty.OverrideMetadata(typeof(NotificationControl), new FrameworkPropertyMetadata(0.0));
        }

        public NotificationControl()
        {
            var optionsManager = Locator.Instance.GetInstance<IOptionsManager>();
            // The setting is read as milliseconds, so a stored 3000 becomes a ShowDuration of 3
            // seconds.
            optionsManager.RegisterSettingChanged(this, ApplicationOptions.NotificationDurationSettingKey, key => ShowDuration = new Duration(TimeSpan.FromMilliseconds(optionsManager.GetInt(key))), true);
        }

        public void ShowNotification(string notification)
        {
            var window = Window.GetWindow(this);
            if(window != null && !window.IsActive)
            {
                AppHelper.FlashWindow(window);
            }

            // A visible toast is not replaced in place: the text is parked and the hide path
            // starts; the show storyboard's completion handler then shows the parked text.
            if (IsShowing)
            {
                _notification = notification;
                IsShowing = false;// Needed so that the user can see updated notifications
            }
            else
            {
                Content = notification;
                IsShowing = true;
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Measure is invalidated on every property change, so UpdatePosition sees a stale
            // measure and measures the template part again.
            InvalidateMeasure();

            base.OnPropertyChanged(e);

            if(IsShowing && (e.Property == HorizontalAlignmentProperty || e.Property == VerticalAlignmentProperty || e.Property == ContentProperty || e.Property == ImageSourceProperty))
            {
                // Repositioning is queued at Render priority rather than done inside the property
                // change, and only while the toast is showing.
                Dispatcher.BeginInvoke(new Action(UpdatePosition), DispatcherPriority.Render);
            }
        }
        
        protected virtual void OnIsShowingChanged()
        {
            RaiseEvent(new RoutedEventArgs(IsShowingChangedEvent, this));
        }

        private void OnIsShowingChanged(bool isShowing)
        {
            if(isShowing)
            {
                // Showing is deferred so the newly set Content can be laid out before
                // UpdatePosition measures it; hiding starts at once.
                Dispatcher.BeginInvoke(new Action(OnShowing), DispatcherPriority.Render);
            }
            else
            {
                OnHiding();
            }

            OnIsShowingChanged();
        }

        private void OnShowing()
        {
            // Clearing the parked text here ensures the completion handler shows it only once.
            _notification = null;
            UpdatePosition();
            // The storyboard is kept so OnHiding can seek or skip it while it is still running.
            _showingStoryboard = CreateStoryboard(true);
            _showingStoryboard.Completed += OnShowingStoryboardCompleted;
            _showingStoryboard.Begin();
        }

        private void OnShowingStoryboardCompleted(object sender, EventArgs e)
        {
            _showingStoryboard = null;

            // With Forever or Automatic there is no fade-out key frame, so the toast stays visible
            // and the flag stays set.
            if(!ShowDuration.HasTimeSpan)
            {
                return;
            }
            
            // The storyboard has already faded Opacity to 0 by now; this only resets the flag, and
            // it triggers no callback if ShowNotification already cleared it.
            IsShowing = false;

            if(_notification != null)
            {
                Content = _notification;
                IsShowing = true;
            }

        }

        private void OnHiding()
        {
            // While a timed show is running, seeking to ShowDuration jumps straight to the start
            // of its fade-out. The same storyboard then completes normally, so its completion
            // handler can show a parked notification.
            if(_showingStoryboard != null && ShowDuration.HasTimeSpan)
            {
                _showingStoryboard.Seek(ShowDuration.TimeSpan);
                return;
            }

            // Without a timed show, a running fade-in is finished first, so the hide fade below
            // starts from full opacity.
            _showingStoryboard?.SkipToFill();

            CreateStoryboard(false).Begin(); 
        }

        private void UpdatePosition()
        {
            // The part is looked up on each call, and nothing is positioned until the template has
            // been applied.
            var contentControl = GetTemplateChild("PART_ContentControl") as FrameworkElement;
            if(contentControl == null)
            {
                return;
            }

            if(!contentControl.IsMeasureValid)
            {
                // Measuring with unlimited space gives the content's natural size, which the
                // offsets below use.
                contentControl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }

            double left;
            switch(HorizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    // Offsets anchor the content on the control's origin: a 200-wide content
                    // centered gets left = -100, and right-aligned gets -200. Left and Stretch
                    // leave it at 0.
                    left = -contentControl.DesiredSize.Width / 2;
                    break;
                case HorizontalAlignment.Right:
                    left = -contentControl.DesiredSize.Width;
                    break;
                default:
                    left = 0;
                    break;
            }

            double top;
            switch(VerticalAlignment)
            {
                case VerticalAlignment.Center:
                    top = -contentControl.DesiredSize.Height / 2;
                    break;
                case VerticalAlignment.Bottom:
                    top = -contentControl.DesiredSize.Height;
                    break;
                default:
                    top = 0;
                    break;
            }

            Canvas.SetTop(contentControl, top);
            Canvas.SetLeft(contentControl, left);
        }
        
        private Storyboard CreateStoryboard(bool showing)
        {
            // Key frame times are measured from the storyboard's start, not from the previous
            // frame.
            var animation = new DoubleAnimationUsingKeyFrames();
            if(showing)
            {
                // The first frame animates from the current Opacity, 0 by default, up to 1 over
                // 0.2 s.
                animation.KeyFrames.Add(new LinearDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2))));
                if(ShowDuration.HasTimeSpan)
                {
                    // For a 3 s ShowDuration: fade in until 0.2 s, hold at 1 until 3 s, then fade
                    // to 0 by 3.5 s.
                    animation.KeyFrames.Add(new DiscreteDoubleKeyFrame(1, KeyTime.FromTimeSpan(ShowDuration.TimeSpan)));
                    animation.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.5 + ShowDuration.TimeSpan.TotalSeconds))));
                }
            }
            else
            {
                // The hide animation fades from the current value to 0 over 0.5 s. Its end value
                // is held after it finishes, which keeps the toast hidden.
                animation.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.5))));
            }

            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(OpacityProperty));

            return new Storyboard
            {
                Children = { animation }
            };
        }


        private void UpdateBorderBrush(ToastNotificationGlowColor newValue)
        {
            if(newValue != ToastNotificationGlowColor.Default)
            {
                // SetCurrentValue changes the value without replacing a binding or style setter on
                // BorderBrush.
                SetCurrentValue(BorderBrushProperty, GetBorderBrush(newValue));
            }
            else
            {
                ClearValue(BorderBrushProperty);
            }
        }

        private Brush GetBorderBrush(ToastNotificationGlowColor color)
        {
            string colorString;
            switch(color)
            {
                case ToastNotificationGlowColor.Default:
                case ToastNotificationGlowColor.Blue:
                    // Default and Blue return the current brush, so they leave the border as it
                    // is.
                    return BorderBrush;
                case ToastNotificationGlowColor.Cyan:
                    colorString = "#17bcff";
                    break;
                case ToastNotificationGlowColor.Gray:
                    colorString = "#b8b8b8";
                    break;
                case ToastNotificationGlowColor.Green:
                    colorString = "#52dc03";
                    break;
                case ToastNotificationGlowColor.Magenta:
                    colorString = "#ff00ff";
                    break;
                case ToastNotificationGlowColor.Orange:
                    colorString = "#f09607";
                    break;
                case ToastNotificationGlowColor.Red:
                    colorString = "#d70000";
                    break;
                case ToastNotificationGlowColor.Yellow:
                    colorString = "#faff00";
                    break;
                case ToastNotificationGlowColor.None:
                    // None returns null, which leaves the border with no brush.
                    return null;
                default:
                    // An unrecognised enum value throws here, which surfaces from the GlowColor
                    // setter through the property callback.
                    throw new NotSupportedException("Unknown color " + color);
            }

            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(colorString));
        }

        public static readonly RoutedEvent IsShowingChangedEvent;

        public static readonly DependencyProperty GlowColorProperty;
        public static readonly DependencyProperty ImageSourceProperty;
        public static readonly DependencyProperty IsShowingProperty;
        public static readonly DependencyProperty ShowDurationProperty;

        /// <summary>
        /// Non-null only between OnShowing and that storyboard's completion; OnHiding uses this to
        /// tell whether a show is still running.
        /// </summary>
        private Storyboard _showingStoryboard;
        /// <summary>
        /// Text waiting to be shown after the current toast fades; cleared when the next show
        /// starts.
        /// </summary>
        private string _notification;
    }
}
