/*
 * Shows the application log in a grid sorted newest first, in one window per application: Open
 * brings an existing window forward or registers and shows a new one through the app hub. Row
 * context menu items copy an entry's message to the clipboard or empty the whole log, and global
 * tooltips are passed to the window's status bar.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;
using Common.Res;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.UI.Dialogs
{
  public partial class ApplicationLogWindow : WindowBase, IToolTipsHandler
  {
    public IApplicationLog ApplicationLog => mApplicationLog;

    public ApplicationLogWindow()
    {
      // The log is resolved before InitializeComponent, so ApplicationLog is already set when the
      // XAML is loaded.
      mApplicationLog = Locator.Instance.GetInstance<IApplicationLog>();

      InitializeComponent();

      // Sorting the created column descending puts the latest entries at the top.
      _advGrid.SortByColumn(_createdColumn, ListSortDirection.Descending);
    }

    public static void Open()
    {
      // An already open window is activated rather than duplicated; otherwise the new window is
      // registered with the hub before it is shown without blocking.
      if (Locator.Instance.GetInstance<IAppHub>().IsOpen(typeof(ApplicationLogWindow))) Locator.Instance.GetInstance<IAppHub>().Activate(typeof(ApplicationLogWindow));
      else
      {
        var window = new ApplicationLogWindow();

        Locator.Instance.GetInstance<IAppHub>().RegisterWindow(window);

        window.Show();
      }
    }

    public void OnToolTip(GlobalToolTipEventArgs e)
    {
      _statusBar.Handle(e);
    }

    #region Event handlers

    private void CopyMenuItem_OnClick(object sender, RoutedEventArgs e)
    {
      var item = (ApplicationLogItem)UIHelper.GetGridItemDataContext(sender);
      // When the clicked element yields no item, nothing is copied and no notification appears.
      if (item != null)
      {
        System.Windows.Clipboard.SetText(item.Message);

        AppHub.ShowNotification(CommonResources.Notification_MessageCopiedToClipboard);
      }
    }

    private void ClearMenuItem_OnClick(object sender, RoutedEventArgs e)
    {
      // Empties the whole log, not just the selected row.
      ApplicationLog.Clear();
    }

    #endregion Event handlers

    #region Fields

    private readonly IApplicationLog mApplicationLog;

    #endregion Fields
  }
}
