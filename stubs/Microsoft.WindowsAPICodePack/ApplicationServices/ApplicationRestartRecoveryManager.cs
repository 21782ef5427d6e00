// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.ApplicationServices):
// registration for restart and recovery with the Windows Restart Manager, handed on to the
// kernel32 functions RegisterApplicationRestart, RegisterApplicationRecoveryCallback,
// ApplicationRecoveryInProgress and ApplicationRecoveryFinished.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsAPICodePack.ApplicationServices
{
    public static class ApplicationRestartRecoveryManager
    {
        private delegate uint NativeRecoveryCallback(IntPtr parameter);

        // Kept here so the delegate handed to Windows is not collected.
        private static NativeRecoveryCallback _nativeCallback;
        private static RecoveryData _recoveryData;

        public static void RegisterForApplicationRestart(RestartSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));

            int hr = RegisterApplicationRestart(settings.Command, (uint)settings.Restrictions);
            if (hr != 0)
                throw new Win32Exception(hr);
        }

        public static void RegisterForApplicationRecovery(RecoverySettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));

            _recoveryData = settings.RecoveryData;
            _nativeCallback = parameter => (uint)_recoveryData.Callback(_recoveryData.State);

            int hr = RegisterApplicationRecoveryCallback(_nativeCallback, IntPtr.Zero, settings.PingInterval, 0);
            if (hr != 0)
                throw new Win32Exception(hr);
        }

        /// <summary>
        /// Tells Windows that the recovery is still running; returns true when the user has
        /// cancelled it.
        /// </summary>
        public static bool ApplicationRecoveryInProgress()
        {
            bool cancelled;
            int hr = ApplicationRecoveryInProgress(out cancelled);
            if (hr != 0)
                throw new Win32Exception(hr);
            return cancelled;
        }

        public static void ApplicationRecoveryFinished(bool success)
        {
            ApplicationRecoveryFinishedNative(success);
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegisterApplicationRestart(string commandLine, uint flags);

        [DllImport("kernel32.dll")]
        private static extern int RegisterApplicationRecoveryCallback(NativeRecoveryCallback callback, IntPtr parameter, uint pingInterval, uint flags);

        [DllImport("kernel32.dll")]
        private static extern int ApplicationRecoveryInProgress([MarshalAs(UnmanagedType.Bool)] out bool cancelled);

        [DllImport("kernel32.dll", EntryPoint = "ApplicationRecoveryFinished")]
        private static extern void ApplicationRecoveryFinishedNative([MarshalAs(UnmanagedType.Bool)] bool success);
    }
}
