/*
 * Shows a modal splash window while a caller-supplied initializer runs on a BackgroundWorker
 * thread, displaying the current license name and relaying the initializer's status text to a
 * label. Start builds the window, whose constructor launches the worker, then blocks in ShowDialog
 * until completion closes the window. The workDone flag links completion and the Closed handler:
 * any close before a successful finish, whether by the close button or after an initializer
 * exception, runs cleanup and exits the process. Mouse handlers let the user drag the window,
 * except when the press begins over the close button.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Common;
using Common.WPF;
using ProgressChangedEventArgs = System.ComponentModel.ProgressChangedEventArgs;

namespace Prirodor.UI.Dialogs 
{
    /// <summary>
    /// Interaction logic for SplashScreenWindow.xaml
    /// </summary>
    public partial class SplashScreenWindow
    {
        private readonly BackgroundWorker _worker;
        /// <summary>
        /// Set on a left press outside the close button and cleared on release, so only presses
        /// that start elsewhere can drag.
        /// </summary>
        private bool _allowMove;
        /// <summary>
        /// True only after the initializer finishes without an exception. OnWindowClosed reads it
        /// to choose between returning normally and exiting.
        /// </summary>
        private bool workDone;
        private readonly ISoftwareDefaults _softwareDefaults;

		public ISoftwareDefaults SoftwareDefaults
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _softwareDefaults;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SplashScreenWindow(Action<ProgressChangedEventHandler> initializer)
        {
            _softwareDefaults = Locator.Instance.GetInstance<ISoftwareDefaults>();

            this.InitializeComponent();
            this.Closed += OnWindowClosed;
            this.Title = SoftwareDefaults.ProductName;

            string licenseName;
            var licensesManager = Locator.Instance.GetInstance<ILicensesManager>();
            // Unlicensed installs show the display name of the Free license type instead of a
            // license record name.
            if (licensesManager.IsLicensed)
            {
                licenseName = licensesManager.GetLicenseInfo().Name;
            }
            else
            {
                licenseName = LicenseType.Free.GetDisplayName();
            }
            _licenseLabel.Content = licenseName;

            _worker = new BackgroundWorker();
            _worker.DoWork += OnWorkerDoWork;
            _worker.RunWorkerCompleted += OnWorkerCompleted;
            _worker.ProgressChanged += OnWorkerProgressChanged;
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            // The initializer travels as the worker argument and is cast back in OnWorkerDoWork.
            // The worker starts before ShowDialog is called.
            _worker.RunWorkerAsync(initializer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start(Action<ProgressChangedEventHandler> initializer)
        {
            var window = new SplashScreenWindow(initializer);
            window.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Closed before successful completion: the app cannot continue, so it cleans up and
            // exits with code 0.
            if (!workDone)
            {
                ExitCleanup.RunCleanup();
                Environment.Exit(0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Skipping the drag lets the press reach the close button instead of being taken by
            // DragMove.
            if (_closeButton.IsMouseOver)
                return;
            _allowMove = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindow_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_allowMove == false)
                return;
            // DragMove throws unless the left button is down, so a move without the button pressed
            // is ignored even while _allowMove is set.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindow_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _allowMove = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Marshals to the label's dispatcher when raised off the UI thread. UserState is cast
            // to string, so initializers must report text or null there.
            WpfHelper.InvokeIfRequired(_statusTextLabel.Dispatcher, delegate(string text)
            {
                _statusTextLabel.Content = text;
            }, (string)e.UserState);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Set before Close so that the Closed handler sees the work as finished and does not
            // exit the process. A failed initializer leaves it unset, so the process exits.
            if (e.Error != null)
                MessageBox.Show(e.Error.ToString(), SoftwareDefaults.ProductName, MessageBoxButton.OK, MessageBoxImage.Error);
            else
                workDone = true;
            // Close also goes through the dispatcher. Because workDone was set just before, the
            // Closed handler does not exit on success.
            WpfHelper.InvokeIfRequired(Dispatcher, Close);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // ... Get Action from argument.
            var action = (Action<ProgressChangedEventHandler>)e.Argument;
            // The initializer reports status through OnInitializerProgressChanged. Any exception
            // it throws reaches OnWorkerCompleted as e.Error.
            action(OnInitializerProgressChanged);

            e.Result = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInitializerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Forwards each report through the worker so it reaches OnWorkerProgressChanged. Only
            // UserState is shown; the percentage is passed along but not displayed.
            _worker.ReportProgress(e.ProgressPercentage, e.UserState);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWindowButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing before the work is done triggers cleanup and process exit in OnWindowClosed.
            this.Close();
        }
    }
}
