// Stand-in for the DevComponents WPF editors (DevComponents.WpfEditors): an integer input kept
// between MinValue and MaxValue.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;

namespace DevComponents.WpfEditors
{
    public class IntegerInput : InputNumericControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(int?), typeof(IntegerInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((IntegerInput)d).UpdateText(), CoerceValue));

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register(nameof(MinValue), typeof(int), typeof(IntegerInput),
                new PropertyMetadata(int.MinValue, OnRangeChanged));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register(nameof(MaxValue), typeof(int), typeof(IntegerInput),
                new PropertyMetadata(int.MaxValue, OnRangeChanged));

        public static readonly DependencyProperty IncrementProperty =
            DependencyProperty.Register(nameof(Increment), typeof(int), typeof(IntegerInput), new PropertyMetadata(1));

        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int MinValue
        {
            get { return (int)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public int Increment
        {
            get { return (int)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        protected override IFormattable GetFormattableValue()
        {
            return Value;
        }

        protected override void SetValueFromText(string text)
        {
            Match match = Regex.Match(text ?? string.Empty, @"^\s*[-+]?\d+");
            int value;
            if (match.Success && int.TryParse(match.Value, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                SetCurrentValue(ValueProperty, value);
            else if (string.IsNullOrWhiteSpace(text))
                SetCurrentValue(ValueProperty, null);
        }

        protected override void Step(int direction)
        {
            long value = (long)(Value ?? 0) + (long)direction * Increment;
            SetCurrentValue(ValueProperty, (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, value)));
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var input = (IntegerInput)d;
            var value = (int?)baseValue;
            if (!value.HasValue)
                return null;
            return Math.Max(input.MinValue, Math.Min(input.MaxValue, value.Value));
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }
    }
}
