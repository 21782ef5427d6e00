/*
 * Code-behind for the WPF control that edits Excel export settings. It reports the Excel format
 * and exposes the shared Settings object typed as CollectionExcelExportSettings.
 */
namespace Prirodor.Base.Export
{
	using System.CodeDom.Compiler;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using Prirodor.Base.App;
	using Common.Res;

	/// <summary>
	/// Interaction logic for CollectionExcelSettingsControl.xaml
	/// </summary>
	public partial class CollectionExcelSettingsControl : BaseSettingsControl
	{
		public override ExportFormat Format { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return ExportFormat.Excel; } }

		/// <summary>
		/// Null when Settings holds some other settings type.
		/// </summary>
		public CollectionExcelExportSettings ExcelSettings { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return this.Settings as CollectionExcelExportSettings; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CollectionExcelSettingsControl()
		{
			this.InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void SettingsPropertyChanged()
		{
			// Re-raises the change for ExcelSettings so that bindings to it refresh when Settings
			// is replaced.
			this.OnPropertyChanged(() => this.ExcelSettings);
		}
	}
}
