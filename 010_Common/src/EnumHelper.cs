using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Common
{
    /// <summary>
    /// Helpers for enum members: their attributes, display names, descriptions and values.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the attribute of type T set on the enum member, or null when it has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // A value that is no declared member (e.g. a combination of flags) has no field, and
            // so no attribute.
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            return field == null ? null : (T)field.GetCustomAttributes(typeof(T), false).FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasAttribute<T>(Enum value) where T : Attribute
        {
            return GetAttribute<T>(value) != null;
        }

        /// <summary>
        /// Gets the name of the member's Display attribute, or the member name without one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayName(this Enum value)
        {
            var attr = GetAttribute<DisplayAttribute>(value);
            return attr != null ? attr.GetName() : value.ToString();
        }

        /// <summary>
        /// Gets the display names of all members of the enum type, except the excluded ones, in
        /// the order of their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GetDisplayNames(Type type, Enum[] excluded = null)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            return Enum.GetValues(type).Cast<Enum>()
                .Where(i => excluded == null || !excluded.Contains(i))
                .Select(GetDisplayName)
                .ToArray();
        }

        /// <summary>
        /// Gets the text of the member's Description attribute, or null without one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDescription(this Enum value)
        {
            return GetAttribute<DescriptionAttribute>(value)?.Description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasDescription(Enum value)
        {
            return GetAttribute<DescriptionAttribute>(value) != null;
        }

        /// <summary>
        /// Gets all values of the enum T, except the excluded ones, in the order of their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] GetAllValues<T>(params T[] excluded) where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Where(i => !excluded.Contains(i)).ToArray();
        }

        /// <summary>
        /// Tells whether the values hold every value of the enum T.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasAllMembers<T>(IEnumerable<T> values) where T : struct
        {
            if (values == null)
                throw new ArgumentNullException(nameof(values));

            return GetAllValues<T>().All(values.Contains);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt(Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
