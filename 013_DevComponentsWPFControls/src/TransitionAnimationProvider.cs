using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Base class for storyboard based view transition animations.
    /// </summary>
    public abstract class TransitionAnimationProvider : DependencyObject
    {
        /// <summary>
        /// Marks timelines whose duration is taken from the provider.
        /// </summary>
        private static readonly DependencyProperty _IsDurationAutomaticProperty = DependencyProperty.RegisterAttached("_IsDurationAutomatic", typeof(bool), typeof(TransitionAnimationProvider), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="Duration"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register("Duration", typeof(Duration), typeof(TransitionAnimationProvider), new UIPropertyMetadata(new Duration(TimeSpan.FromSeconds(0.4))));

        /// <summary>
        /// Identifies the <see cref="EnterDelay"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EnterDelayProperty = DependencyProperty.Register("EnterDelay", typeof(Duration), typeof(TransitionAnimationProvider), new PropertyMetadata(Duration.Automatic));

        /// <summary>
        /// Identifies the <see cref="OneWay"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OneWayProperty = DependencyProperty.Register("OneWay", typeof(bool), typeof(TransitionAnimationProvider), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="Side"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SideProperty = DependencyProperty.Register("Side", typeof(Dock), typeof(TransitionAnimationProvider), new UIPropertyMetadata(Dock.Left));

        /// <summary>
        /// Occurs when the entering view animation has completed.
        /// </summary>
        public event EventHandler<AnimationCompleteEventArgs> EnteringViewCompleted;

        /// <summary>
        /// Occurs when the leaving view animation has completed.
        /// </summary>
        public event EventHandler<AnimationCompleteEventArgs> LeavingViewCompleted;

        /// <summary>
        /// Gets or sets the animation duration.
        /// </summary>
        public Duration Duration
        {
            get { return (Duration)GetValue(DurationProperty); }
            set { SetCurrentValue(DurationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the delay before the entering animation starts.
        /// </summary>
        public Duration EnterDelay
        {
            get { return (Duration)GetValue(EnterDelayProperty); }
            set { SetCurrentValue(EnterDelayProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the animation runs one way only.
        /// </summary>
        public bool OneWay
        {
            get { return (bool)GetValue(OneWayProperty); }
            set { SetCurrentValue(OneWayProperty, value); }
        }

        /// <summary>
        /// Gets or sets the side the animation relates to.
        /// </summary>
        public Dock Side
        {
            get { return (Dock)GetValue(SideProperty); }
            set { SetCurrentValue(SideProperty, value); }
        }

        /// <summary>
        /// Gets or sets the container the storyboards run in.
        /// </summary>
        public FrameworkElement Container { get; set; }

        /// <summary>
        /// Initializes the provider.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Animates the entering view.
        /// </summary>
        /// <param name="target">Target element.</param>
        /// <param name="flags">Animation flags.</param>
        public void AnimateEnteringView(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            // Public callers cannot request zero duration; that option is internal only.
            AnimateEnteringView(target, flags, false);
        }

        /// <summary>
        /// Animates the entering view.
        /// </summary>
        /// <param name="target">Target element.</param>
        /// <param name="flags">Animation flags.</param>
        /// <param name="zeroDuration">Jumps directly to the end of the animation.</param>
        internal void AnimateEnteringView(UIElement target, TransitionAnimationFlags flags, bool zeroDuration)
        {
            var storyboard = PrepareEnteringViewStoryboard(target, flags);
            if (storyboard == null)
            {
                // With no storyboard, completion is raised at once with a null storyboard so
                // callers waiting on the event still continue.
                OnEnteringViewCompleted(new AnimationCompleteEventArgs(null, target));
                return;
            }

            // make sure the timelines have a duration
            EnsureStoryboardDuration(storyboard);

            // notify when completed
            EventHandler completed = null;
            // The handler removes itself on completion, so a reused storyboard does not raise
            // completion once for every earlier run.
            completed = (sender, e) =>
            {
                storyboard.Completed -= completed;
                OnEnteringViewCompleted(new AnimationCompleteEventArgs(storyboard, target));
            };
            storyboard.Completed += completed;

            // begin storyboard
            bool hasDelay = EnterDelay.HasTimeSpan && EnterDelay.TimeSpan.TotalMilliseconds > 0;
            // Controllable begin is needed whenever Seek or Pause/Resume will be called on the
            // storyboard afterwards.
            BeginStoryboard(storyboard, target, true, zeroDuration || hasDelay);

            // jump to the end
            if (zeroDuration)
            {
                // Seeking to the provider duration jumps straight to the end state instead of
                // playing the animation.
                storyboard.Seek(Container, Duration.TimeSpan, TimeSeekOrigin.BeginTime);
                return;
            }

            // delay the start
            if (hasDelay)
            {
                // The storyboard starts paused and a one-shot timer resumes it after EnterDelay.
                // Duration.Automatic or a zero delay skips this step.
                var timer = new DispatcherTimer { Interval = EnterDelay.TimeSpan };
                timer.Tick += (sender, e) =>
                {
                    ((DispatcherTimer)sender).Stop();
                    storyboard.Resume(Container);
                };
                // Pause comes immediately after Begin so no frames run before the delay has
                // passed.
                storyboard.Pause(Container);
                timer.Start();
            }
        }

        /// <summary>
        /// Animates the leaving view.
        /// </summary>
        /// <param name="target">Target element.</param>
        /// <param name="flags">Animation flags.</param>
        public void AnimateLeavingView(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None)
        {
            var storyboard = PrepareLeavingViewStoryboard(target, flags);
            if (storyboard != null)
            {
                // make sure the timelines have a duration
                EnsureStoryboardDuration(storyboard);

                // notify when completed
                EventHandler completed = null;
                completed = (sender, e) =>
                {
                    storyboard.Completed -= completed;
                    OnLeavingViewCompleted(new AnimationCompleteEventArgs(storyboard, target));
                };
                storyboard.Completed += completed;

                // begin storyboard
                BeginStoryboard(storyboard, target, false, false);
                // Leaving animations are never controllable and never delayed.
                return;
            }

            OnLeavingViewCompleted(new AnimationCompleteEventArgs(null, target));
        }

        /// <summary>
        /// Prepare storyboard for animating new view.
        /// </summary>
        /// <param name="target">Target object.</param>
        /// <param name="flags">Animation flags.</param>
        /// <returns>Storyboard object or null value.</returns>
        protected abstract Storyboard PrepareEnteringViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None);

        /// <summary>
        /// Prepare storyboard for animating leaving view.
        /// </summary>
        /// <param name="target">Target object.</param>
        /// <param name="flags">Animation flags.</param>
        /// <returns>Storyboard object or null value.</returns>
        protected abstract Storyboard PrepareLeavingViewStoryboard(UIElement target, TransitionAnimationFlags flags = TransitionAnimationFlags.None);

        /// <summary>
        /// Raises the <see cref="EnteringViewCompleted"/> event.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        protected virtual void OnEnteringViewCompleted(AnimationCompleteEventArgs args)
        {
            var handler = EnteringViewCompleted;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// Raises the <see cref="LeavingViewCompleted"/> event.
        /// </summary>
        /// <param name="args">Event arguments.</param>
        protected virtual void OnLeavingViewCompleted(AnimationCompleteEventArgs args)
        {
            var handler = LeavingViewCompleted;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// Begins the storyboard.
        /// </summary>
        /// <param name="storyboard">Storyboard to begin.</param>
        /// <param name="target">Target element.</param>
        /// <param name="entering">Defines if the view is entering.</param>
        /// <param name="controllable">Defines if the storyboard is controllable.</param>
        protected virtual void BeginStoryboard(Storyboard storyboard, UIElement target, bool entering, bool controllable = false)
        {
            // Storyboards run in Container's scope, so Container must be set before any animation
            // starts.
            storyboard.Begin(Container, controllable);
        }

        /// <summary>
        /// Applies the provider duration to timelines without own duration.
        /// </summary>
        /// <param name="storyboard">Storyboard to update.</param>
        private void EnsureStoryboardDuration(Storyboard storyboard)
        {
            foreach (Timeline timeline in storyboard.Children)
            {
                // Automatic timelines are tagged the first time they are seen, because Duration is
                // overwritten below and the timeline would otherwise never count as automatic
                // again.
                if (timeline.Duration == Duration.Automatic)
                    timeline.SetValue(_IsDurationAutomaticProperty, true);

                if ((bool)timeline.GetValue(_IsDurationAutomaticProperty))
                {
                    Duration duration = Duration;
                    // Each timeline ends when the provider duration ends. With Duration 0.4s and
                    // BeginTime 0.1s, the timeline gets 0.3s.
                    if (timeline.BeginTime.HasValue)
                        duration -= timeline.BeginTime.Value;
                    timeline.Duration = duration;
                }
            }
        }

        /// <summary>
        /// Animation complete event arguments.
        /// </summary>
        public class AnimationCompleteEventArgs : EventArgs
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="AnimationCompleteEventArgs"/> class.
            /// </summary>
            /// <param name="storyboard">Completed storyboard.</param>
            /// <param name="target">Target element.</param>
            public AnimationCompleteEventArgs(Storyboard storyboard, UIElement target)
            {
                Storyboard = storyboard;
                Target = target;
            }

            /// <summary>
            /// Gets the completed storyboard.
            /// </summary>
            public Storyboard Storyboard { get; private set; }

            /// <summary>
            /// Gets the target element.
            /// </summary>
            public UIElement Target { get; private set; }
        }

        /// <summary>
        /// Transition animation flags.
        /// </summary>
        [Flags]
        public enum TransitionAnimationFlags
        {
            /// <summary>
            /// Flag values are powers of two so they can be combined.
            /// </summary>
            None = 0,
            FirstTime = 1,
            SuccessiveRepeat = 2,
        }
    }
}
