/*
 * Shows PageLoadingTime entries. SelectedItem is a typed view of the base SelectedItemProperty.
 * The constructor passes the ribbon, a SelectedItem selector and the grid to SetRibbonBinding. Any
 * bottom content assigned later is bound to the selection.
 */
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Load;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
  /// <summary>
  /// Interaction logic for LoadingTimeDetailedPane.xaml
  /// </summary>
  public partial class LoadingTimeDetailedPane : BaseDetailedPane
  {
    public PageLoadingTime SelectedItem
    {
      get { return GetValue(SelectedItemProperty) as PageLoadingTime; }
      set { SetValue(SelectedItemProperty, value); }
    }

    public LoadingTimeDetailedPane ()
    {
      InitializeComponent();
			SetRibbonBinding ( _ribbon, () => this.SelectedItem, _grid ) ;
		}

    protected override void OnBottomContentChanged()
    {
      if (BottomContent == null)
				return;
			// The binding is one-way, so the bottom pane follows the selection but never writes
			// back to SelectedItem.
			BottomContent.SetupBinding( FrameworkElement.DataContextProperty , ReflectionHelper.GetPropertyName( () => SelectedItem ) , this , BindingMode.OneWay ) ;
		}
	}
}
