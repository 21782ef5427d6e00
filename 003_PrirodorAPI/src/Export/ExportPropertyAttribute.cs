using System;

namespace Prirodor.API.Export
{
	/// <summary>
	/// Defines exportable properties in data type.
	/// </summary>
	/// <remarks>
	/// Specifies XML element name for exportable property.
	/// If [XmlAttribute] is declared on the property, then it contains the attribute name.
	/// If [XmlElement] is declared on the property, then it contains the element name.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ExportPropertyAttribute : Attribute
	{
		private readonly Type _converterType;
		private readonly object _converterParameter;

		#region Public properties

		/// <summary>
		/// Gets the value converter type.
		/// </summary>
		public Type ConverterType => _converterType;

		/// <summary>
		/// Gets the value converter parameter.
		/// </summary>
		public object ConverterParameter => _converterParameter;

		/// <summary>
		/// Gets or sets the XML element identifier
		/// </summary>
		public string Identifier { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the property takes part in full-text search.
		/// </summary>
		public bool FullTextSearch { get; set; } = true;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportPropertyAttribute" /> class.
		/// </summary>
		public ExportPropertyAttribute()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportPropertyAttribute" /> class.
		/// </summary>
		/// <param name="converterType">Type of the converter.</param>
		/// <param name="parameter">The converter parameter.</param>
		public ExportPropertyAttribute(Type converterType, object parameter = null)
		{
			// The converter type is not checked here; ExportProperty creates it through its
			// parameterless constructor and casts it to IValueConverter when a value is converted.
			_converterType = converterType;
			_converterParameter = parameter;
		}
	}
}
