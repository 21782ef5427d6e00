// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.ApplicationServices): the
// command line a restart passes and the cases in which no restart is made.
using System;

namespace Microsoft.WindowsAPICodePack.ApplicationServices
{
    public class RestartSettings
    {
        public RestartSettings(string command, RestartRestrictions restrictions)
        {
            Command = command;
            Restrictions = restrictions;
        }

        public string Command { get; }

        public RestartRestrictions Restrictions { get; }
    }

    /// <summary>
    /// Values of the RESTART_NO_PATCH and RESTART_NO_REBOOT flags of RegisterApplicationRestart.
    /// </summary>
    [Flags]
    public enum RestartRestrictions
    {
        NotOnPatch = 4,
        NotOnReboot = 8
    }
}
