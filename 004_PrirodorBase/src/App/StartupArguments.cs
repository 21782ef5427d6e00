/*
 * Supplies seven fixed keyword strings through read-only properties. Every instance holds the same
 * values, set in the constructor and never changed afterward.
 */
namespace Prirodor.Base.App
{
    using System.Runtime.CompilerServices;

    public class StartupArguments
    {
        private readonly string _recovery;
        private readonly string _reset;
        private readonly string _uninstallPlugins;
        private readonly string _appLinksChecker;
        private readonly string _crashTest;
        private readonly string _iconsLibrary;
        private readonly string _betaUpdate;

        public string Recovery =>
            this._recovery;

        public string Reset =>
            this._reset;

        public string UninstallPlugins =>
            this._uninstallPlugins;

        public string AppLinksChecker =>
            this._appLinksChecker;

        public string CrashTest =>
            this._crashTest;

        public string IconsLibrary =>
            this._iconsLibrary;

        public string BetaUpdate =>
            this._betaUpdate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupArguments()
        {
            // Multi-word names are lowercase and joined with hyphens, as in UninstallPlugins
            // giving "uninstall-plugins", so any code that compares input against these properties
            // must use that exact spelling.
            this._recovery = "recovery";
            this._reset = "reset";
            this._uninstallPlugins = "uninstall-plugins";
            this._appLinksChecker = "app-links-checker";
            this._crashTest = "crash-test";
            this._iconsLibrary = "icons-library";
            this._betaUpdate = "beta-update";
        }
    }
}
