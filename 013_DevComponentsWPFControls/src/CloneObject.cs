using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Copies values so that an edited copy does not change the original.
    /// </summary>
    internal static class CloneObject
    {
        /// <summary>
        /// Returns a copy made through ICloneable or Freezable.Clone; value types, strings and
        /// other objects that cannot be copied are returned as they are.
        /// </summary>
        public static T Clone<T>(T source)
        {
            object value = source;
            if (value == null || value is string || value.GetType().IsValueType)
                return source;

            var freezable = value as Freezable;
            if (freezable != null)
                return (T)(object)freezable.Clone();

            var cloneable = value as ICloneable;
            if (cloneable != null)
                return (T)cloneable.Clone();

            return source;
        }
    }
}
