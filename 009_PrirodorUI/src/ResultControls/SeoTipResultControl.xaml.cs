namespace Prirodor.UI.ResultControls
{
  using System.Windows.Controls;

  /// <summary>
  /// Control to present info about a SEO tip.
  /// </summary>
  public partial class SeoTipResultControl : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SeoTipResultControl"/> class.
    /// </summary>
    public SeoTipResultControl()
    {
      // Only loads the XAML; all content comes from data binding.
      InitializeComponent();
    }
  }
}
