/*
 * Settings panel for XML export. It reports the Xml format and exposes the base Settings as
 * CollectionXmlExportSettings, which is null when they are of another type. It offers ASCII, UTF-7
 * and UTF-8 as the selectable encodings.
 */
using Prirodor.API;
using Common;
using System.Text;
using System.Windows.Controls;

namespace Prirodor.Base.Export
{
    public partial class CollectionXmlSettingsControl : BaseSettingsControl
    {
        public override ExportFormat Format
        {
            get { return ExportFormat.Xml; }
        }

        public CollectionXmlExportSettings XmlSettings
        {
            get { return Settings as CollectionXmlExportSettings; }
        }

        public CollectionXmlSettingsControl()
        {
            InitializeComponent();
            // Each encoding is paired with the label shown in the combo box.
            _encodingComboBox.ItemsSource = new[]
            {
                new EnumDescription<Encoding>(Encoding.ASCII, "US-ASCII"),
                new EnumDescription<Encoding>(Encoding.UTF7, "UTF-7"),
                new EnumDescription<Encoding>(Encoding.UTF8, "UTF-8")
            };
        }

        protected override void SettingsPropertyChanged()
        {
            // When the base settings change, notifies that XmlSettings changed too, so bindings to
            // the typed view read the new object.
            OnPropertyChanged(() => XmlSettings);
        }
    }
}
