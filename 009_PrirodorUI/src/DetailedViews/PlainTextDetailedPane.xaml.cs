/*
 * Hides the plain text box unless Page can be parsed, deciding this in the LoadedFirstTime handler
 * rather than in the constructor.
 */
using System.Windows;
using Prirodor.API.Analysis;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
  /// <summary>
  /// Interaction logic for PlainTextDetailedPane.xaml
  /// </summary>
  public partial class PlainTextDetailedPane : BaseDetailedPane
  {
    public PlainTextDetailedPane ()
    {
      InitializeComponent();
      LoadedFirstTime += ( sender , e ) =>
      {
         _plainTextBox.Visibility = Page.CanParse ? Visibility.Visible : Visibility.Collapsed;
			};
    }
  }
}
