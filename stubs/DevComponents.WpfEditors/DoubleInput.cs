// Stand-in for the DevComponents WPF editors (DevComponents.WpfEditors): a floating-point input
// kept between MinValue and MaxValue.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;

namespace DevComponents.WpfEditors
{
    public class DoubleInput : InputNumericControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double?), typeof(DoubleInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((DoubleInput)d).UpdateText(), CoerceValue));

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register(nameof(MinValue), typeof(double), typeof(DoubleInput),
                new PropertyMetadata(double.MinValue, OnRangeChanged));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register(nameof(MaxValue), typeof(double), typeof(DoubleInput),
                new PropertyMetadata(double.MaxValue, OnRangeChanged));

        public static readonly DependencyProperty IncrementProperty =
            DependencyProperty.Register(nameof(Increment), typeof(double), typeof(DoubleInput), new PropertyMetadata(1d));

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        protected override IFormattable GetFormattableValue()
        {
            return Value;
        }

        protected override void SetValueFromText(string text)
        {
            string separator = Regex.Escape(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            Match match = Regex.Match(text ?? string.Empty, @"^\s*[-+]?(\d+(" + separator + @"\d*)?|" + separator + @"\d+)");
            double value;
            if (match.Success && double.TryParse(match.Value, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                SetCurrentValue(ValueProperty, value);
            else if (string.IsNullOrWhiteSpace(text))
                SetCurrentValue(ValueProperty, null);
        }

        protected override void Step(int direction)
        {
            SetCurrentValue(ValueProperty, (Value ?? 0d) + direction * Increment);
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var input = (DoubleInput)d;
            var value = (double?)baseValue;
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
