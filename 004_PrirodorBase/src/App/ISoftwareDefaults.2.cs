/*
 * Exposes product facts and session data: name and version texts, read and write user agents,
 * minimum versions for the program, projects and data, date formats, startup arguments, and
 * session start and duration.
 */
using System;
using Prirodor.Base.Licensing;

namespace Prirodor.Base.App
{
    public interface ISoftwareDefaults
    {
        Version ProductVersion { get; }
        string ProductNameVersion { get; }
        string ProductName { get; }
        
        string UserAgentRead { get; }
        string UserAgentWrite { get; }
        
        int MajorVersion { get; }
        int TrialExpirationDaysLeft { get; }

        string ApplicationDataFolder { get; }
        int DefaultRequestTimeout { get; }
        Version MinVersion { get; }
        Version ProjectsMinVersion { get; }
        Version DataMinVersion { get; }
        string DateFormat { get; }
        string DateTimeFormat { get; }
        StartupArguments Arguments { get; }
        DateTime SessionStart { get; }
        TimeSpan SessionDuration { get; }
        
        /// <summary>
        /// Takes an ILicensesManager from the caller, so the title can reflect license state.
        /// </summary>
        string GetProductTitle(ILicensesManager licensesManager);
    }
}
