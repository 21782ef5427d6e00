using System;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a collection of commands related to interacting with a window.
    /// </summary>
    public static class WindowCommands
    {
        #region Public Properties and Events

            /// <summary>
            /// The value used when a window is closeable.
            /// </summary>
        static public readonly ComponentResourceKey CloseStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "CloseStringKey");

        /// <summary>
        /// The value used when a window is maximizable.
        /// </summary>
        static public readonly ComponentResourceKey MaximizeStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "MaximizeStringKey");

        /// <summary>
        /// The value used when a window is minimizable.
        /// </summary>
        static public readonly ComponentResourceKey MinimizeStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "MinimizeStringKey");

        /// <summary>
        /// The value used when a window allows moving.
        /// </summary>
        static public readonly ComponentResourceKey MoveStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "MoveStringKey");

        /// <summary>
        /// The value used when a window allows restore.
        /// </summary>
        static public readonly ComponentResourceKey RestoreStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "RestoreStringKey");

        /// <summary>
        /// The value used when a window allows resizing.
        /// </summary>
        static public readonly ComponentResourceKey SizeStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "SizeStringKey");

        /// <summary>
        /// The value used when a full screen window is allowed.
        /// </summary>
        static public readonly ComponentResourceKey FullScreenStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "FullScreenStringKey");

        /// <summary>
        /// The value used when a window in full screen mode is allowed.
        /// </summary>
        static public readonly ComponentResourceKey ExitFullScreenStringKey =
            new ComponentResourceKey(typeof(WindowCommands), "ExitFullScreenStringKey");

        /// <summary>
        /// Gets the translatable strings used by the window commands.
        /// </summary>
        public static readonly WindowCommandStrings Strings = new WindowCommandStrings(); 

        /// <summary>
        /// Gets the command to minimize a window.
        /// </summary>
        /// <value>The command to minimize a window.</value>
        public static readonly RoutedUICommand MinimizeCommand =
            new RoutedUICommand(Strings.Minimize, "MinimizeCommand", typeof(WindowCommands));

        /// <summary>
        /// Gets the command to maximize a window.
        /// </summary>
        /// <value>The command to maximize a window.</value>
        public static readonly RoutedUICommand MaximizeCommand =
            new RoutedUICommand(Strings.Maximize, "MaximizeCommand", typeof(WindowCommands));

        /// <summary>
        /// Gets the command to restore a window.
        /// </summary>
        /// <value>The command to restore a window.</value>
        public static readonly RoutedUICommand RestoreCommand =
            new RoutedUICommand(Strings.Restore, "RestoreCommand", typeof(WindowCommands));

        /// <summary>
        /// Gets the command to change the window size.
        /// </summary>
        /// <value>The command to change the size of a window.</value>
        public static readonly RoutedUICommand SizeCommand =
            new RoutedUICommand(Strings.Size, "SizeCommand", typeof(WindowCommands));

        /// <summary>
        /// Gets the command to move a window.
        /// </summary>
        /// <value>The command to move a window.</value>
        public static readonly RoutedUICommand MoveCommand =
            new RoutedUICommand(Strings.Move, "MoveCommand", typeof(WindowCommands));

        /// <summary>
        /// Gets the command to close a window.
        /// </summary>
        /// <value>The command to close a window.</value>
        public static readonly RoutedUICommand CloseCommand =
            new RoutedUICommand(Strings.Close, "CloseCommand", typeof(WindowCommands));

        /// <summary>
        /// Gets the command to toggle the window between full screen and windowed.
        /// </summary>
        /// <value>The command to toggle the window between full screen and windowed.</value>
        public static readonly RoutedUICommand ToggleFullScreenCommand =
            new RoutedUICommand(Strings.FullScreen, "ToggleFullScreenCommand", typeof(WindowCommands));

        /// <summary>
        /// Gets the command to show a modal dialog window, styled by the parameter when it is a Style.
        /// </summary>
        /// <value>The command to show a modal dialog window.</value>
        public static readonly ICommand ShowDialogCommand = new RelayCommand(ShowDialogWindow, null);

        #endregion

        #region Private Implementation

        /// <summary>
        /// The window always opens modally, owned by the application's main window when there is
        /// one. A Style parameter replaces the default setup entirely. Any other parameter,
        /// including null, gets the icon, resize and sizing defaults instead.
        /// </summary>
        private static void ShowDialogWindow(object p)
        {
            // Owner is null when there is no Application, or no MainWindow yet. Centering on the
            // screen does not depend on an owner.
            var owner = Application.Current != null ? Application.Current.MainWindow : null;
            var win = new Window
                          {
                              Owner =
                                  owner,
                              WindowStartupLocation = WindowStartupLocation.CenterScreen
                          };
            if (p is Style)
            {
                // Only the style is applied here. Icon, ResizeMode and SizeToContent are left to
                // the style or to the Window defaults.
                win.Style = (Style) p;
            }
            else
            {
                // With no owner, the dialog has no icon of its own.
                win.Icon = (win.Owner != null ? win.Owner.Icon : null);
                // CanMinimize allows minimizing but not resizing. SizeToContent then fits the
                // window to its content in both directions.
                win.ResizeMode = ResizeMode.CanMinimize;
                win.SizeToContent = SizeToContent.WidthAndHeight;
            }
            // Blocks until the dialog closes. The result is discarded.
            win.ShowDialog();
        }

        #region Command Strings

        /// <summary>
        /// Contains the <see cref="String"/> values used in a Chrome.
        /// </summary>
        public class WindowCommandStrings : ResourceDictionary
        {
            #region Public Properties/Indexers

            /// <summary>
            /// Gets or sets the translatable value used when a is closeable.
            /// </summary>
            public string Close
            {
                // The indexer returns null when the key has been removed, so the getter gives null
                // rather than throwing. A non-string value stored under the key makes the cast
                // throw.
                get { return (string)this[CloseStringKey]; }
                set { this[CloseStringKey] = value; }
            }

            /// <summary>
            /// Gets or sets the translatable value used when a window is maximizable.
            /// </summary>
            public string Maximize
            {
                get { return (string)this[MaximizeStringKey]; }
                set { this[MaximizeStringKey] = value; }
            }

            /// <summary>
            /// Gets or sets the translatable value used when a window is minimizable.
            /// </summary>
            public string Minimize
            {
                get { return (string)this[MinimizeStringKey]; }
                set { this[MinimizeStringKey] = value; }
            }

            /// <summary>
            /// Gets or sets the translatable value used when a window allows restore.
            /// </summary>
            public string Restore
            {
                get { return (string)this[RestoreStringKey]; }
                set { this[RestoreStringKey] = value; }
            }

            /// <summary>
            /// Gets or sets the translatable value used when a window allows resizing.
            /// </summary>
            public string Size
            {
                get { return (string)this[SizeStringKey]; }
                set { this[SizeStringKey] = value; }
            }

            /// <summary>
            /// Gets or sets the translatable value used when a window allows moving.
            /// </summary>
            public string Move
            {
                get { return (string)this[MoveStringKey]; }
                set { this[MoveStringKey] = value; }
            }

            /// <summary>
            /// Gets or sets the translatable value used when a full screen window is allowed.
            /// </summary>
            public string FullScreen
            {
                get { return (string)this[FullScreenStringKey]; }
                set { this[FullScreenStringKey] = value; }
            }

            /// <summary>
            /// Gets or sets the translatable value used when a window in full screen mode is allowed.
            /// </summary>
            public string ExitFullScreen
            {
                get { return (string)this[ExitFullScreenStringKey]; }
                set { this[ExitFullScreenStringKey] = value; }
            }

            #endregion

            #region Construction

            /// <summary>
            /// Runs during static initialization of WindowCommands, because the Strings field
            /// initializer creates the one instance. The resource keys are declared above Strings,
            /// so they exist before these setters use them as dictionary keys.
            /// </summary>
            internal WindowCommandStrings()
            {
                // These are the defaults each command's text is built from. Static fields
                // initialize in textual order, so Strings is filled before the command fields read
                // it.
                Close = "Close";
                Maximize = "Maximize";
                Minimize = "Minimize";
                Restore = "Restore";
                Size = "Size";
                Move = "Move";
                FullScreen = "Full Screen";
                // Because this dictionary is merged into the application resources, setting a
                // property later changes what DynamicResource lookups on these keys return. A
                // RoutedUICommand created earlier keeps the string it was given. If
                // Application.Current is null when WindowCommands is first used, the dictionary is
                // never merged.
                ExitFullScreen = "Exit Full Screen";

                // Add the current instance of the string resource directly to
                // the current application resource. This can produce side efect
                // on resource lookup, if the user application defines the the
                // same resource keys.
                //
                if (Application.Current != null)
                    Application.Current.Resources.MergedDictionaries.Add(this);
            }
            #endregion //Construction
        }
        #endregion

        #endregion
    }
}
