/*
 * Defines the XML-serializable shapes for saved data filters: a DataFilterFile holds an id, name,
 * type and an array of DataFilterProperties, each naming a filter type, a property and an array of
 * DataFilterValue key/value pairs. The Equals methods compare these entries field by field. Both
 * throw ArgumentNullException instead of returning false when given null.
 */
using System;
using System.Xml.Serialization;
using Prirodor.Base.Model;
using Common;

namespace Prirodor.Base.DataFilters
{
    [XmlRoot( "data-filter" )]
    public class DataFilterFile : AppXmlFile
    {
        [XmlAttribute( "id" )]
        public Guid Id { get; set; }

        [XmlElement( "name" )]
        public string Name { get; set; }

        [XmlElement( "type" )]
        public string Type { get; set; }

        [XmlArray( "filters" )]
        [XmlArrayItem( "i" )]
        public DataFilterProperties[] Filters { get; set; }

        /// <summary>
        /// Returns Type, so text rendering of the file shows its type string, or null if unset.
        /// </summary>
        public override string ToString()
        {
            return Type;
        }
    }

    public class DataFilterProperties : IEquatable<DataFilterProperties>
    {
        [XmlAttribute( "type" )]
        public FilterType FilterType { get; set; }

        [XmlElement( "property" )]
        public string Property { get; set; }

        [XmlArray( "values" )]
        [XmlArrayItem( "i" )]
        public DataFilterValue[] Values { get; set; }

        public bool Equals( DataFilterProperties other )
        {
            if (other == null)
                throw new ArgumentNullException( "other" );

            // Checks run in order and stop at the first mismatch: filter type, property, value
            // count, then each value pair by position.
            bool e = true;

            e &= other.FilterType == FilterType;

            if (e)
                e &= other.Property == Property;

            if (e)
                e &= other.Values.Length == Values.Length;

            if (e)
            {
                // Comparison is positional, so [a=1, b=2] and [b=2, a=1] are unequal even though
                // they hold the same entries.
                for (int i = 0; i < Values.Length; i++)
                {
                    DataFilterValue myValue = Values[i];
                    DataFilterValue otheValue = other.Values[i];

                    e &= myValue.Equals( otheValue );
                    if (!e)
                        break;
                }
            }

            return e;
        }
    }

    public class DataFilterValue : IEquatable<DataFilterValue>
    {
        /// <summary>
        /// This field should not be null, or empty and unique
        /// </summary>
        [XmlElement( "key" )]
        public string Key { get; set; }

        /// <summary>
        /// Written as the element's text content, while Key is a child element.
        /// </summary>
        [XmlText]
        public string Value { get; set; }

        /// <summary>
        /// Needed by XmlSerializer, which creates instances without arguments; this path skips the
        /// key check.
        /// </summary>
        public DataFilterValue()
        {
            
        }

        public DataFilterValue( string key, string value )
        {
            // Rejects null, empty or whitespace-only keys, since entries are looked up by key, as
            // in BooleanFilter.Deserialize.
            if (string.IsNullOrWhiteSpace( key ))
                throw new ArgumentNullOrWhiteSpaceException( "key" );

            Key = key;
            Value = value;
        }

        public bool Equals( DataFilterValue other )
        {
            bool e = true;

            if (other == null)
                throw new ArgumentNullException( "other" );

            // Uses ordinal, case-sensitive string comparison; two null Values count as equal.
            if (e) e &= other.Key == Key;
            if (e) e &= other.Value == Value;

            return e;
        }
    }
}
