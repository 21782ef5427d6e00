/*
 * Lists the occurrences of one link check, taken from DataContext, in a grid and opens a chosen
 * occurrence in the detailed occurrences view of its page. Button clicks and row double-clicks
 * both resolve the row's LinkOccurrence and go through Open. The context-menu handlers forward the
 * grid to shared helpers for menu setup, export and filter toggling.
 */
namespace Prirodor.UI.ResultControls
{
  using Prirodor.Base.App;
  using Prirodor.Base.AnalysisBase;
  using Prirodor.Base.Controls;
  using Prirodor.Base.DataFilters;
  using Prirodor.Base.Model;
  using Prirodor.Base.UI;
  using Prirodor.Libraries.LinksChecking;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  /// <summary>
  /// Control to present info that a HtmlPage has broken link.
  /// </summary>
  public partial class LinkCheckResultControl : UserControl
  {
    private readonly IAppHub _appHub;

    /// <summary>
    /// Gets the current DataContext.
    /// </summary>
    private LinkCheck LinkCheck => DataContext as LinkCheck;

    /// <summary>
    /// Initializes a new instance of the <see cref="LinkCheckResultControl"/> class.
    /// </summary>
    public LinkCheckResultControl()
    {
      _appHub = Common.Locator.Instance.GetInstance<IAppHub>();

      InitializeComponent();
    }

    // Universal routed events

    private void OpenItem_Click(object sender, RoutedEventArgs e)
    {
      // Clicks read the row from the sender and double-clicks from the event args; the as cast
      // leaves null when the row's data is not a LinkOccurrence.
      var item = UIHelper.GetGridItemDataContext(sender) as LinkOccurrence;
      Open(item);
    }

    private void OpenItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      var item = UIHelper.GetGridItemDataContext(e) as LinkOccurrence;
      Open(item);
    }

    // Private methods

    private void Open(LinkOccurrence item)
    {
      if (item != null)
      {
        // The view receives the occurrence followed by the check from DataContext, in that order.
        _appHub.NavigateResult(item.PageId, DetailedView.LinkOccurrences, new object[2] { item, LinkCheck });
      }
    }

    #region Tabular control menu

    private void SampleGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
      UIHelper.SetupTabularControlMenu(sender);
    }

    private void ExportTableMenu_Click(object sender, RoutedEventArgs e)
    {
      UIHelper.ExportTabularControlTable(sender);
    }

    private void ExportTableViewMenu_Click(object sender, RoutedEventArgs e)
    {
      UIHelper.ExportTabularControlResult(sender);
    }

    private void ToggleFilterMenuItem_OnClick(object sender, RoutedEventArgs e)
    {
      DataFiltering.ToggleIsOpen(UIHelper.GetSenderTabularControl(sender));
    }

    #endregion
  }
}
