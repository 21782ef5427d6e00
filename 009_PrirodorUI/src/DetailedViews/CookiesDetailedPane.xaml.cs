/*
 * Detail pane for page cookies: the ribbon follows the cookie selected in the grid, the pane
 * reports the cookie summary view, and bottom content receives the selection.
 */
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Http;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common.Res;
using Common.WPF;
using Common;

namespace Prirodor.UI.DetailedViews
{
  public partial class CookiesDetailedPane
  {
    public PageCookie SelectedItem
    {
      get => GetValue(SelectedItemProperty) as PageCookie;
      set => SetValue(SelectedItemProperty, value);
    }

    public CookiesDetailedPane()
    {
      InitializeComponent();

      SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
      SummarizedView = Base.AnalysisBase.SummarizedView.Cookies;
    }

    protected override void OnBottomContentChanged()
    {
      var element = BottomContent;
      // Bottom content may be null, so binding is skipped; the lambda yields the name
      // SelectedItem, so a rename stays in sync.
      if (element == null) return;
      element.SetupBinding(
        DataContextProperty,
        ReflectionHelper.GetPropertyName(() => SelectedItem), this);
    }
  }
}
