/*
 * Builds the list of capture targets for a feedback screenshot. The first entry is full screen
 * with no window, the second is the application's main window, and then every other open window
 * whose title differs from the send-feedback title follows, named by that title. It reads
 * Application.Current's windows, so it has to run on the WPF dispatcher thread.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using Common.Res;

namespace Prirodor.Base.Support
{
    public class FeedbackScreenshot
    {
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public Window Window { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FeedbackScreenshot[] Create()
        {
            List<FeedbackScreenshot> shots = new List<FeedbackScreenshot>();

            shots.Add(new FeedbackScreenshot { Name = CommonResources.Title_FullScreen });
            shots.Add(new FeedbackScreenshot { Name = CommonResources.Title_MainWindow, Window = Application.Current.MainWindow });

            foreach (Window window in Application.Current.Windows)
            {
                // The main window is skipped here because it was already added as the second
                // entry.
                if (window == Application.Current.MainWindow) continue;
                // The window is matched by its localized title, so any window titled the same as
                // the feedback window is also left out.
                if (window.Title == CommonResources.Title_SendFeedback) continue;
                shots.Add(new FeedbackScreenshot { Name = window.Title, Window = window });
            }

            return shots.ToArray();
        }
    }
}
