/*
 * Filters numeric values against an optional decimal threshold, using a chosen comparison
 * operator. A change to either dependency property goes through the static callback to the
 * instance OnFilterChanged, which recomputes IsEmpty. Serialize stores both settings as text pairs
 * keyed by their XML element names, and Deserialize reads them back by those keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Common;

namespace Prirodor.Base.DataFilters
{
	public class NumberCompareFilter : BaseFilter
	{
		static NumberCompareFilter()
		{
			// Both properties share one change callback, and Operator defaults to Higher.
			CompareValueProperty = DependencyProperty.Register("CompareValue", typeof(decimal?), typeof(NumberCompareFilter), new PropertyMetadata(OnFilterChanged));
			OperatorProperty = DependencyProperty.Register("Operator", typeof(CompareOperator), typeof(NumberCompareFilter), new PropertyMetadata(CompareOperator.Higher, OnFilterChanged));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(NumberCompareFilter), new FrameworkPropertyMetadata(typeof(NumberCompareFilter)));
		}

		public NumberCompareFilter() : base(FilterType.NumberCompare)
		{
		}

		[XmlElement("value")]
		public decimal? CompareValue
		{
			get { return GetValue(CompareValueProperty) as decimal?; }
			set { SetValue(CompareValueProperty, value); }
		}
		public static readonly DependencyProperty CompareValueProperty;

		[XmlElement("operator")]
		public CompareOperator Operator
		{
			get { return (CompareOperator)GetValue(OperatorProperty); }
			set { SetValue(OperatorProperty, value); }
		}
		public static readonly DependencyProperty OperatorProperty;

		public override bool Pass(object value)
		{
			// With no threshold, every value passes, which matches IsEmpty being true.
			if (!CompareValue.HasValue)
			{
				return true;
			}

			var convValue = Convert.ToDecimal(value);
			// For example, a value of 5 against 3 gives a positive result, so Higher passes and
			// Lower fails.
			var result = convValue.CompareTo(CompareValue.Value);

			switch (Operator)
			{
				case CompareOperator.Higher:
					return result > 0;
				case CompareOperator.Lower:
					return result < 0;
				case CompareOperator.Equal:
					return result == 0;
				default:
					// Operator values outside the three handled cases throw.
					throw new ArgumentOutOfRangeException();
			}
		}

		public override void Serialize(DataFilterProperties obj)
		{
			var list = new List<DataFilterValue>();
			// A null CompareValue becomes an empty string, which Deserialize turns back into null.
			list.Add(new DataFilterValue(ReflectionHelper.GetXmlName(() => CompareValue), Convert.ToString(CompareValue)));
			// The operator is stored as its integer value and read back with Convert.ToInt32.
			list.Add(new DataFilterValue(ReflectionHelper.GetXmlName(() => Operator), Convert.ToString((int) Operator)));

			obj.Values = list.ToArray();
		}

		public override void Deserialize(DataFilterProperties obj)
		{
			// Single throws if the key is missing or appears more than once.
			var compareValueText = obj.Values.Single(o => o.Key == ReflectionHelper.GetXmlName(() => CompareValue)).Value;
			CompareValue = string.IsNullOrEmpty(compareValueText) ? (decimal?)null : Convert.ToDecimal(compareValueText);
			Operator = (CompareOperator)Convert.ToInt32(obj.Values.Single(o => o.Key == ReflectionHelper.GetXmlName(() => Operator)).Value);
		}

		protected override void OnFilterChanged()
		{
			// IsEmpty is updated before the base call runs.
			IsEmpty = CompareValue == null;

			base.OnFilterChanged();
		}

		private static void OnFilterChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
		{
			((NumberCompareFilter)dependencyObject).OnFilterChanged();
		}
	}
}
