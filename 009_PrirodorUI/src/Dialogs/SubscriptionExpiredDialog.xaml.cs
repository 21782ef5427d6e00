/*
 * Modal notice that the subscription has expired, with a hyperlink to the licensing page that is
 * handed to the system to open.
 */
using System;
using System.Diagnostics;
using System.Windows;
using Prirodor.Base.Dialogs;
using Common;
using Prirodor.Base.Support;
using Prirodor.Base.App;

namespace Prirodor.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for SubscriptionExpiredDialog.xaml
  /// </summary>
  public partial class SubscriptionExpiredDialog : WindowBase 
  {
    public SubscriptionExpiredDialog()
    {
      InitializeComponent();

      // The link target is set in code from the licensing permalink rather than fixed in XAML.
      _hyperlink.NavigateUri = new Uri(ApplicationLinks.GetUrl(PermalinkUrl.Licensing));
    }

    public static void Open()
    {
      var dialog = new SubscriptionExpiredDialog();

      Locator.Instance.GetInstance<IAppHub>().RegisterWindow(dialog);

      // Blocks the caller until the notice is closed.
      dialog.ShowDialog();
    }

    private void Hyperlink_OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
      Process.Start(new ProcessStartInfo(e.Uri.ToString()));
    }
  }
}
