using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Custom animator.
    /// </summary>
    public class CustomAnimator : TransitionAnimationProvider
    {
        /// <summary>
        /// Identifies the <see cref="EnteringStoryboard"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EnteringStoryboardProperty = DependencyProperty.Register("EnteringStoryboard", typeof(Storyboard), typeof(CustomAnimator), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ExitingStoryboard"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ExitingStoryboardProperty = DependencyProperty.Register("ExitingStoryboard", typeof(Storyboard), typeof(CustomAnimator), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Transform"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TransformProperty = DependencyProperty.Register("Transform", typeof(Transform), typeof(CustomAnimator), new PropertyMetadata(null));

        /// <summary>
        /// When set specifies the render transform origin to be applied when the animation starts.
        /// </summary>
        public Point? EnteringTransformOrigion { get; set; }
        /// <summary>
        /// When set specifies the render transform origin to be applied when the animation starts.
        /// </summary>
        public Point? ExitingTransformOrigion { get; set; }
        /// <summary>
        /// Gets or sets the entering storyboard.
        /// </summary>
        public Storyboard EnteringStoryboard
        {
            get { return (Storyboard)GetValue(EnteringStoryboardProperty); }
            set { SetValue(EnteringStoryboardProperty, value); }
        }
        /// <summary>
        /// Gets or sets the exit storyboard.
        /// </summary>
        public Storyboard ExitingStoryboard
        {
            get { return (Storyboard)GetValue(ExitingStoryboardProperty); }
            set { SetValue(ExitingStoryboardProperty, value); }
        }
        /// <summary>
        /// Gets or sets the transform used for animation.
        /// </summary>
        public Transform Transform
        {
            get { return (Transform)GetValue(TransformProperty); }
            set { SetValue(TransformProperty, value); }
        }

        /// <summary>
        /// Prepare storyboard for animating new view.
        /// </summary>
        /// <param name="target">Target object.</param>
        /// <param name="flags">Animation flags.</param>
        /// <returns>Storyboard object or null value.</returns>
        protected override Storyboard PrepareEnteringViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            // The same storyboard instance is retargeted on each call, so overlapping animations
            // using this animator share one set of targets.
            var storyboard = EnteringStoryboard;
            if (storyboard == null)
                return null;

            // clone transform
            if (Transform != null)
                target.RenderTransform = Transform.Clone();

            // set transform origin
            if (EnteringTransformOrigion != null)
                target.RenderTransformOrigin = EnteringTransformOrigion.Value;

            // update storyboard children
            foreach (var i in storyboard.Children)
            {
                // find target
                DependencyObject targetElement = null;
                // A named child is searched for beneath the target. An unnamed child animates the
                // target itself, and a name that is not found leaves the previous target in place.
                var targetName = Storyboard.GetTargetName(i);
                if (targetName != null)
                    targetElement = target.GetFirstDescendent<FrameworkElement>(e => e.Name == targetName);
                else targetElement = target;

                // set target
                if (targetElement != null)
                    Storyboard.SetTarget(i, targetElement);
            }

            // return
            return storyboard;
        }

        /// <summary>
        /// Prepare storyboard for animating leaving view.
        /// </summary>
        /// <param name="target">Target object.</param>
        /// <param name="flags">Animation flags.</param>
        /// <returns>Storyboard object or null value.</returns>
        protected override Storyboard PrepareLeavingViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            var storyboard = ExitingStoryboard;
            if (storyboard == null)
                return null;

            // clone transform
            if (Transform != null)
                target.RenderTransform = Transform.Clone();

            // set transform origin
            if (ExitingTransformOrigion != null)
                target.RenderTransformOrigin = ExitingTransformOrigion.Value;

            // update storyboard children
            foreach (var i in storyboard.Children)
            {
                // find target
                UIElement targetElement;
                // Same target resolution as the entering storyboard.
                var targetName = Storyboard.GetTargetName(i);
                if (targetName != null)
                    targetElement = target.GetFirstDescendent<FrameworkElement>(e => e.Name == targetName);
                else targetElement = target;

                // set target
                if (targetElement != null)
                    Storyboard.SetTarget(i, targetElement);
            }

            // return storyboard
            return storyboard;
        }
    }
}
