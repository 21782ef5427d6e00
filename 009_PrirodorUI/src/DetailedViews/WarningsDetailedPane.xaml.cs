using System.Windows;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Warnings;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// A detailed view of all warnings found for a page.
    /// </summary>
    public partial class WarningsDetailedPane : BaseDetailedPane
    {
        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>
        /// The selected item.
        /// </value>
        public AnalysisWarning SelectedItem
        {
            get { return GetValue(SelectedItemProperty) as AnalysisWarning; }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets the warning button of the ribbon.
        /// </summary>
        private WarningButton WarningButton
        {
            // Index 0 relies on WarningButton being the first ResultBarItem in the XAML;
            // reordering the items makes this cast throw InvalidCastException.
            get { return (WarningButton)_ribbon.ResultBarItems[0]; }
        }

        /// <summary>
        /// Gets the warning exception button of the ribbon.
        /// </summary>
        private WarningExceptionButton WarningExceptionButton
        {
            // Index 1 relies on WarningExceptionButton being the second ResultBarItem in the XAML;
            // reordering the items makes this cast throw InvalidCastException.
            get { return (WarningExceptionButton)_ribbon.ResultBarItems[1]; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WarningsDetailedPane"/> class.
        /// </summary>
        public WarningsDetailedPane()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because _ribbon and _grid are created there.
            this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
            SummarizedView = Prirodor.Base.AnalysisBase.SummarizedView.Warnings;
        }

        /// <summary>
        /// Handles changing of the selected item.
        /// </summary>
        protected override void SelectedItemChanged()
        {
            // When the selection is cleared, both buttons keep showing the last warning instead of
            // being reset.
            if (SelectedItem == null)
                return;

            WarningButton.WarningCode = SelectedItem.Code;
            WarningExceptionButton.Update(SelectedItem);
        }

        /// <summary>
        /// Gets the actual string to use for a certain item.
        /// </summary>
        /// <param name="item">The item to look at.</param>
        /// <returns>The string representation to use.</returns>
        protected override string GetText(object item) 
        {
            // Every item must be an AnalysisWarning, or this cast throws; the text returned is the
            // warning message, not the code.
            return ((AnalysisWarning)item).Warning;
        }

        /// <summary>
        /// Handles the event when another custom control is placed at the bottom of this pane.
        /// </summary>
        protected override void OnBottomContentChanged()
        {
            if (BottomContent == null)
                return;

            // Makes the bottom control's DataContext follow SelectedItem, so a control placed
            // there later sees the current warning.
            WpfHelper.SetupBinding(BottomContent, FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
    }
}
