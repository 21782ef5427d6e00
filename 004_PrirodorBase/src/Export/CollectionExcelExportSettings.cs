/*
 * Holds the Excel export options, whether to write a header row and the worksheet name, with
 * change notifications and validation for the settings UI. Setters notify only on a real change,
 * Clone copies both values into a new instance, and GetError reports a missing sheet name.
 */
namespace Prirodor.Base.Export
{
	using System.ComponentModel.DataAnnotations;
	using System.Xml.Serialization;
	using Common;
	using Common.Res;

	public sealed class CollectionExcelExportSettings : ExportFormatSettings
	{
		private bool _generateHeaders;
		private string _sheetName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CollectionExcelExportSettings()
			: base(ExportFormat.Excel)
		{
			// Defaults: headers on, sheet named "Data".
			this._generateHeaders = true;
			_sheetName = "Data";
		}

		/// <summary>
		///     Gets or sets whether to generate headers on the file.
		/// </summary>
		[Display(Name = "CollectionExcelExportSettings_GenerateHeaders", ResourceType = typeof(CommonResources))]
		[XmlElement("generate-headers")]
		public bool GenerateHeaders
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return this._generateHeaders; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
			{
				// Skipping equal values keeps bindings from getting change events when nothing
				// changed.
				if (value != this._generateHeaders)
				{
					this._generateHeaders = value;

					this.OnPropertyChanged("GenerateHeaders");
				}
			}
		}

		/// <summary>
		///     Gets or sets workshet name.
		/// </summary>
		[Display(Name = "CollectionExcelExportSettings_SheetName", ResourceType = typeof(CommonResources))]
		[XmlElement("sheet-name")]
		public string SheetName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return this._sheetName; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
			{
				if (value != this._sheetName)
				{
					this._sheetName = value;

					this.OnPropertyChanged("SheetName");
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override ExportFormatSettings Clone()
		{
			// Goes through the setters, so the new instance raises notifications only for values
			// that differ from its defaults.
			return new CollectionExcelExportSettings { GenerateHeaders = this.GenerateHeaders, SheetName = this.SheetName };
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string GetError(string propertyName)
		{
			// Only a null or empty SheetName is an error here; a name of spaces passes, and every
			// other property goes to the base check.
			if (propertyName == ReflectionHelper.GetPropertyName(() => this.SheetName)
			    && string.IsNullOrEmpty(this.SheetName))
				return App.LocalizationHelper.IsRequired(CommonResources.CollectionExcelExportSettings_SheetName);
			
			return base.GetError(propertyName);
		}
	}
}
