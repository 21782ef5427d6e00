/*
 * Converts the filter's compare date and operator to and from key/value pairs, each keyed by that
 * property's XML name. Serialize writes both pairs, and Deserialize reads them back. Single throws
 * unless exactly one pair matches each key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace Prirodor.Base.DataFilters
{
    public partial class DateCompareFilter
    {
        public override void Serialize(DataFilterProperties obj)
        {
            List<DataFilterValue> values = new List<DataFilterValue>();

            values.Add(new DataFilterValue(ReflectionHelper.GetXmlName(() => CompareValue), Convert.ToString(CompareValue)));
            // The operator is stored as its integer value, which Deserialize turns back into the
            // enum.
            values.Add(new DataFilterValue(ReflectionHelper.GetXmlName(() => Operator), Convert.ToString((int)Operator)));
            obj.Values = values.ToArray();
        }

        public override void Deserialize(DataFilterProperties obj)
        {
            string compareValue = obj.Values.Single(c => c.Key == ReflectionHelper.GetXmlName(() => CompareValue)).Value;
            // Convert.ToString writes an empty string for a null date, so an empty value restores
            // null and an unset filter round-trips.
            CompareValue = string.IsNullOrEmpty(compareValue) ? (DateTime?)null : Convert.ToDateTime(compareValue);
            Operator = (CompareOperator)Convert.ToInt32(obj.Values.Single(c => c.Key == ReflectionHelper.GetXmlName(() => Operator)).Value);
        }
    }
}
