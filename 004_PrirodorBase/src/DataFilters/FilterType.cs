/*
 * Kinds of data filter; implicit values 0 to 5 match each XmlEnumValue, so inserting a member
 * mid-list would break that match.
 */
using Prirodor.API;

namespace Prirodor.Base.DataFilters
{
    public enum FilterType
    {
        [XmlEnumValue(0)]
        None,

        [XmlEnumValue(1)]
        Text,

        [XmlEnumValue(2)]
        Enum,

        [XmlEnumValue(3)]
        NumberCompare,

        [XmlEnumValue(4)]
        DateCompare,

        [XmlEnumValue(5)]
        Boolean
    }
}
