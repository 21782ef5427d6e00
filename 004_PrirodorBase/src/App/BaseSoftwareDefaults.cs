/*
 * Supplies the shared product defaults behind ISoftwareDefaults. Derived classes provide
 * ProductVersion, and the name with version, the write user agent, the major version and the
 * application data folder are all built from it on each read. The session start time and a fresh
 * StartupArguments object are both set when the constructor runs. Most members are virtual, so a
 * product can replace single values, while the version text, the formats and the session timing
 * stay fixed.
 */
using System;
using Common;
using Prirodor.Base.Controls;
using Prirodor.Base.Licensing;
using Support.Controls;

namespace Prirodor.Base.App
{
    public abstract class BaseSoftwareDefaults : ISoftwareDefaults
    {
        private readonly StartupArguments m_Arguments;
        /// <summary>
        /// Stays 0 until a derived class assigns it through the protected TrialExpirationDaysLeft
        /// setter.
        /// </summary>
        private int m_TrialExpirationDaysLeft;
        private readonly DateTime m_SessionStart;

        public abstract Version ProductVersion { get; }

        /// <summary>
        /// ToString(2) keeps only major and minor, so a product at version 2.1.2 reads as its name,
        /// a space, then "2.1".
        /// </summary>
        public string ProductNameVersion => string.Join(" ", ProductName, ProductVersion.ToString(2));

        public virtual string ProductName => ApplicationDefinitions.AppName;

        public virtual string UserAgentRead => ProductName;

        public int TrialExpirationDaysLeft { get { return m_TrialExpirationDaysLeft; } protected set { m_TrialExpirationDaysLeft = value; } }

        public string UserAgentWrite => string.Format(ApplicationDefinitions.UserAgentWriteFormat, ProductVersion.ToString(2));

        public virtual StartupArguments Arguments => m_Arguments;

        public string GetProductTitle(ILicensesManager licensesManager)
        {
            return ProductName + " " + EnumHelper.GetDisplayName(licensesManager.LicenseStatus);
        }

        public int MajorVersion => ProductVersion.Major;

        public virtual string ApplicationDataFolder => AppHelper.GetApplicationDataFolder(ProductName, MajorVersion);

        /// <summary>
        /// Folder, under the application's storage, that holds the autosaved analysis data.
        /// </summary>
        public virtual string DataRecoveryPath => "DataRecovery";

        public virtual int DefaultRequestTimeout => 10000;

        /// <summary>
        /// Each read builds a new Version instance, and the same holds for the two thresholds
        /// below.
        /// </summary>
        public virtual Version MinVersion => new Version(2, 0, 0);

        public virtual Version ProjectsMinVersion => new Version(2, 1, 2);

        public virtual Version DataMinVersion => new Version(2, 1, 2);

        /// <summary>
        /// Standard .NET format strings: "d" is the culture's short date pattern and "g" its short
        /// date plus short time pattern.
        /// </summary>
        public string DateFormat => "d";

        public string DateTimeFormat => "g";

        public DateTime SessionStart => m_SessionStart;

        /// <summary>
        /// Recomputed on every read against the local clock, so the value grows while the session
        /// runs.
        /// </summary>
        public TimeSpan SessionDuration => DateTime.Now - SessionStart;

        protected BaseSoftwareDefaults()
        {
            m_Arguments = new StartupArguments();
            m_SessionStart = DateTime.Now;
        }
    }
}
