using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// An items control that displays as a series of steps, with each step
    /// containing an adjacent item that may represent the state or content
    /// of the step.
    /// </summary>
    public class ProgressSteps : ItemsControl
    {
        /// <summary>
        /// Identifies the ActiveStep dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveStepProperty = DependencyProperty.Register
            (
            nameof(ActiveStep),
            typeof(object),
            typeof(ProgressSteps),
            new PropertyMetadata(null, (s, e) => ((ProgressSteps) s).HandleActiveStepChanged(e.OldValue, e.NewValue))
            );

        /// <summary>
        /// Identifies the ActiveStepFollowsProgress dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveStepFollowsProgressProperty = DependencyProperty.Register
            (
            nameof(ActiveStepFollowsProgress), typeof(bool), typeof(ProgressSteps),
            new PropertyMetadata(false, (s, e) => ((ProgressSteps) s).SetActiveStepFromProgressIfNeeded())
            );

        /// <summary>
        /// Identifies the HighlightActiveStep dependency property.
        /// </summary>
        public static readonly DependencyProperty HighlightActiveStepProperty = DependencyProperty.Register
            (
            nameof(HighlightActiveStep), typeof(bool), typeof(ProgressSteps),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// Identifies the HotTrackMode dependency property.
        /// </summary>
        public static readonly DependencyProperty HotTrackModeProperty = DependencyProperty.Register
            (
            nameof(HotTrackMode),
            typeof(ProgressStepHotTrackMode),
            typeof(ProgressSteps),
            new PropertyMetadata
            (ProgressStepHotTrackMode.None, (s, e) => ((ProgressSteps) s).EnsureHotTrackMode((ProgressStepHotTrackMode) e.NewValue))
            );

        /// <summary>
        /// Identifies the Progress dependency property.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register
            (
            nameof(Progress),
            typeof(double),
            typeof(ProgressSteps),
            new PropertyMetadata
            (0.0, (s, e) => ((ProgressSteps) s).UpdateProgress((double) e.OldValue, (double) e.NewValue), (s, v) =>
                                                                                                             {
                                                                                                                 // Progress is rounded to four decimal places and
                                                                                                                 // negatives are coerced to zero, so 2.99996 becomes
                                                                                                                 // 3.0 and -0.5 becomes 0.0; steps never see a
                                                                                                                 // negative fill.
                                                                                                                 double progress = Math.Round((double) v, 4);
                                                                                                                 return progress < 0 ? 0.0 : progress;
                                                                                                             })
            );

        /// <summary>
        /// Identifies the SetActiveStepOnClick dependency property.
        /// </summary>
        public static readonly DependencyProperty SetActiveStepOnClickProperty = DependencyProperty.Register
            (
            nameof(SetActiveStepOnClick), typeof(bool), typeof(ProgressSteps), new PropertyMetadata(false)
            );

        /// <summary>
        /// Registers the type as its own default style key so the theme style for ProgressSteps is
        /// picked up instead of the ItemsControl style.
        /// </summary>
        static ProgressSteps()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressSteps), new FrameworkPropertyMetadata(typeof(ProgressSteps)));
        }

        public ProgressSteps()
        {
            // Step numbering, fills and the active flag all depend on generated containers, so the
            // first full update waits for Loaded.
            Loaded += delegate { OnLoaded(); };
        }

        /// <summary>
        /// Steps rendered in this progress control.
        /// </summary>
        public IEnumerable<ProgressStep> Steps
        {
            get
            {
                // The cast throws if an item's container is not a ProgressStep, and yields null
                // for items whose container has not been generated yet.
                return Items.Cast<object>()
                    .Select(item => (ProgressStep) ItemContainerGenerator.ContainerFromItem(item));
            }
        }

        /// <summary>
        /// The current active step container within this progress control, if any.
        /// </summary>
        public ProgressStep ActiveStepControl
        {
            get
            {
                var activeStep = ActiveStep;
                // Returns null when the active item is not in Items or its container has not been
                // generated.
                return activeStep == null ? null : ItemContainerGenerator.ContainerFromItem(activeStep) as ProgressStep;
            }
        }

        /// <summary>
        /// Gets or sets the step which is considered active in this control. The ActiveStep
        /// is the currently active step that is available to the user.
        /// </summary>
        public object ActiveStep
        {
            get { return GetValue(ActiveStepProperty); }
            set { SetCurrentValue(ActiveStepProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ActiveStep will automatically follow updates
        /// to Progress.
        /// </summary>
        public bool ActiveStepFollowsProgress
        {
            get { return (bool) GetValue(ActiveStepFollowsProgressProperty); }
            set { SetCurrentValue(ActiveStepFollowsProgressProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current active step should be rendered
        /// with an "active" style.
        /// </summary>
        public bool HighlightActiveStep
        {
            get { return (bool) GetValue(HighlightActiveStepProperty); }
            set { SetCurrentValue(HighlightActiveStepProperty, value); }
        }

        /// <summary>
        /// The conditions under which the progress steps will be enabled
        /// with respect to highlighting "hot-tracked" steps.
        /// </summary>
        public ProgressStepHotTrackMode HotTrackMode
        {
            get { return (ProgressStepHotTrackMode) GetValue(HotTrackModeProperty); }
            set { SetCurrentValue(HotTrackModeProperty, value); }
        }

        /// <summary>
        /// The rendered progress of all the steps as a real number. For instance, 0.0 is no
        /// steps rendered as complete and 2.0 represents a state where 2 steps are completed.
        /// 
        /// In the case that the value rendered to the steps is a partial step, step progress
        /// will be reflected as a fraction.
        /// </summary>
        public double Progress
        {
            get { return (double) GetValue(ProgressProperty); }
            set { SetCurrentValue(ProgressProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the container for the step will
        /// automatically set the "active" step on mouse click.
        /// </summary>
        public bool SetActiveStepOnClick
        {
            get { return (bool) GetValue(SetActiveStepOnClickProperty); }
            set { SetCurrentValue(SetActiveStepOnClickProperty, value); }
        }

        /// <summary>
        /// A ProgressStep placed directly in Items is used as its own container; any other item
        /// gets a new ProgressStep wrapper.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ProgressStep;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ProgressStep();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var step = (ProgressStep) element;
            // The step keeps a back reference to this control before the bindings below are set
            // up.
            step.ParentProgressSteps = this;

            // Bind step-owned values to any parent ProgressSteps value unless the
            // individual value has been explicitly set on the element.
            //
            // HighlightActiveStep
            //
            if (ProgressStep.HighlightActiveStepProperty.IsUnsetValue(step, true))
            {
                step.Bind(ProgressStep.HighlightActiveStepProperty, this, HighlightActiveStepProperty);
            }

            // SetActiveStepOnClick
            //
            if (ProgressStep.SetActiveStepOnClickProperty.IsUnsetValue(step, true))
            {
                step.Bind(ProgressStep.SetActiveStepOnClickProperty, this, SetActiveStepOnClickProperty);
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            // Before Loaded, UpdateSteps would run against ungenerated containers; OnLoaded
            // performs the first update instead.
            if (IsLoaded)
            {
                UpdateSteps();
            }
        }

        protected virtual void OnLoaded()
        {
            UpdateSteps();
        }

        private void HandleActiveStepChanged(object oldActiveStep, object newActiveStep)
        {
            // Before Loaded there are no containers to flag; UpdateSteps applies the active flag
            // once loading completes.
            if (!IsLoaded)
                return;

            // get the container for the new active step
            if (newActiveStep != null)
            {
                var c = (ProgressStep) ItemContainerGenerator.ContainerFromItem(newActiveStep);
                if (c != null)
                {
                    c.IsActiveStep = true;
                }
            }

            // get the container for the old active step
            if (oldActiveStep != null)
            {
                var c = (ProgressStep) ItemContainerGenerator.ContainerFromItem(oldActiveStep);
                if (c != null)
                {
                    c.IsActiveStep = false;
                }
            }

            // Hot tracking in Active and PriorToActive mode depends on which step is active, so
            // enabled states are recomputed after every change.
            EnsureHotTrackMode(HotTrackMode);
        }

        private void UpdateSteps()
        {
            // An unset Progress is marked as -1 so that step fills are left untouched, as opposed
            // to an explicit 0 which clears every step.
            double progress = ProgressProperty.IsUnsetValue(this, true) ? -1 : Progress;
            var r = 1;

            foreach (var item in Steps)
            {
                if (item == null)
                {
                    // No container has been generated for this item yet; keep numbering and
                    // progress aligned with Items.
                    r++;
                    if (progress >= 0)
                    {
                        progress = Math.Max(progress - 1, 0);
                    }
                    continue;
                }
                item.StepNumber = r++;
                // r has already been incremented here, so with 3 items the third step sees r = 4 >
                // 3 and is flagged final.
                item.IsFinalStep = r > Items.Count;
                if (progress >= 0)
                {
                    // Progress is spread one unit per step: 2.5 gives the steps 1.0, 1.0, 0.5,
                    // 0.0.
                    item.Progress = Math.Min(1.0, progress);
                    progress = Math.Max(progress - 1, 0);
                }
            }

            var activeStep = ActiveStepControl;

            if (activeStep != null)
            {
                activeStep.IsActiveStep = true;
            }
            else
            {
                // Only when no existing active step is found does progress pick one, and only if
                // ActiveStepFollowsProgress is set.
                SetActiveStepFromProgressIfNeeded();
            }
            EnsureHotTrackMode(HotTrackMode);
        }

        private void EnsureHotTrackMode(ProgressStepHotTrackMode mode)
        {
            if (!IsLoaded)
                return;

            foreach (var s in Steps)
            {
                if (s != null)
                {
                    EnsureHotTrackMode(s, mode);
                }
            }
        }

        /// <summary>
        /// Sets IsEnabled to whether the step may be hot-tracked. Any overrides all other flags;
        /// the rest are ORed, so a step is enabled if it meets any selected condition.
        /// </summary>
        internal void EnsureHotTrackMode(ProgressStep step, ProgressStepHotTrackMode hotTrackMode)
        {
            var hotTrackStep = false;
            if ((hotTrackMode & ProgressStepHotTrackMode.Any) == ProgressStepHotTrackMode.Any)
            {
                step.IsEnabled = true;
                return;
            }
            if ((hotTrackMode & ProgressStepHotTrackMode.Started) == ProgressStepHotTrackMode.Started)
            {
                hotTrackStep = step.Progress > 0;
            }
            if (!hotTrackStep && (hotTrackMode & ProgressStepHotTrackMode.Completed) == ProgressStepHotTrackMode.Completed)
            {
                hotTrackStep = step.Progress >= 1;
            }
            if (!hotTrackStep && (hotTrackMode & ProgressStepHotTrackMode.NotStarted) == ProgressStepHotTrackMode.NotStarted)
            {
                hotTrackStep = step.Progress == 0;
            }
            if (!hotTrackStep && (hotTrackMode & ProgressStepHotTrackMode.Active) == ProgressStepHotTrackMode.Active)
            {
                hotTrackStep = step.IsActiveStep;
            }
            if (!hotTrackStep && (hotTrackMode & ProgressStepHotTrackMode.PriorToActive) == ProgressStepHotTrackMode.PriorToActive)
            {
                var activeStep = ActiveStepControl;
                // With no active step, PriorToActive enables nothing.
                if (activeStep != null)
                {
                    hotTrackStep = step.StepNumber < activeStep.StepNumber;
                }
            }
            step.IsEnabled = hotTrackStep;
        }

        private void UpdateProgress(double oldProgress, double newProgress)
        {
            // Before Loaded, UpdateSteps applies the current Progress once loading completes.
            if (!IsLoaded)
                return;

            var progress = newProgress;
            foreach (var step in Steps)
            {
                if (step != null)
                {
                    step.Progress = Math.Min(1.0, progress);
                }
                progress = Math.Max(0, progress - 1);
            }
            // The new value is passed in because the default of -1 means "read Progress".
            SetActiveStepFromProgressIfNeeded(newProgress);
        }

        private void SetActiveStepFromProgressIfNeeded(double progress = -1)
        {
            if (!ActiveStepFollowsProgress || !HasItems)
                return;
            if (progress < 0)
            {
                progress = Progress;
            }
            // The active step is the one currently being filled: progress 2.5 gives index 2, the
            // third step. When progress reaches or exceeds the item count, for example 3.0 with 3
            // items, ActiveStep is left unchanged.
            var active = (int) Math.Floor(progress);
            if (active < Items.Count)
            {
                ActiveStep = Items[active];
            }
        }
    }
}
