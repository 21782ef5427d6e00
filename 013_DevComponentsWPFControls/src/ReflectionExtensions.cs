/*
 * Property reflection helpers built on PropertyDescriptor and on a dotted property-path walker.
 * CanResetValue and ResetValue first defer to the descriptor's own reset logic; when it declines
 * and inferDefault is set, they derive a default from a freshly constructed component or from the
 * property type's DefaultValue, but only for properties with no DefaultValueAttribute and no
 * ShouldPersist method. HasProperty, both GetProperty overloads and GetPropertyValue all run the
 * private ParseProperty walker and differ only in which of its outputs they expose.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Provides extensions that enable easier interaction with reflection mechanisms.
    /// </summary>
    public static class ReflectionExtensions
    {
        /// <summary>
        /// Gets the attribute associated with the @this provided.
        /// </summary>
        public static T GetAttribute<T>(this PropertyDescriptor property) where T : Attribute
        {
            // OfType also matches attributes derived from T; returns null when none is present.
            return property.Attributes.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Returns whether or not the property searched for can be or has been reset to its default
        /// value.
        /// </summary>
        public static bool CanResetValue(this PropertyDescriptor property, object component, bool inferDefault)
        {
            // A positive answer from the descriptor itself short-circuits the inference below.
            if (property.CanResetValue(component))
                return true;

            // Inference runs only when requested and when the property declares neither a
            // DefaultValueAttribute nor a ShouldPersist method; otherwise the descriptor's answer
            // is final.
            if (!inferDefault || !property.ShouldInferDefaultValue())
                return false;

            var constructor = property.ComponentType.GetConstructor(Type.EmptyTypes);

            // The default is what a new component holds, so a constructor setting Count = 5 gives
            // 5; the constructor runs on every call. Without a parameterless constructor the
            // property type's DefaultValue() is used.
            var defaultValue = constructor != null
                                   ? property.GetValue(constructor.Invoke(null))
                                   : property.PropertyType.DefaultValue();

            // With default 5 and current 7 this returns true; with current 5 it returns false
            // since there is nothing to reset.
            return !Equals(defaultValue, property.GetValue(component));
        }

        /// <summary>
        /// Resets the value of the property given on the component specified.
        /// </summary>
        public static void ResetValue(this PropertyDescriptor property, object component, bool inferDefault)
        {
            if (property.CanResetValue(component))
            {
                property.ResetValue(component);
                return;
            }

            // Same inference conditions as CanResetValue; otherwise the call changes nothing.
            if (!inferDefault || !property.ShouldInferDefaultValue())
                return;

            var constructor = property.ComponentType.GetConstructor(Type.EmptyTypes);

            var defaultValue = constructor != null
                                   ? property.GetValue(constructor.Invoke(null))
                                   : property.PropertyType.DefaultValue();

            // Writes the inferred default even when it already equals the current value.
            property.SetValue(component, defaultValue);
        }

        private static bool ShouldInferDefaultValue(this PropertyDescriptor property)
        {
            // The ShouldPersist method is looked up by name on the component type, public or not,
            // instance or static.
            return property.GetAttribute<DefaultValueAttribute>() == null &&
                   property.ComponentType.GetMethod("ShouldPersist" + property.Name,
                                                    BindingFlags.Public | BindingFlags.NonPublic |
                                                    BindingFlags.Instance | BindingFlags.Static) == null;
        }

        /// <summary>
        /// Tries to find a property by a property path string.
        /// </summary>
        public static bool HasProperty(this object source, string propertyPath)
        {
            object value, directSource;
            PropertyInfo prop;
            // Also false when an intermediate value is null, e.g. "A.B" with A null; an empty path
            // counts as found.
            return ParseProperty(source, propertyPath, out prop, out value, out directSource);
        }

        /// <summary>
        /// Tries to locate a property based on the path provided.
        /// </summary>
        public static PropertyInfo GetProperty(this object source, string propertyPath)
        {
            object value, directSource;
            PropertyInfo prop;
            // An empty path returns null here, since the walker succeeds without setting a
            // property.
            return !ParseProperty(source, propertyPath, out prop, out value, out directSource) ? null : prop;
        }

        /// <summary>
        /// Tries to locate a property based on the path provided.
        /// </summary>
        public static PropertyInfo GetProperty(this object source, string propertyPath, out object directSource)
        {
            object value;
            PropertyInfo prop;
            // directSource is the object owning the last segment, e.g. the Customer for
            // "Order.Customer.Name"; on failure it holds the last object whose property was found.
            return !ParseProperty(source, propertyPath, out prop, out value, out directSource) ? null : prop;
        }

        /// <summary>
        /// Tries to get the value of the property from the path provided.
        /// </summary>
        public static object GetPropertyValue(this object source, string propertyPath)
        {
            object directSource;
            PropertyInfo prop;
            object value;
            ParseProperty(source, propertyPath, out prop, out value, out directSource);
            // A failed walk leaves value null, so a missing path and a property holding null both
            // return null.
            return value;
        }

        // a somewhat crude property path walking system
        private static bool ParseProperty(object source, string propertyPath, out PropertyInfo property, out object value,
                                          out object directSource)
        {
            property = null;
            value = null;
            directSource = null;

            // An empty or null path addresses source itself: value and owner are source, property
            // stays null, yet the result is true.
            if (string.IsNullOrEmpty(propertyPath))
            {
                value = source;
                directSource = source;
                return true;
            }

            // Each segment names a property read from the value produced by the previous segment.
            var propertyPieces = propertyPath.Split('.');
            var target = source;

            for (var index = 0; index < propertyPieces.Length; index++)
            {
                // A null intermediate value ends the walk with false, leaving the last found
                // property in property.
                if (target == null)
                    break;

                var prop = propertyPieces[index];
                object collectionIndex = null;
                var collectionIndexPos = prop.IndexOf('[');
                // An indexer is recognised only when '[' is not first and at least two characters
                // follow it; for "Items[0]", pos 5 and length 8 give 5 <= 5. The last character is
                // taken as the closing bracket.
                if (collectionIndexPos > 0 && collectionIndexPos <= (prop.Length - 3))
                {
                    // For "Items[0]" this takes 8 - 5 - 2 = 1 character from position 6, giving
                    // "0".
                    var indexStr = prop.Substring(collectionIndexPos + 1, prop.Length - collectionIndexPos - 2);
                    int tempIndex;
                    // The key is typed by trying int, then double, then leaving the string, so "3"
                    // becomes int 3 and "key" stays a string for a dictionary-style indexer.
                    if (int.TryParse(indexStr, out tempIndex))
                    {
                        collectionIndex = tempIndex;
                    }
                    else
                    {
                        double tempDouble;
                        collectionIndex = double.TryParse(indexStr, out tempDouble) ? tempDouble : (object)indexStr;
                    }

                    prop = prop.Substring(0, collectionIndexPos);
                }

                // Matches a public property by exact name on the runtime type of the current
                // object.
                property = target.GetType().GetProperty(prop);

                // we don't allow property name to come back as null
                if (property == null)
                    return false;

                // Set before stepping, so it names the object that owns the current property.
                directSource = target;

                if (collectionIndex != null)
                {
                    // The indexer is bound dynamically on runtime types, so a list takes an int
                    // and a dictionary a string key; a key type the indexer lacks throws at
                    // runtime.
                    dynamic temp = property.GetValue(target, null);
                    target = temp[(dynamic)collectionIndex];
                }
                else
                    target = property.GetValue(target, null);

                // Success is decided at the last segment, whose value after any indexing is the
                // result.
                if (index + 1 >= propertyPieces.Length)
                {
                    value = target;
                    return true;
                }
            }

            // Reached only when the loop broke on a null intermediate value.
            return false;
        }
    }
}
