/*
 * Code-behind for the CSV settings panel. It fills the delimiter, quotation and encoding pickers
 * and exposes the shared Settings object as the CSV-specific type so that bindings can reach its
 * properties.
 */
using Prirodor.API.Export;
using Common;
using Common.Res;
using System.Text;

namespace Prirodor.Base.Export
{
    /// <summary>
    /// Interaction logic for CollectionCsvSettingsControl.xaml
    /// </summary>
    public partial class CollectionCsvSettingsControl
	{
		public override ExportFormat Format { get { return ExportFormat.Csv; } }

		public CollectionCsvExportSettings CsvSettings
		{
			get
			{
				// as yields null when Settings holds another format's settings or is not set yet.
				return Settings as CollectionCsvExportSettings;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CollectionCsvSettingsControl()
		{
			InitializeComponent();

			_delimiterComboBox.ItemsSource = EnumDescription<CsvDelimiter>.Generate(false);
			_quotationComboBox.ItemsSource = EnumDescription<CsvQuotation>.Generate(false);
			// The encoding list offers just three choices, each shown with a fixed display name.
			_encodingComboBox.ItemsSource = new EnumDescription<Encoding>[]
			{
				new EnumDescription<Encoding>(Encoding.ASCII, "ASCII"),
				new EnumDescription<Encoding>(Encoding.UTF7, "UTF7"),
				new EnumDescription<Encoding>(Encoding.UTF8, "UTF8"),
			};
		}

		protected override void SettingsPropertyChanged()
		{
			// Re-announces CsvSettings whenever the underlying settings change, so bindings that
			// go through this typed view refresh too.
			OnPropertyChanged(() => CsvSettings);
		}
	}
}
