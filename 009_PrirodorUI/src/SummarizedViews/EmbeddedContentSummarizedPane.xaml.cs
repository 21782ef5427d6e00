/*
 * Code-behind for a pane listing SiteEmbeddedContent items, which shows the selected item in
 * _browser and binds the ribbon, grid and bottom content to SelectedItem. First-load work runs
 * from the LoadedFirstTime event, or directly when arguments arrive after that load.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Prirodor.Libraries.Html;
using Prirodor.UI.Panes;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for EmbeddedContentSummarizedPane.xaml
    /// </summary>
    public partial class EmbeddedContentSummarizedPane
    {
        public SiteEmbeddedContent SelectedItem
        {
            get => GetValue(SelectedItemProperty) as SiteEmbeddedContent;
            set => SetValue(SelectedItemProperty, value);
        }

        public EmbeddedContentSummarizedPane()
        {
            InitializeComponent();

            SetRibbonBinding(_ribbon, () => SelectedItem, _grid);

            LoadedFirstTime += (sender, e) => OnLoadedFirstTime();
        }

        protected override void OnReceiveArguments(params object[] args)
        {
            // The arguments are ignored; before the first load the event handler covers this work,
            // so only later calls rerun it here.
            if (FirstTimeLoaded)
                OnLoadedFirstTime();
        }

        protected override string GetUrl(object item)
        {
            return ((SiteEmbeddedContent) item).Url;
        }

        protected override void SelectedItemChanged()
        {
            // With no selection the browser keeps whatever it showed before.
            if(SelectedItem is null)
                return;

            // Assumes Urls holds at least one entry; an empty Urls fails on index 0.
            Helper.Display(_browser, SelectedItem.Tag, SelectedItem.Url, SelectedItem.Urls[0]);
        }

        protected override void OnBottomContentChanged()
        {
            var frameworkElement = BottomContent;

            frameworkElement?.SetupBinding(FrameworkElement.DataContextProperty,
                ReflectionHelper.GetPropertyName(() => SelectedItem), this, BindingMode.OneWay);
        }
    }
}
