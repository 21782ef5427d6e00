/*
 * Provides the XML settings editor. It reports the Xml format and shows the bound Settings as
 * ObjectXmlExportSettings, which is null when another settings type is bound. It fills the
 * encoding combo box with ASCII, UTF-7 and UTF-8 choices. When the Settings dependency property
 * changes, it raises PropertyChanged for XmlSettings so that bindings to that typed view refresh.
 */
using Common;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Export
{
    /// <summary>
    /// Элемент управления настройками XML.
    /// </summary>
    public partial class ObjectXmlSettingsControl
    {
        /// <inheritdoc />
        public override ExportFormat Format { [MethodImpl(MethodImplOptions.NoInlining)] get => ExportFormat.Xml; }

        /// <summary>
        /// Настройки XML.
        /// </summary>
        public ObjectXmlExportSettings XmlSettings { [MethodImpl(MethodImplOptions.NoInlining)] get => this.Settings as ObjectXmlExportSettings; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ObjectXmlSettingsControl()
        {
            this.InitializeComponent();
            // The list is assigned after InitializeComponent because the combo box field is set
            // only once the markup has loaded.
            _encodingComboBox.ItemsSource = new EnumDescription<System.Text.Encoding>[]
            {
                new EnumDescription<System.Text.Encoding>(System.Text.Encoding.ASCII, @"ASCII"),
                new EnumDescription<System.Text.Encoding>(System.Text.Encoding.UTF7, @"UTF-7"),
                new EnumDescription<System.Text.Encoding>(System.Text.Encoding.UTF8, @"UTF-8")
            };
        }

        /// <inheritdoc />
        protected override void SettingsPropertyChanged() => base.OnPropertyChanged(() => this.XmlSettings);
    }
}
