using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Static and not locked, so it is only consistent when used from one thread. Null means
        /// nothing is pending, and the completion handler resets it to null when the last operation
        /// finishes.
        /// </summary>
        private static Dictionary<DispatcherOperation, Tuple<Dispatcher, Delegate>> _Schedualed = null;

        /// <summary>
        /// Schedules a method to be invoked.  This method can be called multiple times without adding mulitple invokes.
        /// </summary>
        /// <param name="dispatcher">Dispatcher</param>
        /// <param name="method">Method</param>
        /// <param name="args">Method args</param>
        public static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, Delegate method, params object[] args)
        {
            return ScheduleInvoke(dispatcher, method, DispatcherPriority.Normal, args);
        }

        [Obsolete("Use ScheduleInvoke ... corrected spelling of override.")]
        public static DispatcherOperation SchedualInvoke(this Dispatcher dispatcher, TimeSpan wait, Delegate method, params object[] args)
        {
            return ScheduleInvoke(dispatcher, wait, method, args);
        }

        /// <summary>
        /// Schedules a method to be invoked after a waiting period has elapsed.  This method can be called multiple times without adding mulitple invokes.
        /// </summary>
        /// <param name="dispatcher">Dispatcher</param>
        /// <param name="method">Method</param>
        /// <param name="args">Method args</param>
        public static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, TimeSpan wait, Delegate method, params object[] args)
        {
            // Queued at Inactive so it does not run until the timer raises its priority; a
            // duplicate returns null and starts no timer.
            var op = ScheduleInvoke(dispatcher, method, DispatcherPriority.Inactive, args);
            if (op == null) return null;

            SetupWaitTimer(dispatcher, wait, op);
            return op;
        }

        [Obsolete("Use ScheduleInvoke ... corrected spelling of override.")]
        public static DispatcherOperation SchedualInvoke(this Dispatcher dispatcher, Delegate method, DispatcherPriority priority, params object[] args)
        {
            return ScheduleInvoke(dispatcher, method, priority, args);
        }

        /// <summary>
        /// Schedules a method to be invoked with the provided DispatcherPriority.  This method can be called multiple times without adding mulitple invokes.
        /// </summary>
        /// <param name="dispatcher">Dispatcher</param>
        /// <param name="method">Method</param>
        /// <param name="priority">Dispatcher priority</param>
        /// <param name="args">Method args</param>
        public static DispatcherOperation ScheduleInvoke(this Dispatcher dispatcher, Delegate method, DispatcherPriority priority, params object[] args)
        {
            // A matching dispatcher and delegate already pending makes this return null, without
            // queuing anything or updating args or priority. Delegate equality means that equal
            // instance-and-method pairs count as duplicates.
            if (_Schedualed == null) _Schedualed = new Dictionary<DispatcherOperation, Tuple<Dispatcher, Delegate>>();
            else if (_Schedualed.Values.Any(schedualed => schedualed.Item1 == dispatcher && schedualed.Item2 == method)) return null;

            var op = dispatcher.BeginInvoke(method, priority, args);
            // The completion handler removes the entry, so the same method can be scheduled again
            // once it has run or been aborted.
            op.Completed += HandleOperationCompleted;
            op.Aborted += HandleOperationCompleted;
            _Schedualed[op] = new Tuple<Dispatcher, Delegate>(dispatcher, method);
            if (op.Status == DispatcherOperationStatus.Aborted) HandleOperationCompleted(op, EventArgs.Empty);
            return op;
        }

        private static void HandleOperationCompleted(object sender, EventArgs e)
        {
            var op = (DispatcherOperation)sender;
            op.Completed -= HandleOperationCompleted;
            op.Aborted -= HandleOperationCompleted;
            if (_Schedualed == null) return;
            _Schedualed.Remove(op);
            if (_Schedualed.Count == 0) _Schedualed = null;
        }

        private static void SetupWaitTimer(Dispatcher dispatcher, TimeSpan wait, DispatcherOperation op)
        {
            // Kept at Inactive until the wait elapses; the timer tick then promotes it to Normal.
            op.Priority = DispatcherPriority.Inactive;
            var timer = new DispatcherTimer(DispatcherPriority.Normal, dispatcher) { Tag = op, Interval = wait };
            timer.Tick += HandleWaitTimerTick;
            timer.Start();
        }

        private static void HandleWaitTimerTick(object sender, EventArgs e)
        {
            var timer = (DispatcherTimer) sender;
            // One-shot: stopped and unhooked on the first tick, so the operation is promoted only
            // once.
            timer.Stop();
            timer.Tick -= HandleWaitTimerTick;
            var op = (DispatcherOperation)timer.Tag;
            op.Priority = DispatcherPriority.Normal;
        }
    }
}
