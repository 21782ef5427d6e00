/*
 * Lists analysis warnings in a grid grouped by the code column, with a ribbon whose first two
 * result bar items follow the selected warning. The selection also supplies a row's URL and the
 * target passed when navigating, and it becomes the DataContext of the bottom content. The context
 * menu enables URL navigation only for warnings tied to a page.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Warnings;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.SummarizedViews
{
    public partial class WarningsSummarizedPane
    {
        public WarningsSummarizedPane()
        {
            InitializeComponent();

            DetailedView = Prirodor.Base.AnalysisBase.DetailedView.Warnings;
            // Grouping is applied once at construction, so rows with the same warning code appear
            // together.
            _grid.GroupByColumn(_codeDefinition);

            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        private WarningButton IconsRibbon
        {
            // Relies on the ribbon's item order: index 0 must be a WarningButton, or the cast
            // throws.
            get { return (WarningButton) _ribbon.ResultBarItems[0]; }
        }

        private WarningExceptionButton ExceptionRibbon
        {
            // Index 1 must be a WarningExceptionButton for this cast to succeed.
            get { return (WarningExceptionButton) _ribbon.ResultBarItems[1]; }
        }

        public AnalysisWarning SelectedItem
        {
            get { return GetValue(BaseResultPane.SelectedItemProperty) as AnalysisWarning; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }

        protected override void SelectedItemChanged()
        {
            // With no selection, both ribbon buttons keep showing the previous warning.
            if (SelectedItem == null)
                return;

            IconsRibbon.WarningCode = SelectedItem.Code;
            ExceptionRibbon.Update(SelectedItem);
        }

        protected override string GetUrl(object item)
        {
            return ((AnalysisWarning) item).Url;
        }

        protected override void OnNavigateUrl(int pageId, DetailedView? control)
        {
            AppHub.NavigateResult(pageId, control, SelectedItem);
        }

        protected override void TabularControl_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The base handler runs first. The navigate item is then disabled when the grid
            // selection is not a warning or has no page.
            base.TabularControl_OnContextMenuOpening(sender, e);

            var selected = _grid.SelectedItem as AnalysisWarning;
            _navigateUrlMenuItem.IsEnabled = selected?.Page != null;
        }

        protected override void OnBottomContentChanged()
        {
            var bottomControl = BottomContent;
            if (bottomControl == null)
                return;

            WpfHelper.SetupBinding(bottomControl, DataContextProperty, ReflectionHelper.GetPropertyName<AnalysisWarning>(() => SelectedItem), this);
        }
    }
}
