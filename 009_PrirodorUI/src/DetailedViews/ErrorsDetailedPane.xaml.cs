/*
 * Shows the details of page errors. The selected error is kept in the SelectedItem dependency
 * property that it shares with BaseResultPane. The ribbon is tied to that selection and the grid,
 * and each error's text is supplied to the base pane. Whenever bottom content is set, its
 * DataContext is bound to the selected error.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Support;
using Prirodor.Libraries.Http;
using Prirodor.Base.AnalysisBase;
using Prirodor.UI.Panes;
using Common.WPF;
using Common;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for ErrorsDetailedPane.xaml
    /// </summary>
    public partial class ErrorsDetailedPane : BaseDetailedPane
    {
        public SitePageError SelectedItem
        {
            // The as cast gives null when the stored value is not a SitePageError.
            get { return GetValue(BaseResultPane.SelectedItemProperty) as SitePageError; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }
        
        public ErrorsDetailedPane()
        {
            InitializeComponent();

            this.SetRibbonBinding<SitePageError>(_ribbon, () => SelectedItem, _grid);
            this.SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Errors;

        }

        protected override string GetText(object item)
        {
            // A direct cast, so an item of any other type throws instead of yielding null.
            return ((SitePageError)item).ErrorText;
        }

        protected override void OnBottomContentChanged()
        {
            var control = BottomContent;
            if (control == null) return;
            // The pane itself is the binding source, so the bottom content's DataContext follows
            // each change of selection.
            control.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);

        }



    }
}
