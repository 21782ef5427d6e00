/*
 * Shows a link-check panel only when the bound Item carries a link check, and opens that check in
 * a results view on demand. Setting Item runs ItemChanged, which checks the item for
 * IHasLinkCheck, IHasLink or IHasLinks in that order, stores the check it finds in LinkCheck and
 * sets Visibility. The button handler then passes LinkCheck to navigation: to the summarized links
 * view when IsSummarized is true, otherwise to the detailed view of the item's page through the
 * app hub.
 */
namespace Prirodor.UI.ResultControls
{
  using Prirodor.API.LinksChecking;
  using Prirodor.Base.App;
  using Prirodor.Base.AnalysisBase;
  using Prirodor.Base.Model;
  using Prirodor.Libraries.Analysis;
  using Prirodor.Libraries.LinksChecking;
  using Common;
  using System;
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Represents a panel for LinkCheck result.
  /// </summary>
  public partial class LinkCheckPanelControl : UserControl
  {
    #region Dependency properties

    /// <summary>
    /// Item property.
    /// </summary>
    public static readonly DependencyProperty ItemProperty =
      DependencyProperty.Register("Item", typeof(object), typeof(LinkCheckPanelControl), new PropertyMetadata(ItemChanged));

    /// <summary>
    /// LinkCheckProperty property.
    /// </summary>
    public static readonly DependencyProperty LinkCheckProperty =
      DependencyProperty.Register("LinkCheck", typeof(LinkCheck), typeof(LinkCheckPanelControl));

    /// <summary>
    /// IsSummarizedProperty property.
    /// </summary>
    public static readonly DependencyProperty IsSummarizedProperty =
      DependencyProperty.Register("IsSummarized", typeof(bool), typeof(LinkCheckPanelControl));

    /// <summary>
    /// Gets the current Item.
    /// </summary>
    public object Item
    {
      get { return GetValue(ItemProperty); }
      set { SetValue(ItemProperty, value); }
    }

    /// <summary>
    /// Gets or sets the LinkCheck property.
    /// </summary>
    public LinkCheck LinkCheck
    {
      get { return GetValue(LinkCheckProperty) as LinkCheck; }
      set { SetValue(LinkCheckProperty, value); }
    }

    /// <summary>
    /// Gets or sets the IsSummarized property.
    /// </summary>
    public bool IsSummarized
    {
      get { return (bool)GetValue(IsSummarizedProperty); }
      set { SetValue(IsSummarizedProperty, value); }
    }

    #endregion

    private readonly IAppHub _appHub;
    private readonly INavigation _navigation;

    /// <summary>
    /// Initializes a new instance of the <see cref="LinkCheckPanelControl"/> class.
    /// </summary>
    public LinkCheckPanelControl()
    {
      // Both services come from the shared locator at construction and are used only by the button
      // handler.
      _navigation = Locator.Instance.GetInstance<INavigation>();
      _appHub = Locator.Instance.GetInstance<IAppHub>();

      InitializeComponent();

      // The panel starts hidden, and only an Item change can make it visible, so a control whose
      // Item is never set stays collapsed.
      Visibility = Visibility.Collapsed;
    }

    // Private methods

    private static void ItemChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
    {
      var control = (LinkCheckPanelControl)dependencyObject;

      // This stays false for a null Item, so clearing Item hides the panel.
      bool panelVisibility = false;

      var iHasLinkCheck = control.Item as IHasLinkCheck;
      if (iHasLinkCheck != null)
      {
        panelVisibility = iHasLinkCheck.LinkCheck != null;
        if (panelVisibility)
        {
          control.LinkCheck = iHasLinkCheck.LinkCheck as LinkCheck;
        }
      }
      else if (control.Item is IHasLink)
      {
        var lf = control.Item as IHasLink;
        panelVisibility = lf.Link?.LinkCheck != null;
        if (panelVisibility)
        {
          control.LinkCheck = lf.Link.LinkCheck as LinkCheck;
        }
      }
      else if (control.Item is IHasLinks)
      {
        var lf = control.Item as IHasLinks;
        // Only the first link's check is shown; an empty Links array hides the panel instead of
        // indexing out of range.
        panelVisibility = lf.Links.Length > 0 && lf.Links[0].LinkCheck != null;
        if (panelVisibility)
        {
          control.LinkCheck = lf.Links[0].LinkCheck as LinkCheck;
        }
      }
      else if (control.Item != null)
      {
        // A non-null item that implements none of the three interfaces is rejected rather than
        // silently hidden.
        throw new NotSupportedException(
          string.Format(Base.Local.Strings.Item0NotSupportedByControl, control.Item.GetType()));
      }

      control.Visibility = panelVisibility ? Visibility.Visible : Visibility.Collapsed;
    }

    // Universal routed events

    private void OpenLinkCheckButton_MouseClick(object sender, RoutedEventArgs e)
    {
      if (IsSummarized)
      {
        _navigation.Open(SummarizedView.LinksChecker, null, new object[1] { LinkCheck });
      }
      else
      {
        // Detailed mode requires Item to be a PageItem, because the cast throws for any other
        // type; the page id picks which page's result opens.
        _appHub.NavigateResult(((PageItem)Item).Page.Id, DetailedView.LinksChecker, new object[1] { LinkCheck });
      }
    }
  }
}
