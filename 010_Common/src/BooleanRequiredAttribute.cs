/*
 * Validation rule that passes only a boolean true value.
 */
namespace Common {
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.CompilerServices;

    public class BooleanRequiredAttribute : RequiredAttribute {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsValid(object value) {
            // Null fails first; a non-bool value makes the cast throw.
            return value != null && (bool)value;
        }
    }
}
