/*
 * Code-behind for the Excel options panel. It reports the Excel format and exposes the shared
 * Settings object, typed as Excel settings, for binding.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Export
{
    #region ObjectExcelSettingsControl
    /// <summary>
    /// Настройки для экспорта в Excel
    /// </summary>
    public partial class ObjectExcelSettingsControl : BaseSettingsControl
    {
        #region Свойства
        public override ExportFormat Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ExportFormat.Excel; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SettingsPropertyChanged()
        {
            // When the base settings change, the typed ExcelSettings view changes too, so that
            // change is announced for bindings that use it.
            this.OnPropertyChanged<ObjectExcelExportSettings>(() => ExcelSettings);
        }

        public ObjectExcelExportSettings ExcelSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Settings as ObjectExcelExportSettings; }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectExcelSettingsControl()
        {
            InitializeComponent();
        }
    }
    #endregion
}
