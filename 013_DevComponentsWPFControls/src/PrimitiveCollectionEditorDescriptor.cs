/*
 * Edits a list of simple values as one comma-separated line of text. The descriptor keeps the
 * optional placeholder Text and size settings. Its private converter turns the list into text and
 * back, trying the property's custom TypeConverter first. If that converter fails, it falls back
 * to splitting, trimming and type-converting each token into the property's existing list
 * instance.
 */
namespace DevComponents.WPF.Controls
{
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.ComponentModel;
	using System.Collections;

	public class PrimitiveCollectionEditorDescriptor : EditorDescriptor
	{
		#region Private Constants

		private static readonly PrimitivesListValueConverter _DefaultValueConverter = new PrimitivesListValueConverter();
		private const string UNSET_TEXT = "Unset Text";
		/// <summary>
		/// The sentinel lets Text tell "never set" apart from an explicit value; setting Text to
		/// null still counts as set.
		/// </summary>
		private string _Text = UNSET_TEXT;


		#endregion

		#region Constructors
		public PrimitiveCollectionEditorDescriptor()
			: base( false )
		{
			InitialHeight = 90;
			InitialWidth = double.NaN;
			_ToStringValueConverter = _DefaultValueConverter;
		}
		#endregion

		#region Public Properties
		public string Text
		{
			get
			{
				return ( _Text == UNSET_TEXT ) ? null : _Text;
			}
			set
			{
				_Text = value;
			}
		}

		public bool TrimWhiteSpace
		{
			get;
			set;
		}

		public double InitialWidth
		{
			get;
			set;
		}
		public double InitialHeight
		{
			get;
			set;
		}
		#endregion

		#region Public Overrides
		public override Style GetEditorStyle( PropertyGridItem property )
		{
			return property.TryFindResource( PropertyGridEditor.DefaultPrimitiveTypeCollectionEditorStyleKey ) as Style;
		}
		#endregion
		#region PrimitivesListValueConverter Class

		private class PrimitivesListValueConverter : PropertyToStringValueConverter
		{
			public override object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
			{
				var pgProperty = (PropertyGridProperty)parameter;

				if ( pgProperty != null && pgProperty.HasCustomTypeConverter )
				{
					var typeConverter = pgProperty.TypeConverter;
					if ( typeConverter != null && typeConverter.CanConvertTo( targetType ) )
					{
						// Any exception from the custom converter is swallowed, and the value
						// falls through to the default list formatting.
						try
						{
							return typeConverter.ConvertTo( value, targetType );
						}
						catch { }
					}
				}

				var collection = value as IList;
				// Each item is followed by ", " and the last two characters are then removed; for
				// example, [1, 2] builds "1, 2, " and returns "1, 2".
				if ( collection != null && collection.Count > 0 )
				{
					var builder = new System.Text.StringBuilder();
					foreach ( var item in collection )
					{
						builder.Append( item );
						builder.Append( ", " );
					}
					var str = builder.ToString();
					if ( str.Length > 0 )
						return str.Remove( str.Length - 2 );
				}
				else
				{
					// An empty list, a non-list value or a null value shows the descriptor's Text
					// when it has been set.
					var descriptor = ( pgProperty != null ) ? pgProperty.EditorDescriptor as PrimitiveCollectionEditorDescriptor : null;
					if ( descriptor != null && descriptor._Text != UNSET_TEXT )
						return descriptor.Text;
				}
				// The base result is cast with as, so a non-string result becomes null.
				return base.Convert( value, targetType, parameter, culture ) as string;
			}

			public override object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
			{
				var pgProperty = parameter as PropertyGridProperty;
				// Without a grid property, no target list or element type can be found, so null is
				// returned.
				if ( pgProperty == null )
					return null;

				var str = value as string;
				if ( string.IsNullOrEmpty( str ) )
					return base.ConvertBack( value, targetType, parameter, culture );

				if ( pgProperty.HasCustomTypeConverter )
				{
					var typeConverter = pgProperty.TypeConverter;
					if ( typeConverter != null && typeConverter.CanConvertFrom( typeof( string ) ) )
					{
						try
						{
							return typeConverter.ConvertFrom( str );
						}
						catch { }
					}
				}

				// The existing list is reused and cleared in place once every token has parsed.
				var collection = ( pgProperty.Value as IList ) ?? ( Activator.CreateInstance( pgProperty.PropertyType ) as IList );
				if ( collection == null )
					return null;

				var descriptor = pgProperty.EditorDescriptor as PrimitiveCollectionEditorDescriptor;

				// Typing the placeholder Text back in empties the list in place and returns null
				// rather than the list.
				if ( string.IsNullOrEmpty( str ) || ( descriptor != null && str == descriptor.Text ) )
				{
					collection.Clear();
					return null;
				}
				var collectionType = pgProperty.PropertyType.GetCollectionMemberType();
				// Items are split on commas only, so string items cannot hold commas; empty pieces
				// are dropped and each piece is trimmed; a blank piece is kept only for strings.
				var tokens = str.Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries );
				var items = new ArrayList();
				if ( tokens.Length > 0 )
				{
					foreach ( var token in tokens.Select( token => token.Trim() ) )
					{
						if ( collectionType != typeof( string ) && token.Length == 0 )
							continue;
						// For an int list, "1, 2" splits into "1" and " 2", trims to "1" and "2",
						// and converts to 1 and 2; a token that cannot convert throws before the
						// list is touched.
						var item = collectionType == typeof( string ) ? token  : System.Convert.ChangeType( token, collectionType );
						items.Add( item );
					}
				}
				collection.Clear();
				foreach ( var item in items )
					collection.Add( item );

				// The same list instance that was read from the property (or newly created) is
				// returned, now holding the parsed items.
				return collection;
			}
		}

		#endregion
	}
}
