/*
 * Loads the application license and turns the load result into either installed license info or
 * null plus a canceled flag. The license manager's LoadLicense decides first. A
 * subscription-expired or obsolete-free rejection ends with a dialog and canceled set. Otherwise,
 * when LoadLicense returns true, ConfirmLicenseWindow asks for a key and validation token, and
 * SetupLicense installs them. Success returns GetLicenseInfo(). A failed setup is rolled back with
 * CancelLicense and reported in a stop dialog.
 */
using System.Reflection;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using System;
using System.Runtime.CompilerServices;
using Prirodor.Base.Options;
using Prirodor.UI.Dialogs;
using Prirodor.UI.Interfaces;

namespace Prirodor.UI
{
    internal static class ValidationHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Read(object input, out bool canceled)
        {
            Sec.Check(Assembly.GetCallingAssembly());
            input = null;

            string licenseDir;
            LicenseRejection? licenseRejection;
            ILicensesManager licenses = Locator.Instance.GetInstance<ILicensesManager>();
            IDialogHelper dialog = Locator.Instance.GetInstance<IDialogHelper>();
            // licenseDir is filled but not used here. Only a true result leads on to the
            // confirmation window below.
            bool open = licenses.LoadLicense(Locator.Instance.GetInstance<IFileManager>(), out licenseDir, out canceled, out licenseRejection);
            if (!canceled)
            {
                if (licenseRejection == LicenseRejection.SubscriptionExpired)
                {
                    // canceled is forced true so the caller stops, even though the user did not
                    // cancel anything.
                    canceled = true;
                    ISoftwareDefaults softwareDefaults = Locator.Instance.GetInstance<ISoftwareDefaults>();
                    // The message is built from the product version and the release date,
                    // formatted with the configured date format.
                    dialog.ShowStop(TextHelper.StringFormat(CommonResources.DialogText_UnsuitableLicense, softwareDefaults.ProductVersion, AppHelper.ReleaseDate.ToString(softwareDefaults.DateFormat)), CommonResources.Title_UnsuitableLicense);
                }
                else if (licenseRejection == LicenseRejection.FreeObsolete)
                {
                    canceled = true;
                    dialog.ShowInfo(CommonResources.DialogText_FreeObsolete, CommonResources.Title_FreeLicense);
                }
                else
                {
                    if (open)
                    {
                        // Closing the confirmation window without accepting counts as a user
                        // cancel.
                        if (!ConfirmLicenseWindow.Open(out Guid licenseKey, out string validationToken))
                        {
                            canceled = true;
                        }
                        else
                        {
                            if (licenses.SetupLicense(licenseKey, validationToken))
                            {
                                Locator.Instance.GetInstance<ISubscriptionHelper>().RemoveSubscriptionExpirationShown();
                                return licenses.GetLicenseInfo();
                            }
                            // A rejected key is rolled back here, and canceled stays false, so the
                            // caller gets null without a cancel and can tell a failed setup from a
                            // user abort.
                            licenses.CancelLicense();
                            dialog.ShowStop(CommonResources.DialogText_InvalidLicenseDetails, CommonResources.Title_InvalidLicenseDetails);
                        }
                    }
                }
            }
            return null;
        }
    }
}
