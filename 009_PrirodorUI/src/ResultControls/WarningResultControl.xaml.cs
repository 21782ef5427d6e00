/*
 * Shows the source excerpts of an analysis warning and rebuilds them whenever DataContext changes.
 * ReloadSource clears the grid, then adds one equal-height row holding a SourceCodeViewer for each
 * source position, or shows the no-source label when there are none.
 */
namespace Prirodor.UI.ResultControls
{
  using Prirodor.Base.Controls;
  using Prirodor.Libraries.Warnings;
  using Prirodor.UI.Converters;
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  /// Control providing detailed information about a WarningItem.
  /// </summary>
  public partial class WarningResultControl : UserControl
  {
    /// <summary>
    /// Gets the current DataContext.
    /// </summary>
    private AnalysisWarning Warning => DataContext as AnalysisWarning;

    /// <summary>
    /// Initializes a new instance of the <see cref="WarningResultControl"/> class.
    /// </summary>
    public WarningResultControl()
    {
      InitializeComponent();

      DataContextChanged += (sender, e) => ReloadSource();
    }

    // Private methods

    private void ReloadSource()
    {
      // Clearing first means a new or null warning never leaves viewers from the previous one on
      // screen.
      _sourceCodeGrid.Children.Clear();
      _sourceCodeGrid.RowDefinitions.Clear();

      if (Warning == null)
      {
        return;
      }

      if (Warning.SourcePositions.Length > 0)
      {
        var i = 0;
        foreach (var sp in Warning.SourcePositions)
        {
          var sourceCodeViewer = new SourceCodeViewer()
          {
            CodeLanguage = SitePageToLanguageConverter.GetLanguage(Warning.Page),
            StartingLineNumber = sp.LineNumber
          };

          // Attribute positions are shown as XML whatever the page's own language is.
          if (sp.IsAttribute)
          {
            sourceCodeViewer.CodeLanguage = SourceCodeLanguage.Xml;
          }

          sourceCodeViewer.SourceCode = Warning.Page.GetSourceCode(sp);

          _sourceCodeGrid.RowDefinitions.Add(
            new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
          // The counter i pairs each viewer with the row added just before it; for three
          // positions, rows 0, 1 and 2 share the height equally.
          Grid.SetRow(sourceCodeViewer, i);
          _sourceCodeGrid.Children.Add(sourceCodeViewer);

          i++;
        }

        _noSourceLabel.Visibility = Visibility.Collapsed;
      }
      else
      {
        _noSourceLabel.Visibility = Visibility.Visible;
      }
    }
  }
}
