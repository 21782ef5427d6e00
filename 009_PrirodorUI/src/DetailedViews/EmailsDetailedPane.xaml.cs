/*
 * Lists e-mail addresses found on a page, with the ribbon bound to the grid selection and the
 * e-mail summary view set. When the selected address has a source position in an SGML page, a
 * panel shows the source code at that position; otherwise the panel is collapsed.
 */
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common.Res;
using Common.WPF;
using Common;

namespace Prirodor.UI.DetailedViews
{
  public partial class EmailsDetailedPane
  {
    public PageEmail SelectedItem
    {
      get => GetValue(SelectedItemProperty) as PageEmail;
      set => SetValue(SelectedItemProperty, value);
    }

    public EmailsDetailedPane()
    {
      InitializeComponent();

      SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
      SummarizedView = Base.AnalysisBase.SummarizedView.Emails;
    }

    protected override string GetText(object item)
    {
      // Items are assumed to be PageEmail; any other type throws InvalidCastException.
      return ((PageEmail) item).Email;
    }

    protected override void SelectedItemChanged()
    {
      // The null check comes first, so short-circuiting never touches Page when nothing is
      // selected.
      if (SelectedItem == null || !SelectedItem.Page.IsSgml || SelectedItem.SourcePosition == null)
      {
        _htmlPanel.Visibility = Visibility.Collapsed;
        return;
      }
      _htmlPanel.Visibility = Visibility.Visible;
      _sourceCodeViewer.SourceCode = SelectedItem.Page.GetSourceCode(SelectedItem.SourcePosition);
    }

    protected override void OnBottomContentChanged()
    {
      var element = BottomContent;
      if (element == null) return;
      element.SetupBinding(
        DataContextProperty,
        ReflectionHelper.GetPropertyName(() => SelectedItem), this);
    }
  }
}
