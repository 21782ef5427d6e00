/*
 * Code-behind for the DTD detailed pane, which follows a selected DTD validation result rather
 * than the data context. The ribbon is wired to SelectedItem together with the grid. Whatever
 * element is placed as bottom content has its DataContext bound one-way to SelectedItem, so both
 * track the current selection.
 */
using System.Windows;
using System.Windows.Data;
using DevComponents.WPF.Controls;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Html;
using Prirodor.UI.DetailedViews;
using Prirodor.UI.Panes;
using Prirodor.UI.Tools;
using Common;
using Common.WPF;
using Prirodor.UI.Ribbons;
using System.Linq.Expressions;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for DtdDetailedPane.xaml
    /// </summary>
    public partial class DtdDetailedPane
    {
        public DtdValidationResult SelectedItem
        {
            // The as cast makes this return null when the stored value is not a
            // DtdValidationResult.
            get { return GetValue(SelectedItemProperty) as DtdValidationResult; }
            set { SetValue(SelectedItemProperty, value); }
        }

        public DtdDetailedPane()
        {
            InitializeComponent();

            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
            
            SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Dtd;
        }

        protected override string GetText(object item)
        {
            // An item's text is its validation message. An item of any other type makes the cast
            // throw.
            return ((DtdValidationResult)item).Message;
        }

        protected override void OnBottomContentChanged()
        {
            var element = BottomContent;
            // With no bottom content there is nothing to bind, so the handler returns.
            if (element == null) return;
            element.SetupBinding(DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
        }
    }
}
