/*
 * Shows domains and their hosts in a tree, where the selection can be a DomainInfo or a HostInfo.
 * Each type has its own details control in one shared cell, and only the matching one is shown and
 * bound. Navigation arguments preselect the matching domain or host in the loaded data. The bottom
 * content is bound to the same selection.
 */
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Common;
using Common.WPF;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.UI.Panes;

namespace Prirodor.UI.SummarizedViews
{
    /// <summary>
    /// Interaction logic for DomainsSummarizedPane.xaml
    /// </summary>
    public partial class DomainsSummarizedPane
    {
        /// <summary>
        /// Typed as object because the tree mixes DomainInfo and HostInfo items.
        /// </summary>
        public object SelectedItem { get { return GetValue(BaseResultPane.SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }

        public DomainsSummarizedPane()
        {
            InitializeComponent();

            SetRibbonBinding<object>(_ribbon, ()=>SelectedItem, _tree);

            BottomContentRatio = 3;
        }

        protected override void OnReceiveArguments(params object[] args)
        {
            // Only args[0] is read, and an empty argument array throws here.
            var sourceHost=args[0] as HostInfo;
            if (sourceHost!=null)
            {
                // Hosts from all domains are flattened first. Single throws if no host matches, or
                // if more than one does.
                SelectedItem = Data.DomainsInfo.SelectMany(i=>i.Hosts).Single(i => i.Matches(sourceHost));
                return;
            }

            var sourceDomain=args[0] as DomainInfo;
            if (sourceDomain!=null)
            {
                // Single throws unless exactly one domain matches.
                SelectedItem = Data.DomainsInfo.Single(i => i.Matches(sourceDomain));
            }
        }

        protected override void SelectedItemChanged()
        {
            // Both old bindings are cleared first, and only the details control that fits the new
            // selection is shown (both share one cell).
            BindingOperations.ClearBinding(_domainControl, DataContextProperty);
            BindingOperations.ClearBinding(_hostControl, DataContextProperty);
            // A selection of any other type, or null, leaves both controls collapsed.
            _domainControl.Visibility = SelectedItem is DomainInfo ? Visibility.Visible : Visibility.Collapsed;
            _hostControl.Visibility = SelectedItem is HostInfo ? Visibility.Visible : Visibility.Collapsed;

            var domain=SelectedItem as DomainInfo;
            if (domain!=null)
            {
                // Binds by path to SelectedItem rather than setting the domain directly, so the
                // binding is cleared on the next change.
                WpfHelper.SetupBinding(_domainControl, FrameworkElement.DataContextProperty, ReflectionHelper<DomainsSummarizedPane>.GetPath(i=>i.SelectedItem), this);
            }
            else
            {
                var host=SelectedItem as HostInfo;
                if (host!=null)
                {
                    WpfHelper.SetupBinding(_hostControl, FrameworkElement.DataContextProperty, ReflectionHelper<DomainsSummarizedPane>.GetPath(i=>i.SelectedItem), this);
                }
            }
        }

        protected override void OnBottomContentChanged()
        {
            var content=BottomContent;
            if (content == null)
                return;

            // Uses the same binding as the details controls, so the bottom content always sees the
            // current tree selection.
            WpfHelper.SetupBinding(content, DataContextProperty, Common.ReflectionHelper.GetPropertyName<object>(() => SelectedItem), this);
        }
    }
}
