/*
 * Holds the user's CSV export options (headers on or off, delimiter, custom delimiter text,
 * quotation mode and encoding) and raises a change notification only when a property actually
 * changes. The exporter reads these values through GetDelimiterString and the quotation and
 * encoding properties. XML persistence ignores the Encoding object and stores its code page
 * through EncodingCode instead. GetError adds the required-value checks that depend on the
 * delimiter choice and on the encoding.
 */
using Prirodor.API.Export;
using Prirodor.Base.App;
using Common;
using Common.Res;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Xml.Serialization;

namespace Prirodor.Base.Export
{
    /// <summary>
    /// Configurable settings for exporting into CSV format.
    /// </summary>
    public sealed class CollectionCsvExportSettings : ExportFormatSettings
    {
        /// <summary>
        /// Backing field for GenerateHeaders; the constructor sets it to true, so headers are on by
        /// default.
        /// </summary>
        private bool _isGenerateHeaders;
        private CsvDelimiter _delimiter;
        private string _customDelimiter;
        private CsvQuotation _quotationCharacter;
        private Encoding _encoding;

	    #region Properties

        /// <summary>
        /// Value indicating whether headers will be generated in CSV file.
        /// </summary>
        [Display(Name = "CollectionCsvExportSettings_GenerateHeaders", ResourceType = typeof(CommonResources))]
        [XmlElement(ElementName = "generate-headers")]
        public bool GenerateHeaders
        {
            get { return _isGenerateHeaders; }
            set
            {
                // Returning early on an unchanged value keeps listeners from getting a
                // PropertyChanged event when nothing changed.
                if (value == _isGenerateHeaders)
                    return;

                _isGenerateHeaders = value;
                OnPropertyChanged("GenerateHeaders");
            }
        }

        /// <summary>
        /// Value separating single property values.
        /// </summary>
        [Display(Name = "CollectionCsvExportSettings_Delimiter", ResourceType = typeof(CommonResources))]
        [XmlAttribute(AttributeName = "delimiter")]
        public CsvDelimiter Delimiter
        {
            get { return _delimiter; }
            set
            {
                if (value == _delimiter) return;

                _delimiter = value;
                OnPropertyChanged("Delimiter");

                // The error for CustomDelimiter depends on Delimiter (see GetError), so switching
                // to Custom re-announces CustomDelimiter and its empty-text error can show.
                // Switching away from Custom raises no such event.
                if (value == CsvDelimiter.Custom)
                    OnPropertyChanged(() => CustomDelimiter);
            }
        }

        /// <summary>
        /// Custom value separating single property values.
        /// </summary>
        [XmlElement(ElementName = "custom-delimiter")]
        public string CustomDelimiter
        {
            get { return _customDelimiter; }
            set
            {
                if (value == _customDelimiter) return;

                _customDelimiter = value;
                OnPropertyChanged("CustomDelimiter");
            }
        }

        /// <summary>
        /// Value-qutation of single properties values.
        /// </summary>
        [Display(Name = "CollectionCsvExportSettings_QuotationCharacter", ResourceType = typeof(CommonResources))]
        [XmlAttribute(AttributeName = "quotation")]
        public CsvQuotation QuotationCharacter
        {
            get { return _quotationCharacter; }
            set
            {
                if (value == _quotationCharacter) return;

                _quotationCharacter = value;
                OnPropertyChanged("QuotationCharacter");
            }
        }

        /// <summary>
        /// File encoding.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "CollectionCsvExportSettings_Encoding", ResourceType = typeof(CommonResources))]
        public Encoding Encoding
        {
            get { return _encoding; }
            set
            {
                // object.Equals copes with null on either side, so clearing or first setting the
                // encoding never throws here.
                if (object.Equals(value, _encoding)) return;

                _encoding = value;
                OnPropertyChanged("Encoding");
            }
        }

        /// <summary>
        /// Persists the encoding as its code page number, for example 65001 for UTF-8. The getter
        /// dereferences Encoding, so it needs a non-null encoding. The setter goes through the
        /// Encoding property, so loading a value also raises its notification.
        /// </summary>
        [XmlElement(ElementName = "encoding")]
        public int EncodingCode
        {
            get { return Encoding.CodePage; }
            set { Encoding = Encoding.GetEncoding(value); }
        }

	    #endregion

        #region Constructors
        /// <summary>
        /// Constructor. Initialize values in default state.
        /// </summary>
        public CollectionCsvExportSettings() : base(ExportFormat.Csv)
        {
            // Only headers and encoding get explicit defaults; Delimiter and QuotationCharacter
            // keep their enum's zero value.
            _isGenerateHeaders = true;
            _encoding = Encoding.UTF8;
        }
        #endregion
        
        public override ExportFormatSettings Clone()
        {
            // The initializer runs each public setter on a fresh default instance, so change
            // events fire only for values that differ from the defaults. The Encoding instance is
            // shared, not copied.
            return new CollectionCsvExportSettings
            {
                Encoding = Encoding,
                GenerateHeaders = GenerateHeaders,
                Delimiter = Delimiter,
                CustomDelimiter = CustomDelimiter,
                QuotationCharacter = QuotationCharacter
            };
        }

	    public string GetDelimiterString()
	    {
	        // Custom returns the typed text as it stands, which may be null or empty; any other
	        // choice returns the description text attached to the enum member.
	        return Delimiter == CsvDelimiter.Custom ? CustomDelimiter : EnumHelper.GetDescription(Delimiter);
	    }

		#region Errors
		/// <summary>
		/// Проверяет корректность введённых данных.
		/// </summary>
		/// <param name="propertyName">Свойство на корректность которого нужно проверить.</param>
		/// <returns>Описание ошибки, если данные неверны, или результат базовой проверки.</returns>
		protected override string GetError(string propertyName)
		{
			// The custom text is required only while Delimiter is Custom; with any other delimiter
			// an empty value is accepted.
			if(propertyName == ReflectionHelper.GetPropertyName(() => CustomDelimiter))
				if (Delimiter == CsvDelimiter.Custom && string.IsNullOrEmpty(CustomDelimiter))
					return LocalizationHelper.IsRequired(CommonResources.CollectionCsvExportSettings_Delimiter);

			// A null encoding is reported here before the exporter would call GetBytes on it.
			if (propertyName == ReflectionHelper.GetPropertyName(() => Encoding))
				if (Encoding == null)
					return LocalizationHelper.IsRequired(CommonResources.CollectionCsvExportSettings_Encoding);

			return base.GetError(propertyName);
		}
		#endregion
    }
}
