/*
 * Shows page checksums in a detail pane, ties the ribbon to the checksum selected in the grid, and
 * hands that selection to any bottom content.
 */
using System.Windows;
using Prirodor.Libraries.Load;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common.Res;
using Common.WPF;
using Common;

namespace Prirodor.UI.DetailedViews
{
  public partial class ChecksumDetailedPane
  {
    public PageChecksum SelectedItem
    {
      // The as cast makes a value that is not a PageChecksum read as null instead of throwing.
      get => GetValue(SelectedItemProperty) as PageChecksum;
      set => SetValue(SelectedItemProperty, value);
    }

    public ChecksumDetailedPane()
    {
      InitializeComponent();

      SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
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
