using System;
using System.Globalization;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Validation rule that checks for value being in the correct range.
    /// </summary>
    public class DateRangeValidationRule : ValidationRule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateRangeValidationRule"/> class.
        /// </summary>
        public DateRangeValidationRule()
        {
            ValidationStep = System.Windows.Controls.ValidationStep.ConvertedProposedValue;
            Maximum = DateTime.MaxValue;
            Minimum = DateTime.MinValue;
            LessThanMinimumDescription = "Date must be after {0}";
            GreaterThanMaximumDescription = "Date must be before {0}";
        }

        /// <summary>
        /// Gets or sets the less than minimum error description.
        /// </summary>
        public string LessThanMinimumDescription { get; set; }
        /// <summary>
        /// Gets or sets the greater than maximum error descrption.
        /// </summary>
        public string GreaterThanMaximumDescription { get; set; }

        /// <summary>
        /// Gets or sets the minimum date.
        /// </summary>
        public DateTime Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum date.
        /// </summary>
        public DateTime Maximum { get; set; }

        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // The cast throws if the converted value is not a DateTime, including null.
            DateTime newValue = (DateTime) value;
            // Both bounds are inclusive, so a value equal to Minimum or Maximum passes.
            if (newValue < Minimum)
            {
                string desrc = LessThanMinimumDescription;
                // Formatting only happens when the text contains {0}; other text is returned as it
                // is.
                if (desrc != null && desrc.Contains("{0}"))
                    desrc = string.Format(desrc, Minimum);
                return new ValidationResult(false, desrc);
            }
            if (newValue > Maximum)
            {
                string desrc = GreaterThanMaximumDescription;
                if (desrc != null && desrc.Contains("{0}"))
                    desrc = string.Format(desrc, Maximum);
                return new ValidationResult(false, desrc);
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
