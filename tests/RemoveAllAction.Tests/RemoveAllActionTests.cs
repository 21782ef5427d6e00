using System.Diagnostics;
using System.IO;
using Xunit;

namespace RemoveAllAction.Tests
{
    // Runs RemoveAllAction.exe as the uninstaller does, in a home of its own: Mono keeps
    // HKCU in files under $HOME/.mono/registry and ApplicationData at $XDG_CONFIG_HOME.
    public class RemoveAllActionTests
    {
        static string Run(string home, out string stderr)
        {
            var exe = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "RemoveAllAction.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\"") {
                UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            using (var process = Process.Start(info)) {
                stderr = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return stderr;
            }
        }

        static string NewHome()
        {
            var home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(home);
            return home;
        }

        [Fact]
        public void DeletesSettingsFolderAndRegistryKey()
        {
            var home = NewHome();
            var settings = Path.Combine(home, ".config", "Prirodor", "2");
            Directory.CreateDirectory(Path.Combine(settings, "Data"));
            File.WriteAllText(Path.Combine(settings, "Data", "options.xml"), "<options/>");
            var key = Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "prirodor");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"LicenseId\" type=\"string\">1</value></values>");

            Run(home, out var stderr);

            Assert.Equal("", stderr);
            Assert.False(Directory.Exists(settings));
            Assert.False(Directory.Exists(key));
        }

        [Fact]
        public void ReportsMissingKeyOnStandardError()
        {
            var home = NewHome();

            Run(home, out var stderr);

            Assert.Contains("subkey", stderr);
        }
    }
}
