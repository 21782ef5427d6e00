/*
 * Static helpers for the running desktop application: facts about the entry assembly and process,
 * per-user paths, autostart through the registry, WPF window and icon interop, and small network
 * and timing utilities. Most members stand alone. Shared state is limited to the arguments stored
 * by InitializeArguments, the icon set by the host, and the browser list built once on first use.
 * The two autostart methods agree because both use ProductName as the registry value name.
 */
using JetBrains.Annotations;
using CommonServiceLocator;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Common
{
    public static class AppHelper
    {
        public static DateTime ReleaseDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return Assembly.GetEntryAssembly().GetAssemblyDate();}
        }

        /// <summary>
        /// Reflects the pointer size of the current process, not of the operating system, so a
        /// 32-bit process on a 64-bit system reports true here.
        /// </summary>
        public static bool Is32Bit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return IntPtr.Size == 4;}
        }

        public static bool Is64Bit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return IntPtr.Size == 8;}
        }

        public static string ModeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return Is32Bit ? CommonRes.AppHelper_Text_X86 : CommonRes.AppHelper_Text_X64;}
        }

        public static string ProductName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The entry assembly can be null, for example when managed code is hosted from
                // unmanaged code, so a fixed fallback name is used then.
                var assembly = Assembly.GetEntryAssembly();
                return assembly == null ? "DC Cross Wings" : assembly.GetName().Name;
            }
        }

        /// <summary>
        /// Stored as object and cast back on read; only the setter writes it, so the cast sees an
        /// ImageSource or null.
        /// </summary>
        private static object _applicationIcon;
        public static ImageSource ApplicationIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return (ImageSource)_applicationIcon;}

            [MethodImpl(MethodImplOptions.NoInlining)]
            set{_applicationIcon = value;}
        }

        /// <summary>
        /// Null until InitializeArguments runs, since the setter is private and only that method
        /// calls it.
        /// </summary>
        private static string[] _args;
        public static string[] Args
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _args;}

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set{_args = value;}
        }

        private static Browser[] _installedBrowsers;
        public static Browser[] InstalledBrowsers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return _installedBrowsers ?? (_installedBrowsers = NetHelper.GetInstalledBrowsers());}
        }

        public static Browser DefaultBrowser
        {
            // SingleOrDefault returns null when no browser is flagged default and throws when more
            // than one is.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return InstalledBrowsers.SingleOrDefault(i => i.IsDefault);}
        }

        public static Guid NewGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{return Guid.NewGuid();}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeArguments(string[] args)
        {
            Args = args;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsRunningAnotherInstance()
        {
            var currentProcess = Process.GetCurrentProcess();
            // Any other process on the machine with the same name counts, matched ordinally and
            // excluding this process by Id.
            return Process.GetProcesses()
                          .FirstOrDefault(process => process.Id != currentProcess.Id &&
                                                     string.Equals(process.ProcessName, currentProcess.ProcessName, StringComparison.Ordinal)) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetApplicationDataFolder(string productName, int majorVersion)
        {
            if (string.IsNullOrEmpty(productName))
            {
                throw new ArgumentNullOrEmptyException();
            }

            // For productName "App" and majorVersion 3 this yields the roaming AppData folder plus
            // App\3; invariant culture keeps the digits culture-independent.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                productName, majorVersion.ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExecutionFolder()
        {
            var assembly = Assembly.GetEntryAssembly();
            return assembly != null ? Path.GetDirectoryName(assembly.Location) : Environment.CurrentDirectory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Output(this Exception ex, bool includeStackTrace = true)
        {
            if (ex == null)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            // Each level prints as "TypeName: message", then its stack trace if requested, then a
            // blank line and the inner exception formatted the same way, recursively.
            builder.AppendLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
            if (includeStackTrace && !string.IsNullOrEmpty(ex.StackTrace))
            {
                builder.AppendLine(ex.StackTrace);
            }

            if (ex.InnerException != null)
            {
                builder.AppendLine();
                builder.AppendLine(ex.InnerException.Output(includeStackTrace));
            }

            return builder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageSource ToImageSource(this Icon icon)
        {
            // Reads icon.Handle directly, so a null icon fails here.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        [DllImport("user32.dll", EntryPoint = "FlashWindow")]
        private static extern bool NativeFlashWindow(IntPtr windowHandle, bool invert);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FlashWindow(Window window)
        {
            NativeFlashWindow(new WindowInteropHelper(window).Handle, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetStartApplicationOnStartup()
        {
            var regKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
            // Reports autostart as enabled when any value named after ProductName exists under the
            // current user's Run key, whatever path it holds.
            return regKey.GetValue(ProductName) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartOnWindowsStartup(bool start)
        {
            var regKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
            if (start)
            {
                regKey.SetValue(ProductName, Assembly.GetEntryAssembly().Location);
            }
            else
            {
                // Passing false means no exception is raised when the value is already absent.
                regKey.DeleteValue(ProductName, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpan EstimateTime(TimeSpan elapsed, int percent)
        {
            // Zero progress returns MaxValue instead of dividing by zero; both special cases are
            // handled before the range check.
            if (percent == 0)
            {
                return TimeSpan.MaxValue;
            }

            if (percent == 100)
            {
                return TimeSpan.Zero;
            }

            const int min = 0, max = 100;
            if (percent < min || percent > max)
            {
                throw new ArgumentOutOfRangeException("percent");
            }

            // With 30 s elapsed at 25%, each percent took 1200 ms, so the remaining 75% is
            // estimated at 90000 ms, i.e. 90 s.
            var totalMillisecondsPerPercentage = elapsed.TotalMilliseconds / percent;
            var estimatedMillisecondsToComplete = (max - percent) * totalMillisecondsPerPercentage;

            return TimeSpan.FromMilliseconds(estimatedMillisecondsToComplete);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Ping(string url)
        {
            try
            {
                var computer = new Computer();
                // Any exception from the ping, such as an unresolvable host, is reported as false.
                return computer.Network.Ping(url);
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPortOpen(int port)
        {
            var ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            var tcpConnections = ipProperties.GetActiveTcpConnections();

            // Only local endpoints of the active TCP connections are inspected; a match on any of
            // them returns true.
            foreach (var t in tcpConnections)
            {
                if (t.LocalEndPoint.Port == port)
                {
                    return true;
                }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static void BreakAttachedDebugger()
        {
            // Does nothing without an attached debugger; DebuggerStepThrough keeps the debugger
            // from stepping into this method.
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
