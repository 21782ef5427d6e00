// Stand-in for the CefSharp browser engine (CefSharp): process-wide start and stop of the engine.
// No Chromium engine is present; Initialize records the settings and reports success.
namespace CefSharp
{
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static bool Initialize(CefSettings settings, bool performDependencyCheck, IBrowserProcessHandler browserProcessHandler)
        {
            IsInitialized = true;
            return true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }
}
