/*
 * A WPF filter that passes values whose date compares to a set date according to the chosen
 * operator. Changing either dependency property calls OnFilterChanged. That method sets IsEmpty
 * from whether a date is set, then defers to the base class. In Pass, an unset date means every
 * value passes.
 */
using System;
using System.Windows;
using System.Xml.Serialization;
using Common;

namespace Prirodor.Base.DataFilters
{
    public partial class DateCompareFilter : BaseFilter
    {
        public static readonly DependencyProperty CompareValueProperty = DependencyProperty.Register("CompareValue", typeof(DateTime?), typeof(DateCompareFilter), new PropertyMetadata((c, d) => ((DateCompareFilter)c).OnFilterChanged()));

        /// <summary>
        /// Operator defaults to Higher, so a new filter keeps dates on or after the compare date.
        /// </summary>
        public static readonly DependencyProperty OperatorProperty = DependencyProperty.Register("Operator", typeof(CompareOperator), typeof(DateCompareFilter), new PropertyMetadata(CompareOperator.Higher, (c, d) => ((DateCompareFilter)c).OnFilterChanged()));

        static DateCompareFilter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateCompareFilter), new FrameworkPropertyMetadata(typeof(DateCompareFilter)));
        }

        public DateCompareFilter() : base(FilterType.DateCompare)
        {
        }

        /// <summary>
        /// The operator used for comparing values.
        /// </summary>
        [XmlElement("operator")]
        public CompareOperator Operator
        {
            get { return (CompareOperator)GetValue(OperatorProperty); }
            set { SetValue(OperatorProperty, value); }
        }

        /// <summary>
        /// The value to compare with.
        /// </summary>
        [XmlElement("value")]
        public DateTime? CompareValue
        {
            get { return GetValue(CompareValueProperty) as DateTime?; }
            set { SetValue(CompareValueProperty, value); }
        }

        public override bool Pass(object value)
        {
            if (!CompareValue.HasValue) return true;
            // Values that cannot convert to a date throw here.
            DateTime actualValue = Convert.ToDateTime(value);
            // The result is negative when the value is earlier than the compare date, zero when
            // equal, and positive when later.
            int result = actualValue.CompareTo(CompareValue.Value);

            switch (Operator)
            {
                case CompareOperator.Higher:
                    // Higher and Lower are inclusive, so a value at exactly the compare instant
                    // passes both.
                    return result >= 0;
                case CompareOperator.Lower:
                    return result <= 0;
                case CompareOperator.Equal:
                    // The full DateTime is compared, so the time of day must match as well as the
                    // date.
                    return result == 0;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override void OnFilterChanged()
        {
            // IsEmpty is updated before the base call, so that call sees the current state.
            IsEmpty = !CompareValue.HasValue;
            base.OnFilterChanged();
        }
    }
}
