/*
 * License state and loading. LoadLicense takes an IFileManager and reports the file name, a
 * canceled flag and a nullable LicenseRejection through out parameters, and Changed is an event
 * with plain EventArgs.
 */
using System;
using Prirodor.Base.IO;

namespace Prirodor.Base.Licensing
{
    public enum LicenseRejection
    {
        SubscriptionExpired,
        FreeObsolete
    }

    public interface ILicensesManager
    {
        int? TrialLeftDays { get; }
        DateTime SubscriptionExpiration { get; }
        bool IsLicensed { get; }
        LicenseStatus LicenseStatus { get; }
        bool IsFree { get; }
        bool IsTrial { get; }
        bool CanAccessPremiumFeature { get; }
        string LicenseId { get; }

        event EventHandler Changed;

        bool LoadLicense(IFileManager fileManager, out string fileName, out bool canceled, out LicenseRejection? rejection);
        void CancelLicense();
        LicenseInfo GetLicenseInfo();
        bool SoftwareExpired();
        bool SetupLicense(Guid id, string email);
    }
}
