/*
 * Shows details for page links. The selected link is stored in the shared selected-item dependency
 * property, and the ribbon is tied to it and to the grid. An HTML source excerpt appears only for
 * SGML pages with a known source position. Any bottom content gets the selected link as its data
 * context.
 */
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
  /// <summary>
  /// Interaction logic for LinksDetailedPane.xaml
  /// </summary>
  public partial class LinksDetailedPane : BaseDetailedPane
  {
    public PageLink SelectedItem
    {
      get
      {
        // The `as` cast yields null when the stored value is not a PageLink.
        return this.GetValue(BaseResultPane.SelectedItemProperty) as PageLink;
      }
      set
      {
        this.SetValue(BaseResultPane.SelectedItemProperty, value);
      }
    }

    public LinksDetailedPane()
    {
      this.InitializeComponent();
      // This must run after InitializeComponent, so that _ribbon and _grid already exist.
      this.SetRibbonBinding<PageLink>(this._ribbon, () => this.SelectedItem, this._grid);
      this.SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Links;
    }

    protected override string GetUrl(object item)
    {
      // The cast goes through dynamic, so the conversion is chosen at run time from the item's
      // actual type.
      return ((PageLink) (dynamic) item).GetAbsoluteUrl();
    }

    protected override void SelectedItemChanged()
    {
      // A null selection leaves the panel and the viewer as they were.
      if (this.SelectedItem == null)
        return;
      // GetSourceCode needs a source position, so the panel is collapsed rather than filled when
      // there is none.
      if (!this.SelectedItem.Page.IsSgml || this.SelectedItem.SourcePosition == null)
        this._htmlPanel.Visibility = Visibility.Collapsed;
      else
      {
        this._htmlPanel.Visibility = Visibility.Visible;
        this._sourceCodeViewer.SourceCode = this.SelectedItem.Page.GetSourceCode(this.SelectedItem.SourcePosition);
      }
    }

    protected override void OnBottomContentChanged()
    {
      FrameworkElement bottomContent = this.BottomContent;
      if (bottomContent == null)
        return;
      // The property name comes from the lambda, so it stays in step with SelectedItem. The OneWay
      // binding means DataContext follows the selection.
      bottomContent.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => this.SelectedItem), this, BindingMode.OneWay);
    }
  }
}
