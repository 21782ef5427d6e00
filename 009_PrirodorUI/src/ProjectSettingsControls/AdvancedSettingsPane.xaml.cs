/*
 * Settings pane whose constructor fills the scheme and request-method combo boxes with lists that
 * EnumDescription generates from the SchemeType and RequestMethod enums.
 */
using System.Windows;
using Prirodor.Libraries.Http;
using Common;

namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Interaction logic for AdvancedSettingsPane.xaml
    /// </summary>
    public partial class AdvancedSettingsPane : SettingsPane
    {
        public AdvancedSettingsPane()
        {
            // InitializeComponent must run first, because it assigns the named combo box fields
            // that the next lines use.
            InitializeComponent();
            _schemeComboBox.ItemsSource = EnumDescription<SchemeType>.Generate(false);
            _methodComboBox.ItemsSource = EnumDescription<RequestMethod>.Generate(false);
        }
    }
}
