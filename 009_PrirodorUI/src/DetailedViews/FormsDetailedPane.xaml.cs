/*
 * Shows the source-code excerpt of the selected form in a source viewer, and connects the pane to
 * a ribbon and the Forms summarized view. SelectedItem is held in the shared
 * BaseResultPane.SelectedItemProperty. SelectedItemChanged writes the excerpt into
 * _sourceCodeViewer. Any bottom content gets its DataContext bound to SelectedItem.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Html;
using Prirodor.Base.AnalysisBase;
using Prirodor.UI.Panes;
using Prirodor.UI.Controls;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for FormsDetailedPane.xaml
    /// </summary>
    public partial class FormsDetailedPane : BaseDetailedPane
    {

        public PageForm SelectedItem
        {
            // The "as" cast returns null for any value that is not a PageForm, so
            // SelectedItemChanged clears the viewer.
            get { return GetValue(BaseResultPane.SelectedItemProperty) as PageForm; }
            set { SetValue(BaseResultPane.SelectedItemProperty, value); }
        }


        public FormsDetailedPane()
        {
            InitializeComponent();

            this.SetRibbonBinding<PageForm>(_ribbon, () => SelectedItem, _grid);

            this.SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Forms;
        }
        
        protected override void SelectedItemChanged()
        {

            var item = SelectedItem;
            // A missing item, page or source position clears the viewer, so the previous form's
            // source does not stay visible.
            if (item == null || item.Page == null || item.SourcePosition == null)
            {
                _sourceCodeViewer.SourceCode = string.Empty;
                return;
            }

            _sourceCodeViewer.SourceCode = item.Page.GetSourceCode(item.SourcePosition);

            

        }

        protected override void OnBottomContentChanged()
        {
            var control = BottomContent;
            if (control == null) return;
            // The lambda supplies the property name, so the binding stays in step with
            // SelectedItem.
            control.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);

        }



    }
}
