/*
 * Builds storyboards that slide a target element in or out of its Container by animating the X and
 * Y of a TranslateTransform on the element. Container, Duration, Side and OneWay come from
 * TransitionAnimationProvider. Entering animates from an off-screen point to zero, and leaving
 * animates from zero to an off-screen point. That point lies one pixel past the container's size
 * on Side. In one-way mode the leaving point is mirrored to the opposite side.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// This animator slides the target in and out of view on a <see cref="Side"/>.
    /// </summary>
    public class SlidingAnimator : TransitionAnimationProvider
    {
        /// <summary>
        /// Optional easing for entering and leaving views; when null, the animations keep whatever
        /// easing DoubleAnimation has by default.
        /// </summary>
        IEasingFunction _EnteringEasingFunction;
        IEasingFunction _ExitingEasingFunction;

        public IEasingFunction EnteringEasingFunction
        {
            get { return _EnteringEasingFunction; }
            set
            {
                _EnteringEasingFunction = value;
            }
        }

        public IEasingFunction ExitingEasingFunction
        {
            get { return _ExitingEasingFunction; }
            set
            {
                _ExitingEasingFunction = value;
            }
        }
        protected override System.Windows.Media.Animation.Storyboard PrepareEnteringViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            var container = Container;
            // The container's RenderSize sets how far the target must travel, so a storyboard
            // cannot be built without it.
            if (container == null)
                throw new InvalidOperationException("Must have a value for Container.");

            var size = container.RenderSize;
            return GetEnteringViewStoryboard(target, Duration, size);
        }

        protected override System.Windows.Media.Animation.Storyboard PrepareLeavingViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            var container = Container;
            if (container == null)
                throw new InvalidOperationException("Must have a value for Container.");

            var size = container.RenderSize;
            return GetLeavingViewStoryboard(target, Duration, size);
        }

        /// <summary>
        /// Gets a <see cref="Storyboard"/> to use in <see cref="PrepareLeavingViewStoryboard"/>.
        /// </summary>
        Storyboard GetLeavingViewStoryboard(UIElement target, Duration duration, Size viewportSize)
        {
            // Example: Side Left, container 300 wide, OneWay on: point is (301, 0), so the view
            // slides out to the right.
            var point = GetTranslateTransformSidePoint(viewportSize, true, OneWay);

            // Both axes are always animated; the axis not used by Side simply animates from 0 to
            // 0.
            var animateX = new DoubleAnimation
            {
                BeginTime = TimeSpan.FromSeconds(0),
                From = 0,
                To = point.X,
                Duration = duration,
            };

            var animateY = new DoubleAnimation
            {
                BeginTime = TimeSpan.FromSeconds(0),
                From = 0,
                To = point.Y,
                Duration = duration,
            };

            PrepareForStoryboard(target, animateX, animateY, true);

            // Both animations start at time zero with the same duration, so they move the target
            // diagonally only if both offsets are non-zero.
            return new Storyboard { Children = { animateX, animateY } };
        }

        /// <summary>
        /// Gets a <see cref="Storyboard"/> to use in <see cref="PrepareEnteringViewStoryboard"/>.
        /// </summary>
        Storyboard GetEnteringViewStoryboard(UIElement target, Duration duration, Size viewportSize)
        {
            // Same example for entering: point is (-301, 0), so the view slides in from the left
            // and ends at offset 0.
            var point = GetTranslateTransformSidePoint(viewportSize, false, OneWay);

            var animateX = new DoubleAnimation
            {
                BeginTime = TimeSpan.FromSeconds(0),
                From = point.X,
                To = 0,
                Duration = duration,
            };

            var animateY = new DoubleAnimation
            {
                BeginTime = TimeSpan.FromSeconds(0),
                From = point.Y,
                To = 0,
                Duration = duration,
            };

            PrepareForStoryboard(target, animateX, animateY, false);

            return new Storyboard { Children = { animateX, animateY } };
        }

        /// <summary>
        /// Sets the target and TargetProperty of the animations to the correct values for transformation storyboards.
        /// </summary>
        void PrepareForStoryboard(UIElement target, DoubleAnimation animateX, DoubleAnimation animateY, bool outgoing)
        {
            // The property paths below address TranslateTransform.X and Y on RenderTransform, so a
            // TranslateTransform must be in place before the storyboard runs.
            EnsureTranslateTransform(target);

            var easingFunction = outgoing ? ExitingEasingFunction : EnteringEasingFunction;
            if (easingFunction != null)
                animateY.EasingFunction = animateX.EasingFunction = easingFunction;

            Storyboard.SetTarget(animateX, target);
            Storyboard.SetTarget(animateY, target);

            Storyboard.SetTargetProperty(animateX,
                new PropertyPath("(FrameworkElement.RenderTransform).(TranslateTransform.X)"));

            Storyboard.SetTargetProperty(animateY,
                new PropertyPath("(FrameworkElement.RenderTransform).(TranslateTransform.Y)"));
        }

        static void EnsureTranslateTransform(UIElement target)
        {
            // An existing TranslateTransform is reused; any other kind of RenderTransform is
            // replaced, and the transform it held is discarded.
            if (target.RenderTransform as TranslateTransform == null)
            {
                target.RenderTransform = new TranslateTransform();
            }
        }

        /// <summary>
        /// Gets the offside point based off <see cref="Side"/> of the container.
        /// </summary>
        Point GetTranslateTransformSidePoint(Size viewPortSize, bool outgoing, bool oneWay)
        {
            double x = 0.0,
                   y = 0.0;

            switch (Side)
            {
                case Dock.Left:
                    // Moving one pixel beyond the full width or height keeps the target fully out
                    // of view. For a 300-wide container this gives -301.
                    x = -viewPortSize.Width - 1;
                    break;
                case Dock.Right:
                    x = viewPortSize.Width + 1;
                    break;
                case Dock.Top:
                    y = -viewPortSize.Height - 1;
                    break;
                case Dock.Bottom:
                    y = viewPortSize.Height + 1;
                    break;
            }

            // Without OneWay, the leaving point equals the entering point, so a view leaves back
            // out the side it came in from. With OneWay, both views move in the same direction.
            if (oneWay)
            {
                //When onewaymode, the outgoing view should go the same way the incoming view came.
                if (outgoing)
                {
                    x *= -1;
                    y *= -1;
                }
            }

            return new Point(x, y);
        }
    }
}
