/*
 * Shows PageMetaTag entries, with the ribbon and any bottom content bound to the selection. The
 * pane marks itself with the MetaTags summarized view. On each selection change, it loads the page
 * source code found at the selected tag's source position into the viewer.
 */
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Html;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
  /// <summary>
  /// Interaction logic for MetaDetailedPane.xaml
  /// </summary>
  public partial class MetaDetailedPane : BaseDetailedPane
  {
    public PageMetaTag SelectedItem
    {
      get { return GetValue(SelectedItemProperty) as PageMetaTag; }
      set { SetValue(SelectedItemProperty, value); }
    }

    public MetaDetailedPane ()
    {
      InitializeComponent();
			SetRibbonBinding ( _ribbon, () => this.SelectedItem, _grid ) ;
			SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.MetaTags;
		}

    protected override void SelectedItemChanged ()
    {
      // With no selection, the viewer is cleared to an empty string instead of keeping the
      // previous tag's source.
      _sourceCodeViewer.SourceCode = SelectedItem != null 
				? SelectedItem.Page.GetSourceCode( SelectedItem.SourcePosition ) 
				: string.Empty;
    }

    protected override void OnBottomContentChanged ()
    {
      if (BottomContent == null)
				return;
			BottomContent.SetupBinding( FrameworkElement.DataContextProperty , ReflectionHelper.GetPropertyName( () => SelectedItem ) , this , BindingMode.OneWay ) ;
		}
	}
}
