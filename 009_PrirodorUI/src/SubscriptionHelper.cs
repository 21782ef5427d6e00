/*
 * Checks a licensed subscription against this release. If the subscription ended before the
 * release date, CheckSubscription returns the answer from the unsuitable-licence dialog. If the
 * subscription has merely expired, CheckSubscription raises ShowSubscriptionExpired once, and a
 * registry flag keeps later runs from raising it again. DontUpdate reports whether the
 * subscription end has been reached. Unlicensed installs pass both checks untouched.
 */
using System;
using System.Reflection;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Prirodor.UI.Dialogs;
using Common;
using Prirodor.UI.Interfaces;

namespace Prirodor.UI
{
  public partial class SubscriptionHelper : ISubscriptionHelper
  {
    public bool ShowSubscriptionExpired { get; private set; }

    public SubscriptionHelper(ILicensesManager licensesManager, IRegistrySettings registrySettings)
    {
      mLicensesManager = licensesManager ?? throw new ArgumentNullException(nameof(licensesManager));
      mRegistrySettings = registrySettings ?? throw new ArgumentNullException(nameof(registrySettings));
    }

    public bool CheckSubscription()
    {
      // Without a licence there is no subscription to check, so the check passes.
      if (!mLicensesManager.IsLicensed)
        return true;

      var subEx = mLicensesManager.SubscriptionExpiration;

      var releaseDate = AppHelper.ReleaseDate;

      var utcNow = DateTime.UtcNow;

      // Example: release date March 1 and subscription end February 1 means the release is outside
      // the subscription, so the dialog decides the result.
      if (releaseDate > subEx)
      {
        // Release date is after subscription end
        return UnsuitableLicenseDialog.Open();
      }

      // subscription is expired, but shown only once
      if (utcNow > subEx && !SubscriptionExpirationShown())
      {
        // Only flags the notice for the caller; the flag is never cleared in this class.
        ShowSubscriptionExpired = true;

        SetSubscriptionExpirationShown();
      }

      return true;
    }

    public bool DontUpdate()
    {
      if (!mLicensesManager.IsLicensed)
        return false;

      var ex = mLicensesManager.SubscriptionExpiration;
      var now = DateTime.UtcNow;

      // Expiry equal to the current UTC time already counts as expired, so updates are blocked
      // from that instant.
      if (ex <= now)
      {
        return true;
      }

      return false;
    }

    public void RemoveSubscriptionExpirationShown()
    {
      Sec.Check(Assembly.GetCallingAssembly());

      // Deleting the flag lets the next CheckSubscription on an expired subscription raise the
      // notice again.
      mRegistrySettings.DeleteKey(cSubscriptionExpirationShown);
    }

    private bool SubscriptionExpirationShown()
    {
      Sec.Check(Assembly.GetCallingAssembly());

      // A missing value means the notice was never shown; any nonzero stored number reads as true.
      var i = mRegistrySettings.GetKey<int?>(cSubscriptionExpirationShown);
      if (i == null)
        return false;

      return Convert.ToBoolean(i.Value);
    }

    private void SetSubscriptionExpirationShown()
    {
      Sec.Check(Assembly.GetCallingAssembly());

      mRegistrySettings.SetKey(cSubscriptionExpirationShown, 1);
    }


    /// <summary>
    /// Registry value set once the subscription expiry notice has been shown.
    /// </summary>
    private const string cSubscriptionExpirationShown = "SubscriptionExpirationShown";

    private readonly ILicensesManager mLicensesManager;
    private readonly IRegistrySettings mRegistrySettings;
  }
}
