/*
 * Keeps the tab control's whois tabs in step with the control's data context, and exposes a
 * bindable project settings property. When the data context is a domain info object, its whois
 * data is turned into tabs. When it is anything else, the tabs are cleared.
 */
using Prirodor.Base;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Web;
using Common;
using MoreLinq;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.ResultControls
{
    public partial class DomainResultControl : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the default value is null and no change callback runs
        /// when it is set.
        /// </summary>
        public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register("Settings", typeof(ProjectSettings), typeof(DomainResultControl));

        /// <summary>
        /// Null when the data context is missing or of another type, which the change handler
        /// treats as the empty case.
        /// </summary>
        private DomainInfo Item => DataContext as DomainInfo;

        public ProjectSettings Settings
        {
            get { return GetValue(SettingsProperty) as ProjectSettings; }
            set { SetValue(SettingsProperty, value); }
        }

        public DomainResultControl()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Resets items on data context changes
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clearing on a null item stops tabs from an earlier domain from lingering after the
            // context is removed or replaced with an unrelated object.
            if (Item == null)
            {
                _tabControl.Items.Clear();
                return;
            }
            // Tab creation is handed to Helper, which receives both the tab control and the item's
            // whois data.
            Helper.CreateWhoisTabs(_tabControl, Item.Whois);
        }

    }

}
