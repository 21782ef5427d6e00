/*
 * Filters items by equality with a single boolean CompareValue and stores that value as one
 * key/value entry for saving and restoring. Because a boolean always holds a value, the
 * constructor marks the filter non-empty, and every change to CompareValue raises FilterChanged
 * through its metadata callback.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Common;

namespace Prirodor.Base.DataFilters
{
    public class BooleanFilter : BaseFilter
    {
        static BooleanFilter()
        {
            // Points the default style key at this type so the style defined for BooleanFilter is
            // applied.
            DefaultStyleKeyProperty.OverrideMetadata( typeof(BooleanFilter), new FrameworkPropertyMetadata( typeof(BooleanFilter) ) );
        }

        [XmlElement( "value" )]
        public bool CompareValue
        {
            get { return (bool) GetValue( CompareValueProperty ); }
            set { SetValue( CompareValueProperty, value ); }
        }

        public static readonly DependencyProperty CompareValueProperty =
            DependencyProperty.Register( "CompareValue", typeof(bool), typeof(BooleanFilter), new PropertyMetadata( OnFilterChanged ) );

        public BooleanFilter()
            : base( FilterType.Boolean )
        {
            IsEmpty = false;
        }

        public override bool Pass( object value )
        {
            // Null items never pass. A boxed bool compares by value: with CompareValue true, true
            // passes and false fails; a non-bool item makes the cast throw InvalidCastException.
            if (value == null)
                return false;

            return CompareValue == (bool?) value;
        }

        public override void Serialize( DataFilterProperties obj )
        {
            // Replaces any existing Values with one entry keyed by CompareValue's XML name from
            // ReflectionHelper.GetXmlName, holding "True" or "False".
            obj.Values = new DataFilterValue[]
                {
                    new DataFilterValue( ReflectionHelper.GetXmlName<bool>( () => CompareValue ),
                                         Convert.ToString( CompareValue ) ),
                };
        }

        public override void Deserialize( DataFilterProperties obj )
        {
            // Single throws unless exactly one entry carries that key; Convert.ToBoolean reads
            // back the "True"/"False" text that Serialize writes.
            CompareValue =
                Convert.ToBoolean( obj.Values.Single(
                    c => c.Key == ReflectionHelper.GetXmlName<bool>( () => CompareValue ) ).Value );
        }

        private static void OnFilterChanged( DependencyObject c, DependencyPropertyChangedEventArgs d )
        {
            ((BooleanFilter) c).OnFilterChanged();
        }
    }
}
