/*
 * Provides application-wide window commands: a routed OpenUrl command, plus relay commands that
 * minimize, close or activate the windows tracked by the IAppHub service resolved from Locator,
 * and one that closes the application's main window. Each relay command is created on first access
 * to its property and cached in a static field, so every binding shares one instance. Minimize and
 * close act on a snapshot of the hub's window list and are enabled only while that list is
 * non-empty.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.WPF;

using Prirodor.Base.App;

namespace Prirodor.Base.UI
{
    public static class AppCommands
    {
        public static readonly RoutedUICommand OpenUrl = new RoutedUICommand("OpenUrl", "OpenUrl", typeof(AppCommands));
        private static RelayCommand minimizeAllWindows;
        private static RelayCommand closeAllWindows;
        private static RelayCommand activateWindow;
        private static RelayCommand exit;

        public static RelayCommand MinimizeAllWindows
        {
            get
            {
                return minimizeAllWindows ?? (minimizeAllWindows = new RelayCommand(c =>
                    {
                        foreach (var window in Locator.Instance.GetInstance<IAppHub>().Windows.ToArray())
                        {
                            window.WindowState = WindowState.Minimized;
                        }
                    }, c =>
                    {
                        return Locator.Instance.GetInstance<IAppHub>().Windows.Count > 0;
                    }));
            }
        }

        public static RelayCommand CloseAllWindows
        {
            get
            {
                return closeAllWindows ?? (closeAllWindows = new RelayCommand(c =>
                    {
                        // Iterating a ToArray snapshot keeps the loop off the hub's live
                        // collection, in case closing a window changes that collection.
                        foreach (var window in Locator.Instance.GetInstance<IAppHub>().Windows.ToArray())
                        {
                            window.Close();
                        }
                    }, c =>
                    {
                        return Locator.Instance.GetInstance<IAppHub>().Windows.Count > 0;
                    }));
            }
        }

        public static RelayCommand ActivateWindow
        {
            get
            {
                return activateWindow ?? (activateWindow = new RelayCommand(c =>
                    {
                        // The command parameter is cast to Window, so any other non-null parameter
                        // type throws InvalidCastException.
                        var window = (Window)c;
                        Locator.Instance.GetInstance<IAppHub>().Activate(window);
                    }));
            }
        }

        public static RelayCommand Exit
        {
            get
            {
                return exit ?? (exit = new RelayCommand(c =>
                {
                    Application.Current.MainWindow.Close();
                }));
            }
        }
    }
}
