/*
 * Describes the product settings the rest of the program reads, such as names, user agents,
 * version thresholds, storage locations, formats and session timing; BaseSoftwareDefaults
 * implements it.
 */
using System;
using Prirodor.Base.Licensing;

namespace Prirodor.Base.App
{
    public interface ISoftwareDefaults
    {
        Version ProductVersion { get; }
        string ProductName { get; }
        string ProductNameVersion { get; }
        string UserAgentRead { get; }
        int TrialExpirationDaysLeft { get; }
        string UserAgentWrite { get; }
        StartupArguments Arguments { get; }
        /// <summary>
        /// The only member that takes input: the title joins the product name with the display name
        /// of the given manager's license status.
        /// </summary>
        string GetProductTitle(ILicensesManager licensesManager);
        int MajorVersion { get; }
        string ApplicationDataFolder { get; }
        string DataRecoveryPath { get; }
        int DefaultRequestTimeout { get; }
        Version MinVersion { get; }
        Version ProjectsMinVersion { get; }
        Version DataMinVersion { get; }
        string DateFormat { get; }
        string DateTimeFormat { get; }
        DateTime SessionStart { get; }
        TimeSpan SessionDuration { get; }
    }
}
