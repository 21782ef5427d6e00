/*
 * Reflection helpers that classify types for the property grid: default values, Nullable<T>
 * detection, numeric kinds, collection and list shape, element type and enum value validity. Most
 * return false for a null type, while IsGenericList, GetCollectionMemberType and IsValidEnumValue
 * have no null check. Collection and list tests look interfaces up by name. ICollection and IList
 * match the non-generic interfaces, and the names ending in `1 match the generic ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevComponents.WPF.Controls
{
    public static class TypeExtensions
    {
        public static object DefaultValue(this Type type)
        {
            // Value types give a boxed default, e.g. int gives 0 and bool gives false. A
            // Nullable<int> instance boxes to null, as reference types give null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        
        public static bool IsNullable(this Type type)
        {
            if (type == null)
            {
                return false;
            }

            if (type == typeof(Nullable))
            {
                return true;
            }

            // Example: int? passes as a closed Nullable<> type, while int and string do not.
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(Nullable<>)))
            {
                return true;
            }

            return false;
        }

        public static bool IsNumeric(this Type type, bool convertNullable = true)
        {
            if (type == null)
            {
                return false;
            }

            // Example: with the default flag, double? unwraps to Double and passes, but with
            // convertNullable false its type code is Object and it fails. Type.GetTypeCode reports
            // an enum by its underlying integer code, so enum types pass too, while bool and char
            // do not.
            var checkType = convertNullable && IsNullable(type) ? Nullable.GetUnderlyingType(type) : type;
            switch (Type.GetTypeCode(checkType))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsNumericIntegral(this Type type, bool convertNullable = true)
        {
            if (type == null)
            {
                return false;
            }

            // Uses the same unwrapping as IsNumeric, but Single, Double and Decimal are excluded.
            var checkType = convertNullable && IsNullable(type) ? Nullable.GetUnderlyingType(type) : type;
            switch (Type.GetTypeCode(checkType))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsCollection(this Type type)
        {
            // Arrays, List<T> and dictionaries pass. String does not, since it implements only the
            // enumerable interfaces.
            return type != null && ((type.GetInterface("ICollection") != null) || (type.GetInterface("ICollection`1") != null)); 
        }

        public static bool IsReadOnlyCollection(this Type type)
        {
            if (type == null)
            {
                return false;
            }

            if (!IsCollection(type))
            {
                return false;
            }

            if (!type.IsGenericType)
            {
                // Non-generic types count only when derived from ReadOnlyCollectionBase. Generic
                // ones count only when their definition is ReadOnlyCollection<> itself, so a
                // generic subclass of it does not.
                return typeof(System.Collections.ReadOnlyCollectionBase).IsAssignableFrom(type);
            }

            if (type.GetGenericTypeDefinition() == typeof(ReadOnlyCollection<>))
            {
                return true;
            }

            return false;
        }

        public static bool IsEnumerable(this Type type)
        {
            // String is excluded even though it is enumerable.
            return type != null && (type != typeof(string) && (typeof(IEnumerable).IsAssignableFrom(type) || typeof(IEnumerable<>).IsAssignableFrom(type)));
        }

        public static bool IsGenericCollection(this Type type)
        {
            if (type != null)
            {
                Type genericCollectionTypeDefinition = type.GetInterface("ICollection`1");
                return genericCollectionTypeDefinition != null;
            }

            return false;
        }

        public static bool IsList(this Type type)
        {
            // Arrays implement IList, so they count as lists.
            return type != null && ((type.GetInterface("IList") != null) || (type.GetInterface("IList`1") != null));
        }

        public static bool IsGenericList(this Type type)
        {
            return type.GetInterface("IList`1") != null;
        }

        public static Type GetCollectionMemberType(this Type collectionType)
        {
            // Example: int[] gives int and List<string> gives string. A type with no generic
            // ICollection<T>, such as ArrayList, gives object.
            if (collectionType.IsArray)
            {
                return collectionType.GetElementType();
            }

            var gicolType = collectionType.GetInterface("ICollection`1");
            if (gicolType != null)
            {
                var genArgs = gicolType.GetGenericArguments();
                return genArgs[0];
            }

            return typeof(object);
        }

        public static bool IsValidEnumValue(this Type enumType, object enumValue)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("enumType is not an enum.");
            }

            Enum convertedEnumValue;
            if (enumValue.GetType() == enumType)
                convertedEnumValue = (Enum)enumValue;
            else
            {
                try
                {
                    // Enum.ToObject accepts only integral values, and anything else throws
                    // ArgumentException, which is reported as invalid. A null enumValue throws
                    // earlier at GetType.
                    convertedEnumValue = (Enum)Enum.ToObject(enumType, enumValue);
                }
                catch (ArgumentException)
                {
                    // underlying type is not integer
                    return false;
                }
            }

            var testDouble = 0.0d;
            // An undefined value prints as its number, e.g. 99 prints "99", parses and is
            // rejected. A defined name, or a [Flags] combination printed as "A, B", does not parse
            // and is accepted.
            if (double.TryParse(convertedEnumValue.ToString(), out testDouble)) return false;

            return true;
        }
    }
}
