/*
 * Code-behind for a pane of site forms: SelectedItem wraps the SelectedItemProperty dependency
 * property, the constructor passes the ribbon, a SelectedItem selector and the grid to
 * SetRibbonBinding, and any new bottom content gets its DataContext bound to SelectedItem.
 */
using System.Windows;
using Prirodor.Libraries.Html;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for FormsSummarizedPane.xaml
    /// </summary>
    public partial class FormsSummarizedPane
    {
        public SiteForm SelectedItem
        {
            get => GetValue(SelectedItemProperty) as SiteForm;
            set => SetValue(SelectedItemProperty, value);
        }

        public FormsSummarizedPane()
        {
            InitializeComponent();
            
            // Has to follow InitializeComponent, which creates _ribbon and _grid from the XAML.
            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
        }

        protected override void OnBottomContentChanged()
        {
            // ReSharper disable once PossibleNullReferenceException
            if (!(BottomContent is null))
                BottomContent.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
        }
    }
}
