/*
 * Exposes shared RelayCommands that open the options window and the application, URL and DNS log
 * windows, plus one that checks for updates. Each property creates its command on first read and
 * caches it in a static field, so later reads return that same instance. CheckUpdates is the only
 * command with a can-execute check.
 */
namespace Prirodor.UI.SettingsControls
{
    using Prirodor.Base.IO;
    using Prirodor.Base.Options;
    using Prirodor.UI.Dialogs;
    using Common;
    using Common.WPF;
    using Prirodor.UI.Interfaces;

    public static class SettingsCommands
    {
        /// <summary>
        /// Each field stays null until its property is first read.
        /// </summary>
        private static RelayCommand _options;
        private static RelayCommand _checkUpdates;
        private static RelayCommand _applicationLog;
        private static RelayCommand _urlsLog;
        private static RelayCommand _dnsLog;

        public static RelayCommand Options => _options ?? (_options = new RelayCommand(OpenOptions));
        /// <summary>
        /// The command is disabled while the engine reports IsBusy.
        /// </summary>
        public static RelayCommand CheckUpdates => _checkUpdates ?? (_checkUpdates = new RelayCommand(DoCheckUpdates, CanCheckUpdates));
        public static RelayCommand ApplicationLog => _applicationLog ?? (_applicationLog = new RelayCommand(OpenApplicationLog));
        public static RelayCommand UrlsLog => _urlsLog ?? (_urlsLog = new RelayCommand(OpenUrlsLog));
        public static RelayCommand DnsLog => _dnsLog ?? (_dnsLog = new RelayCommand(OpenDnsLog));

        private static void OpenOptions(object parameter) => OptionsWindow.Open();
        /// <summary>
        /// The engine is resolved from Locator on every evaluation, not cached.
        /// </summary>
        private static bool CanCheckUpdates(object parameter) => !Locator.Instance.GetInstance<Prirodor.Libraries.Interfaces.IEngine>().IsBusy;
        private static void DoCheckUpdates(object parameter) => Locator.Instance.GetInstance<IUpdateHelper>().CheckForUpdates();
        private static void OpenApplicationLog(object parameter) => ApplicationLogWindow.Open();
        private static void OpenUrlsLog(object parameter) => UrlsLogWindow.Open();
        private static void OpenDnsLog(object parameter) => DnsLogWindow.Open();
    }
}
