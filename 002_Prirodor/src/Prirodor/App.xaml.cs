/*
 * Starts the WPF application: Main validates the license for App and hands startup to
 * AppBootstrapper, while App merges a shared template dictionary, records command-line arguments
 * and runs cleanup on exit.
 */
namespace Prirodor
{
    using System;
    using System.ComponentModel;
    using System.Windows;

    using Common;
    using JetBrains.Annotations;
    using Common.WPF;
    using LicenseProtection;

    [LicenseProvider(typeof(ProtectionLicenseProvider))]
    public partial class App : Application
    {
        #region Constructors and Destructors

        [STAThread]
        private static void Main()
        {
            // Validate throws if no valid license can be granted, so the bootstrapper never runs
            // without one.
            LicenseManager.Validate(typeof(App));
            var bootstrapper = new AppBootstrapper();
            bootstrapper.Run();
        }

        public App()
        {
            this.Resources.MergedDictionaries.Add(
                new ResourceDictionary { Source = new Uri(@"Resources/DataTemplates.xaml", UriKind.Relative) });
        }

        #endregion

        #region Methods
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // store the arguments, so they're accessible to the rest of this app
            AppHelper.InitializeArguments(e.Args);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Cleanup runs before base.OnExit, so it finishes before the Exit event is raised.
            ExitCleanup.RunCleanup();

            base.OnExit(e);
        }

        #endregion
    }
}
