using System;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Defines validation error items that can be shown for each row for each validation rule.
    /// </summary>
    public class RowValidationError : IEquatable<RowValidationError>
    {
        public RowValidationError(object errorContent, ValidationRule rule)
        {
            ErrorContent = errorContent;
            ValidationRule = rule;
        }

        /// <summary>
        /// Gets the error content to be displayed.
        /// </summary>
        public object ErrorContent { get; private set; }

        /// <summary>
        /// Gets validation rule that triggered the error.
        /// </summary>
        /// <value>The validation rule.</value>
        public ValidationRule ValidationRule { get; private set; }

        #region IEquatable<RowValidationError> Members

        /// <summary>
        /// Two errors count as equal when they share the same rule instance, whatever their
        /// content; GetHashCode is not overridden to match.
        /// </summary>
        public bool Equals(RowValidationError other)
        {
            return other != null && other.ValidationRule == ValidationRule;
        }

        #endregion
    }
}
