using System;
using System.Globalization;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Validation rule that checks for value being in the correct range.
    /// </summary>
    public class NumericRangeValidationRule : ValidationRule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericRangeValidationRule"/> class.
        /// </summary>
        public NumericRangeValidationRule()
        {
            ValidationStep = ValidationStep.ConvertedProposedValue;
            LessThanMinimumDescription = "Value must be greater than {0}";
            GreaterThanMaximumDescription = "Value must be less than {0}";
            Minimum = double.NegativeInfinity;
            Maximum = double.PositiveInfinity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericRangeValidationRule"/> class.
        /// </summary>
        /// <param name="minimum">Minimum allowed value.</param>
        /// <param name="maximum">Maximu allowed value.</param>
        public NumericRangeValidationRule(double minimum, double maximum)
        {
            // This constructor does not set the descriptions or the validation step, so the
            // descriptions stay null and the rule runs at the base class default step.
            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>
        /// Gets or sets the less than minimum error description.
        /// </summary>
        public string LessThanMinimumDescription { get; set; }
        /// <summary>
        /// Gets or sets the greater than maximum error descrption.</summary>
        public string GreaterThanMaximumDescription { get; set; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        public double Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        public double Maximum { get; set; }

        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // A missing value is valid here, so pair this rule with HasValueValidationRule when a
            // value is required.
            if (value == null)
                return ValidationResult.ValidResult;
            // Text that does not parse as a double in the given culture yields a failed result.
            double currentValue;
            try
            {
                currentValue = (double) Convert.ChangeType(value, typeof (double), cultureInfo);
            }
            catch (FormatException ex)
            {
                return new ValidationResult(false, ex.Message);
            }
            // The maximum is checked first, so when Minimum exceeds Maximum an out-of-range value
            // reports the maximum message.
            if (currentValue > Maximum)
            {
                string desrc = GreaterThanMaximumDescription;
                if (desrc != null && desrc.Contains("{0}"))
                    desrc = string.Format(desrc, Maximum);
                return new ValidationResult(false, desrc);
            }
            if (currentValue < Minimum)
            {
                string desrc = LessThanMinimumDescription;
                if (desrc != null && desrc.Contains("{0}"))
                    desrc = string.Format(desrc, Minimum);
                return new ValidationResult(false, desrc);
            }
            return ValidationResult.ValidResult;
        }
    }
}
