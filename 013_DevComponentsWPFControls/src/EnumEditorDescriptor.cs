namespace DevComponents.WPF.Controls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Windows;

	using System.Windows.Controls;using System.Windows.Media;
	using System.Windows.Threading;

	/// <summary>
	/// Editor descriptor for enum and nullable-enum properties: values show as display names or
	/// DescriptionAttribute text, and flag enums keep the drop-down open while choices are made.
	/// </summary>
	public class EnumEditorDescriptor : EditorDescriptor
	{
		/// <summary>
		/// One shared converter instance, created lazily by the first constructor, serves every
		/// descriptor; it reads display names from the property's own descriptor, not from this
		/// field's owner.
		/// </summary>
		private static EnumEditorToStringValueConverter _DefaultValueConverter;

		private IList _DisplayNames;

		#region Constructors

		public EnumEditorDescriptor()
			: this( false, EditorType.DropDown, null )
		{ }

		public EnumEditorDescriptor( params string[] displayNames )
			: this( false, EditorType.DropDown, displayNames )
		{ }

		public EnumEditorDescriptor( bool enableInCellEditing, EditorType type, params string[] displayNames )
			: base( enableInCellEditing )
		{
			Type = type;
			_DisplayNames = displayNames;
			SeparatorToken = ", ";

			if ( _DefaultValueConverter == null )
				_DefaultValueConverter = new EnumEditorToStringValueConverter();
			// Set after the base constructor so the enum converter replaces whatever converter the
			// base assigned.
			_ToStringValueConverter = _DefaultValueConverter;
		}

		#endregion

		public enum EditorType
		{
			DropDown,
			InLine
		}

		#region Public Properties

		public EditorType Type
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the list of strings that serve as the display names for the respective strongly-typed enum value.
		/// </summary>
		/// <remarks>The values in <see cref="DisplayNames"/> collection directly correspond 1:1 with the values in
		/// the enumeration. DescriptionAttribute can be used as another way to specify the display name for values if no
		/// values are added to this collection.</remarks>
		public IList DisplayNames
		{
			get
			{
				if ( _DisplayNames == null )
					_DisplayNames = new List<string>();
				return _DisplayNames;
			}
			set
			{
				_DisplayNames = value;
			}
		}

		/// <summary>
		/// Gets or sets the token that is used in the editor to demarcate values in PropertyGridItem's that have a FlagsAttribute over its Enum type.
		/// </summary>
		public string SeparatorToken
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the values to ignore.
		/// </summary>
		/// <value>The ignored values.</value>
		public object IgnoredValues
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether the values in the editor are sorted.
		/// </summary>
		public bool Sort
		{
			get;
			set;
		}

		#endregion
		#region Public Overrides
		public override Style GetEditorStyle( PropertyGridItem property )
		{
			if ( property == null )
				return null;
			return property.TryFindResource( PropertyGridEditor.DefaultEnumEditorStyleKey ) as Style;
		}

		protected internal override void PrepareEditor( PropertyGridEditor editor )
		{
			// Auto-complete needs typed text, so any mode other than None forces in-cell editing
			// on; a list already supplied is kept.
			if ( AutoComplete != AutoCompleteOptions.Off )
			{
				EnableInCellEditing = true;
				if ( AutoCompleteList == null )
					AutoCompleteList = GetAutoCompleteList( editor );
			}
			var enumType = GetEnumType( editor.Property );

			// The attribute lookup includes inherited attributes; a non-enum property counts as
			// not flags.
			var isFlags = enumType != null && enumType.GetCustomAttributes( typeof( FlagsAttribute ), true ).Any();
			// unless it's flags, the menu needs to close when the user makes their selection.
			editor.DropDownClosesOnClick = !isFlags;

			base.PrepareEditor( editor );
		}
		#endregion

		#region Private Methods

		private IList GetAutoCompleteList( PropertyGridEditor editor )
		{
			var enumType = GetEnumType( editor.Property );
			// With no enum type the display names themselves become the suggestion list.
			if ( enumType == null ) return DisplayNames;

			var values = enumType.GetEnumValues();
			var strings = new List<string>( values.Length );
			// Each value is converted to int, so values outside the int range throw here.
			foreach ( object value in values )
				strings.Add( GetEnumName( enumType, System.Convert.ToInt32( value ), DisplayNames, values ) );
			return strings;
		}

		/// <summary>
		/// Returns the enum type of an enum or nullable-enum property; any other type, or a null
		/// property, gives null.
		/// </summary>
		internal static Type GetEnumType( PropertyGridProperty property )
		{
			var type = property?.PropertyType;
			if ( type != null && !type.IsEnum )
			{
				if ( type.IsNullable() )
				{
					type = Nullable.GetUnderlyingType( type );
					if ( !type.IsEnum )
						type = null;
				}
				else
					type = null;
			}
			return type;
		}

		/// <summary>
		/// Name lookup order: the display name at the value's index in the declared values, then a
		/// non-blank DescriptionAttribute, then the field name; a value matching no field, such as
		/// a flag combination, falls back to ToString.
		/// </summary>
		internal static string GetEnumName( System.Type enumType, int value, IList displayNames, Array enumValues )
		{
			var enumObject = Enum.ToObject( enumType, value );
			if ( displayNames != null && displayNames.Count > 0 )
			{
				// attempt to get the display names based on the collection.
				var index = enumValues.IndexOf( enumObject );
				// A list shorter than the enum only covers the first values; later values fall
				// through to the field name.
				if ( index >= 0 && index < displayNames.Count )
					return (string)displayNames[ index ];
			}

			// attempt to get the display name from the enum field
			var name = enumType.GetEnumName( enumObject );
			if ( !string.IsNullOrEmpty( name ) )
			{
				var fieldInfo = enumType.GetField( name );
				var descriptionAttribute = (System.ComponentModel.DescriptionAttribute)fieldInfo.GetCustomAttributes( typeof( System.ComponentModel.DescriptionAttribute ), false ).FirstOrDefault();
				if ( descriptionAttribute != null && !string.IsNullOrWhiteSpace( descriptionAttribute.Description ) )
					name = descriptionAttribute.Description;
			}
			else
				name = enumObject.ToString();
			return name;
		}
		#endregion

		#region Private Inner Classes
		#region EnumEditorToStringValueConverter

		/// <summary>
		/// Converts between enum values and their display text. Both directions assume the binding
		/// parameter is a PropertyGridProperty whose descriptor is an EnumEditorDescriptor.
		/// </summary>
		private class EnumEditorToStringValueConverter : PropertyToStringValueConverter
		{
			public override object Convert( object value, Type targetType, object parameter, CultureInfo culture )
			{
				var isNotString = value != null && !(value is string );
				if ( isNotString )
				{
					var property = (PropertyGridProperty)parameter;
					var enumType = EnumEditorDescriptor.GetEnumType( property );
					if ( enumType != null )
					{
						// The value goes through int, so enums backed by long or unsigned types
						// outside the int range fail to convert.
						var name = EnumEditorDescriptor.GetEnumName( enumType, (int)System.Convert.ChangeType( value, typeof( int ) ), ( (EnumEditorDescriptor)property.EditorDescriptor ).DisplayNames, enumType.GetEnumValues() );
						if ( !string.IsNullOrEmpty( name ) )
							return name;
					}
				}
				return base.Convert( value, targetType, parameter, culture );
			}

			public override object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
			{
				var strValue = value as string;
				// Blank or non-string input goes straight to the base converter.
				if ( !string.IsNullOrWhiteSpace( strValue ) )
				{
					var property = (PropertyGridProperty)parameter;
					var descriptor = (EnumEditorDescriptor)property.EditorDescriptor;
					var enumType = EnumEditorDescriptor.GetEnumType( property );
					// The target type is only used when the property itself gives no enum type.
					if ( enumType == null )
						enumType = targetType;
					if ( enumType != null && enumType.IsEnum )
					{
						var values = Enum.GetValues( enumType );
						// Text matches only if it equals a single value's name exactly,
						// case-sensitive; joined flag text falls to the base converter.
						foreach ( object enumValue in values )
						{
							if ( EnumEditorDescriptor.GetEnumName( enumType, System.Convert.ToInt32( enumValue ), descriptor.DisplayNames, values ) == strValue )
								return enumValue;
						}
					}
				}
				return base.ConvertBack( value, targetType, parameter, culture );
			}
		}

		#endregion
		#endregion
	}
}
