using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides view transition via Opacity manipulation.
    /// </summary>
    public class FadingAnimator : TransitionAnimationProvider
    {
        /// <summary>
        /// Gets or sets the animation easing function for transition overs. 
        /// </summary>
        /// <value>The easing function.</value>
        public IEasingFunction EnteringEasingFunction { get; set; }

        /// <summary>
        /// Gets or sets the animation easing function for transition outs.
        /// </summary>
        public IEasingFunction ExitingEasingFunction { get; set; }

        /// <summary>
        /// Prepares the transition story board for entering views.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="flags">The flags.</param>
        /// <returns>Storyboard.</returns>
        protected override Storyboard PrepareEnteringViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            // Starting From 0 always restarts the fade at full transparency, even when the view is
            // partly visible.
            var da = new DoubleAnimation
                         {
                             BeginTime = TimeSpan.FromSeconds(0),
                             From = 0,
                             To = 1,
                             Duration = Duration,
                             EasingFunction = EnteringEasingFunction
                         };
            // The target is bound directly rather than by name, so the storyboard needs no name
            // scope.
            Storyboard.SetTarget(da, target);
            Storyboard.SetTargetProperty(da, new PropertyPath("Opacity"));

            var story = new Storyboard();
            story.Children.Add(da);

            return story;
        }

        /// <summary>
        /// Prepares the transition story board for leaving orphaned views.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="flags">The flags.</param>
        /// <returns>Storyboard.</returns>
        protected override Storyboard PrepareLeavingViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            // The reverse of the entering fade, from 1 to 0 over the same Duration.
            var da = new DoubleAnimation
                         {
                             BeginTime = TimeSpan.FromSeconds(0),
                             From = 1,
                             To = 0,
                             Duration = Duration,
                             EasingFunction = ExitingEasingFunction
                         };
            Storyboard.SetTarget(da, target);
            Storyboard.SetTargetProperty(da, new PropertyPath("Opacity"));

            var story = new Storyboard();
            story.Children.Add(da);

            return story;
        }
    }
}
