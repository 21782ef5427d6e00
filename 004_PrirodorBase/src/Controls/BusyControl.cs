/*
 * A content control that shows or hides a busy indicator by switching its own opacity between 0
 * and 1 whenever IsShowing changes, and then raises the bubbling IsShowingChanged routed event.
 * Before it becomes visible, it shifts the template part PART_PopupContainer on a canvas so that
 * the part's alignment point sits at the canvas origin. While it is showing, changes to alignment,
 * content or image re-run that placement through the dispatcher. GlowColor sets the border brush
 * to a mapped color, or clears it for None.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using DevComponents.WPF.Controls;

namespace Prirodor.Base.Controls
{
    /// <summary>
    ///     Content control to show busy indicator
    /// </summary>
    public class BusyControl : ContentControl
    {
        /// <summary>
        /// The event bubbles, so an ancestor element can handle changes from every busy control
        /// beneath it with a single handler.
        /// </summary>
        public static readonly RoutedEvent IsShowingChangedEvent = EventManager.RegisterRoutedEvent("IsShowingChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BusyControl));

        /// <summary>
        /// The change callback passes the new value to OnGlowColorChanged, which turns it into a
        /// border brush.
        /// </summary>
        public static readonly DependencyProperty GlowColorProperty = DependencyProperty.Register("GlowColor",
            typeof(ToastNotificationGlowColor), typeof(BusyControl), new PropertyMetadata(ToastNotificationGlowColor.None,
                (s, e) => ((BusyControl)s).OnGlowColorChanged((ToastNotificationGlowColor)e.NewValue)));

        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource",
            typeof(ImageSource), typeof(BusyControl), new PropertyMetadata(null));

        /// <summary>
        /// A change of this value, from a binding, a style or the IsShowing setter, calls
        /// OnIsShowingChanged, which drives the whole show and hide sequence.
        /// </summary>
        public static readonly DependencyProperty IsShowingProperty = DependencyProperty.Register("IsShowing",
            typeof(bool), typeof(BusyControl), new PropertyMetadata(false, (s, e) => ((BusyControl)s).OnIsShowingChanged((bool)e.NewValue)));

        static BusyControl()
        {
            // The style keyed by this type must supply the template that contains
            // PART_PopupContainer, or UpdatePosition does nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyControl),
                new FrameworkPropertyMetadata(typeof(BusyControl)));

            // Hit test should always be false,  otherwise
            // the busy cursor would flicker in case the mouse is over the busy tool
            IsHitTestVisibleProperty.OverrideMetadata(typeof(BusyControl), new FrameworkPropertyMetadata(false));

            // With a default opacity of 0 the control starts hidden; ShowBusyIndicator and
            // HideBusyIndicator set the opacity afterwards.
            OpacityProperty.OverrideMetadata(typeof(BusyControl), new FrameworkPropertyMetadata(0.0));
        }

        /// <summary>
        ///     Creates a new instance of the busy control.
        /// </summary>
        public BusyControl()
        {
        }

        public ToastNotificationGlowColor GlowColor
        {
            get { return (ToastNotificationGlowColor)GetValue(GlowColorProperty); }
            // SetCurrentValue changes the value without replacing a binding or style setter on the
            // property, which keeps IsShowing bindings working after code sets it.
            set { SetCurrentValue(GlowColorProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetCurrentValue(ImageSourceProperty, value); }
        }

        public bool IsShowing
        {
            get { return (bool)GetValue(IsShowingProperty); }
            set { SetCurrentValue(IsShowingProperty, value); }
        }

        public event RoutedEventHandler IsShowingChanged
        {
            add { AddHandler(IsShowingChangedEvent, value); }
            remove { RemoveHandler(IsShowingChangedEvent, value); }
        }

        /// <summary>
        ///     Updates the position of the busy control.
        /// </summary>
        private void UpdatePosition()
        {
            // It is required to get measurements

            var presenter = GetTemplateChild("PART_PopupContainer") as FrameworkElement;
            // Before the template is applied, or when it lacks the part, positioning is skipped
            // silently.
            if (presenter == null)
                return;

            // Measuring with unbounded space gives the part its natural DesiredSize even before
            // the first layout pass, so the offsets below never use a size that is missing or out
            // of date.
            if (!presenter.IsMeasureValid)
            {
                presenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }

            double x;
            // Left and Stretch fall to the default offset of 0. With Center and a desired width of
            // 200, x becomes -100, which centres the part on the canvas origin.
            switch (HorizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    x = -(presenter.DesiredSize.Width / 2);
                    break;
                case HorizontalAlignment.Right:
                    x = -presenter.DesiredSize.Width;
                    break;
                default:
                    x = 0;
                    break;
            }

            double y;
            // With Bottom and a desired height of 80, y becomes -80, so the part's bottom edge
            // sits on the origin.
            switch (VerticalAlignment)
            {
                case VerticalAlignment.Center:
                    y = -(presenter.DesiredSize.Height / 2);
                    break;
                case VerticalAlignment.Bottom:
                    y = -(presenter.DesiredSize.Height);
                    break;
                default:
                    y = 0;
                    break;
            }

            Canvas.SetTop(presenter, y);
            Canvas.SetLeft(presenter, x);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Every property change invalidates the measure, so the layout picks up the new
            // alignment, content or image.
            InvalidateMeasure();
            base.OnPropertyChanged(e);

            if (IsShowing
                && (e.Property == HorizontalAlignmentProperty || e.Property == VerticalAlignmentProperty
                    || e.Property == ContentProperty || e.Property == ImageSourceProperty))
            {
                // The update is queued at Render priority rather than called inline, so the new
                // position is computed after the current property change has finished.
                Dispatcher.BeginInvoke(new Action(UpdatePosition), DispatcherPriority.Render);
            }
        }

        private void RaiseIsShowingChangedEvent()
        {
            RaiseEvent(new RoutedEventArgs(IsShowingChangedEvent, this));
        }

        private void OnIsShowingChanged(bool value)
        {
            if (value)
                ShowBusyIndicator();
            else
                HideBusyIndicator();
            // The event is raised after the opacity has changed, so handlers already see the
            // indicator as shown or hidden.
            RaiseIsShowingChangedEvent();
        }

        private void ShowBusyIndicator()
        {
            // The part is positioned before the opacity rises, so it never flashes at an old
            // position.
            UpdatePosition();
            Opacity = 1.0;
        }

        private void HideBusyIndicator()
        {
            Opacity = 0;
        }

        private void OnGlowColorChanged(ToastNotificationGlowColor c)
        {
            if (c != ToastNotificationGlowColor.None)
            {
                SetCurrentValue(BorderBrushProperty, ConvertGlowColor(c));
            }
            else
            {
                // Clearing the value, instead of setting a brush, lets the border brush fall back
                // to whatever the style or template provides.
                ClearValue(BorderBrushProperty);
            }
        }

        private Brush ConvertGlowColor(ToastNotificationGlowColor c)
        {
            string result;

            switch (c)
            {
                case ToastNotificationGlowColor.None:
                case ToastNotificationGlowColor.Default:
                    // For Default the current brush is returned, so OnGlowColorChanged writes back
                    // the value the property already holds.
                    return BorderBrush;

                case ToastNotificationGlowColor.Black:
                    result = "#000000";
                    break;

                case ToastNotificationGlowColor.Red:
                    result = "#FF0000";
                    break;

                case ToastNotificationGlowColor.Green:
                    result = "#008000";
                    break;

                case ToastNotificationGlowColor.Blue:
                    result = "#2F7DFF";
                    break;

                case ToastNotificationGlowColor.Yellow:
                    result = "#FFD600";
                    break;

                case ToastNotificationGlowColor.Gray:
                    result = "#9E9E9E";
                    break;

                case ToastNotificationGlowColor.Silver:
                    result = "#C8C8C8";
                    break;

                case ToastNotificationGlowColor.Custom:
                    return null;

                default:
                    // An enum value without a case here throws, so every value added to the glow
                    // color type needs a mapping.
                    throw new NotSupportedException();
            }

            // ColorConverter parses the hex string into a Color, and each call wraps that color in
            // a new SolidColorBrush.
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(result));
        }
    }
}
