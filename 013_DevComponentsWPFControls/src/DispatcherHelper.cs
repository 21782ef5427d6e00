using System.Threading;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides methods and properties to assist with <see cref="DispatcherObject"/> related tasks
    /// </summary>
    public static class DispatcherHelper
    {
        /// <summary>
        /// Blocks the calling thread until all UI operations at background priority have completed to ensure all UI updates have complete.
        /// </summary>
        public static void DoEvents()
        {
            // Invoke at Background priority returns only after all pending work at higher priority
            // has run; it must be called on the UI thread.
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(() => { }));
        }

        /// <summary>
        /// Blocks the calling thread until all operations at the specified priority have completed to ensure all updates have complete.
        /// </summary>
        /// <param name="priority">The <see cref="DispatcherPriority"/> to process until</param>
        public static void WaitForPriority(DispatcherPriority priority)
        {

            var frame = new DispatcherFrame();
            // PushFrame runs a nested message loop until the callback ends the frame at the given
            // priority.
            var operation = Dispatcher.CurrentDispatcher.BeginInvoke(priority, new DispatcherOperationCallback(ExitFrameOperation), frame);
            Dispatcher.PushFrame(frame);
            // If the frame was ended some other way, the pending callback is aborted so it cannot
            // run later against a frame that is gone.
            if (operation.Status != DispatcherOperationStatus.Completed)
            {
                operation.Abort();
            }

        }

        /// <summary>
        /// Ends the specified <see cref="DispatcherFrame"/>
        /// </summary>
        /// <param name="obj">The <see cref="DispatcherFrame"/> to end</param>
        /// <returns>Always null</returns>
        private static object ExitFrameOperation(object obj)
        {
            ((DispatcherFrame)obj).Continue = false;

            return null;
        }
    }
}
