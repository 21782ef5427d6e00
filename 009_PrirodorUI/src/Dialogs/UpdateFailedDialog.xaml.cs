using System.Windows;
using System.Windows.Input;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Support;
using Common;

namespace Prirodor.UI.Dialogs
{
  /// <summary>
  /// Interaction logic for UpdateFailedDialog.xaml
  /// </summary>
  public partial class UpdateFailedDialog : WindowBase
  {
    public UpdateFailedDialog()
    {
      InitializeComponent();
    }

    public static void Open()
    {
      new UpdateFailedDialog
      {
        // The link is stored for the click handler, while the text block shows only the website
        // address.
        mManualDownloadLink = ApplicationLinks.GetUrl(PermalinkUrl.Download),

        _linkTextBlock = { Text = ApplicationLinks.Website } // use text not link because proxy user might not have internet access w/o proxy
      }.ShowDialog();
    }

    private void CloseButton_OnClick(object sender, RoutedEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Opening the manual download page also closes the dialog, since no further action is
    /// expected.
    /// </summary>
    private void LinkTextBlock_OnMouseUp(object sender, MouseButtonEventArgs e)
    {
      NetHelper.OpenUrl(mManualDownloadLink);

      Close();
    }

    private string mManualDownloadLink;
  }
}
