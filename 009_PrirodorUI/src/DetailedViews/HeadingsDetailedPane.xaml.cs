/*
 * Shows details for one page heading. The selection is kept in the shared SelectedItemProperty,
 * the ribbon and grid are tied to it, and GetText supplies the heading text. On each selection
 * change, the HTML panel shows the heading's source code, or is hidden when there is nothing to
 * show.
 */
using System.Windows;
using System.Windows.Data;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
   /// <summary>
   /// Interaction logic for HeadingsDetailedPane.xaml
   /// </summary>
   public partial class HeadingsDetailedPane
   {
      public PageHeading SelectedItem
      {
         get { return GetValue(BaseResultPane.SelectedItemProperty) as PageHeading; }
         set { SetValue(BaseResultPane.SelectedItemProperty, value); }
      }

      public HeadingsDetailedPane()
      {
         InitializeComponent();
         SetRibbonBinding(_ribbon, () => SelectedItem, _grid);

         SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Headings;
      }
      protected override string GetText(object item)
       => ((PageHeading)item).Text;

      protected override void SelectedItemChanged()
      {
         // Source is shown only for an SGML page with a known source position. In every other
         // case, including no selection, the panel is collapsed and the viewer is emptied so the
         // previous heading's source does not remain.
         if (SelectedItem == null ||
             !SelectedItem.Page.IsSgml ||
             SelectedItem.SourcePosition == null)
         {
            _htmlPanel.Visibility = Visibility.Collapsed;
            _sourceCodeViewer.SourceCode = string.Empty;
            return;
         }
         _sourceCodeViewer.SourceCode = SelectedItem.Page.GetSourceCode(SelectedItem.SourcePosition);
         _htmlPanel.Visibility = Visibility.Visible;
      }

      protected override void OnBottomContentChanged()
      {
         // inform bottom content of type of selected item
         var content = BottomContent;

         if (content == null)
            return;

         // Bound one-way, so the bottom content follows the selection but never changes it.
         content.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
      }
   }
}
