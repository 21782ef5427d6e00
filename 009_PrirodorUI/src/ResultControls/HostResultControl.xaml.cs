/*
 * Hosts host results with a bindable project settings property and sends export and context-menu
 * events from its tabular controls to UIHelper. Each handler forwards only the event sender, so
 * UIHelper works out from that sender which table to export or which menu to set up.
 */
using Prirodor.Base.UI;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Web;
using DevComponents.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.ResultControls
{
    public partial class HostResultControl : UserControl
    {
        /// <summary>
        /// Registered like the domain control's property: no metadata, so the default is null and
        /// there is no change callback.
        /// </summary>
        public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register("Settings", typeof(ProjectSettings), typeof(HostResultControl));

        public ProjectSettings Settings
        {
            get { return GetValue(SettingsProperty) as ProjectSettings; }
            set { SetValue(SettingsProperty, value); }
        }

        public HostResultControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exports the table of the tabular control that raised the event, identified through the
        /// sender.
        /// </summary>
        private void ExportTable(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlTable(sender);
        }
        /// <summary>
        /// Exports results rather than the table, again chosen by the sender.
        /// </summary>
        private void ExportResults(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlResult(sender);
        }

        /// <summary>
        /// Runs as the context menu opens, so the menu is set up for the control that raised it
        /// before it is shown.
        /// </summary>
        private void CustomizeContext(object sender, ContextMenuEventArgs e)
        {
            UIHelper.SetupTabularControlMenu(sender);
        }

    }

}
