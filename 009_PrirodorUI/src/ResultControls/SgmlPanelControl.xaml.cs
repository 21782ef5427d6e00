using Prirodor.API.Analysis;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.ResultControls
{
  /// <summary>
  /// Interaction logic for SgmlPanelControl.xaml
  /// </summary>
  public partial class SgmlPanelControl : UserControl
  {
    #region ItemProperty

    /// <summary>
    /// ItemProperty property.
    /// </summary>
    public static readonly DependencyProperty ItemProperty =
        DependencyProperty.Register("Item", typeof(ISourcePosition), typeof(SgmlPanelControl));

    /// <summary>
    /// Gets or sets the Item property.
    /// </summary>
    public ISourcePosition Item
    {
      // Holds the source position whose details the XAML displays; a value that is not an
      // ISourcePosition is returned as null.
      get { return GetValue(ItemProperty) as ISourcePosition; }
      set { SetValue(ItemProperty, value); }
    }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="SgmlPanelControl"/> class.
    /// </summary>
    public SgmlPanelControl()
    {
      // No logic beyond loading the XAML; everything else is bound to Item.
      InitializeComponent();
    }
  }
}
