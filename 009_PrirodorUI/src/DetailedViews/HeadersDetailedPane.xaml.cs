/*
 * Shows details for one page header. The selection is kept in the SelectedItemProperty shared with
 * BaseResultPane and read back as a PageHeader. The constructor ties the ribbon and grid to that
 * selection, and GetText supplies each header's key. Whenever the bottom content is replaced, its
 * DataContext is bound one-way to the selection.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Http;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
   /// <summary>
   /// Interaction logic for HeadersDetailedPane.xaml
   /// </summary>
   public partial class HeadersDetailedPane
   {
      public PageHeader SelectedItem
      {
         // Returns null when the stored value is not a PageHeader.
         get { return GetValue(BaseResultPane.SelectedItemProperty) as PageHeader; }
         set { SetValue(BaseResultPane.SelectedItemProperty, value); }
      }

      public HeadersDetailedPane()
      {
         InitializeComponent();
         SetRibbonBinding(_ribbon, () => SelectedItem, _grid);

         SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Headers;
      }

      /// <summary>
      /// The direct cast throws for any item that is not a PageHeader.
      /// </summary>
      protected override string GetText(object item)
       => ((PageHeader)item).Key;

      protected override void OnBottomContentChanged()
      {
         // inform bottom content of type of selected item
         var content = BottomContent;

         if (content == null)
            return;

         content.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
      }
   }
}
