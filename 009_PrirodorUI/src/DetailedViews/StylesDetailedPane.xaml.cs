using System.Windows;
using System.Windows.Controls;
using Prirodor.API.Analysis;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.DetailedViews;
using Prirodor.UI.Panes;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// A detailed view of all styles declared for a page.
    /// </summary>
    public partial class StylesDetailedPane : BaseDetailedPane
    {
        private readonly IHtmlDocumentService _htmlDocumentService;

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>
        /// The selected item.
        /// </value>
        public PageStyle SelectedItem
        {
            // The "as" cast yields null when nothing is selected or the stored value is not a
            // PageStyle.
            get { return GetValue(SelectedItemProperty) as PageStyle; }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StylesDetailedPane"/> class.
        /// </summary>
        public StylesDetailedPane()
        {
            // Resolved once per pane and reused on every selection change to read the style's
            // source text.
            _htmlDocumentService = Locator.Instance.GetInstance<IHtmlDocumentService>();

            InitializeComponent();
            // Must follow InitializeComponent, because _ribbon and _grid only exist once the XAML
            // has been loaded.
            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
            SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Styles;
        }

        /// <summary>
        /// Handles changing of the selected item.
        /// </summary>
        protected override void SelectedItemChanged()
        {
            // Shows only the text at the selected style's source position, so the viewer changes
            // with every new row pick.
            if (SelectedItem == null)
                return;

            var sourceCode = SelectedItem.Page.GetText(_htmlDocumentService, SelectedItem.SourcePosition);
            _sourceCodeViewer.SourceCode = sourceCode;
        }

        /// <summary>
        /// Handles the event when another custom control is placed at the bottom of this pane.
        /// </summary>
        protected override void OnBottomContentChanged()
        {
            if (BottomContent == null)
                return;

            // Makes the bottom control's DataContext follow SelectedItem; rebinding here keeps a
            // replacement control in sync, and a null BottomContent has nothing to bind.
            WpfHelper.SetupBinding(BottomContent, FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
    }
}
