using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Prirodor.API
{
    static class Helper
    {
        /// <summary>
        /// Gets the display name of the enum field.
        /// </summary>
        /// <param name="value">The enum field.</param>
        /// <returns>The value of the <c>DisplayAttribute</c> annotation or the field name, if the annotation is missing.</returns>
        public static string GetEnumDisplayName(this Enum value)
        {
            var type = value.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException(
                    $"Type '{type}' is not Enum");
            }
            // ToString on a combined flags value or an undefined number yields no single member
            // name, so the lookup finds nothing and throws.
            var members = type.GetMember(value.ToString());
            if (members.Length == 0)
            {
                throw new ArgumentException(
                    $"Member '{value}' not found in type '{type.Name}'");
            }
            // Only the first member matters; inherited attributes are ignored.
            var attributes = members[0].GetCustomAttributes(typeof(DisplayAttribute), false);
            if (attributes.Length == 0)
            {
                return value.ToString();
            }
            var attribute = (DisplayAttribute)attributes[0];
            // GetName may return a localized string when the annotation names a resource type.
            return attribute.GetName();
        }
    }
}
