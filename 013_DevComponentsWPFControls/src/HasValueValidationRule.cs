using System.Globalization;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Validation rule that checks for proposed value that has value.
    /// </summary>
    public class HasValueValidationRule : ValidationRule
    {
        private static HasValueValidationRule _Default;
        /// <summary>
        /// Gets the default rule.
        /// </summary>
        public static HasValueValidationRule Default
        {
            get
            {
                // Lazily created and not synchronized, so concurrent first access could create
                // more than one instance.
                if(_Default == null)
                    _Default = new HasValueValidationRule();
                return _Default;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HasValueValidationRule"/> class.
        /// </summary>
        public HasValueValidationRule()
        {
            // The rule runs on the converted value, so it sees the target type, not the raw text.
            ValidationStep = System.Windows.Controls.ValidationStep.ConvertedProposedValue;
            ErrorDescription = "A value is required.";
            // Empty strings are not reported unless ErrorOnEmptyString is set, but with this
            // default an empty string still fails as white space.
            ErrorOnWhiteSpaceString = true;
        }

        /// <summary>
        /// Gets or sets the error description if value is missing.
        /// </summary>
        public string ErrorDescription { get; set; }
        /// <summary>
        /// Gets or sets whether error is reported if value is empty string.
        /// </summary>
        public bool ErrorOnEmptyString { get; set; }
        /// <summary>
        /// Gets or sets whether error is reported if value is white space string.
        /// </summary>
        public bool ErrorOnWhiteSpaceString { get; set; }

        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if(value == null)
                return new ValidationResult(false, ErrorDescription);
            string s = value as string;
            if (s != null)
            {
                // Values other than null and strings always pass.
                if (ErrorOnEmptyString && string.IsNullOrEmpty(s))
                    return new ValidationResult(false, ErrorDescription);
                if (ErrorOnWhiteSpaceString && string.IsNullOrWhiteSpace(s))
                    return new ValidationResult(false, ErrorDescription);
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
