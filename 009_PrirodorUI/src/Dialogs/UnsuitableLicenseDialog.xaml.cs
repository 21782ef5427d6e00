/*
 * Modal dialog raised when this release is newer than the licence's subscription end. It states
 * the product version and the expiry date, and links to the licensing page. Open returns true only
 * when one of the two buttons closed the dialog, and false when it was closed any other way.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Licensing;
using Prirodor.Base.UI;
using Common;
using Common.WPF;
using Prirodor.Base.Support;
using Common.Res;

namespace Prirodor.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for UnsuitableLicenseDialog.xaml
  /// </summary>
  public partial class UnsuitableLicenseDialog : WindowBase
  {
    public UnsuitableLicenseDialog()
    {
      mLicensesManager = Locator.Instance.GetInstance<ILicensesManager>();
      mDialogHelper = Locator.Instance.GetInstance<IDialogHelper>();

      InitializeComponent();

      var li = mLicensesManager.GetLicenseInfo();

      var ss = Locator.Instance.GetInstance<ISoftwareDefaults>();

      // The expiry date is converted with ToLocalTime and formatted with the product's configured
      // date format, so the user sees their own local time.
      _runLine1.Text = string.Format(CommonResources.UnsuitableLicenseDialog_Text_Line1,
        ss.ProductVersion, li.SubscriptionExpirationDate.ToLocalTime().ToString(ss.DateFormat));
      _hyperlink.NavigateUri = new Uri(ApplicationLinks.GetUrl(PermalinkUrl.Licensing));
    }

    public static bool Open()
    {
      var dialog = new UnsuitableLicenseDialog();

      dialog.ShowDialog();

      return dialog.mUseExistingLicence;
    }
    
    private void Hyperlink_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
      Process.Start(new ProcessStartInfo(e.Uri.ToString())); 
    }

    private void MButton1_OnClick(object sender, RoutedEventArgs e)
    {
      bool invalid;
      // Closing here needs three things: Read returns a value, it does not flag the input invalid,
      // and the manager reports a valid licence. Flagged input shows no error box and leaves the
      // dialog open. Valid input without a licence shows the "not valid" error and also leaves the
      // dialog open.
      if (ValidationHelper.Read(null, out invalid) != null 
        && !invalid
        && mLicensesManager.IsLicensed)
      {
        mUseExistingLicence = true;

        Close();
      }
      else if (!invalid)
      {
        mDialogHelper.ShowError(CommonResources.DialogText_LicenseNotValid, CommonResources.Title_License);
      }
    }

    private void MButton2_OnClick(object sender, RoutedEventArgs e)
    {
      // Even after the licence is cancelled, Open still reports true to its caller.
      mLicensesManager.CancelLicense();

      mUseExistingLicence = true;

      Close();
    }

    private readonly ILicensesManager mLicensesManager;
    private readonly IDialogHelper mDialogHelper;

    /// <summary>
    /// Stays false unless a button sets it, so closing from the title bar makes Open return false.
    /// </summary>
    private bool mUseExistingLicence;
  }
}
