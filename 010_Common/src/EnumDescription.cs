/*
 * Pairs enum values with display text for presentation, in a generic form (EnumDescription<T>) and
 * an object-based form (EnumDescription) that takes a runtime Type. Each value-only constructor
 * reads the member's DisplayAttribute and DescriptionAttribute through GetAttribute, falling back
 * to the member's ToString() when no DisplayAttribute is returned. The Generate overloads walk
 * Enum.GetValues, optionally filter by an include or exclude list, build one instance per
 * surviving member and can sort the result by DisplayName. The constructors that take an explicit
 * display string skip all attribute lookup and enum checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Common
{
    public sealed class EnumDescription<T> : INotifyPropertyChanged
    {
        public T Value            { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; }
        public string DisplayName { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; }
        public string Description { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EnumDescription(T value)
        {
            // The type check runs before anything is assigned, so a non-enum T fails without
            // producing a half-built object.
            if (!typeof(T).IsEnum)
                throw new ArgumentException("EnumMemberArg");

            Value = value;

            var element = value as Enum;
            if (element == null)
                throw new ArgumentException("MemberArg");

            var attr = element.GetAttribute<DisplayAttribute>();
            // When GetAttribute returns null, DisplayName falls back to the member name, e.g.
            // DayOfWeek.Monday gives "Monday"; Description then stays null unless a
            // DescriptionAttribute is found below.
            DisplayName = (attr != null) ? attr.GetName() : value.ToString();

            var descr = element.GetAttribute<DescriptionAttribute>();
            if (descr != null)
            {
                Description = descr.Description;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EnumDescription(T obj, string displayValue)
        {
            // This constructor does no enum check or attribute lookup, so T may be any type and
            // Description is always null.
            Value        = obj;
            DisplayName  = displayValue;
        }

        /// <summary>
        /// Gets an array of EnumDescription for all the Enum members
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EnumDescription<T>[] Generate(bool sort = false)
        {
            // Exclude with an empty list removes nothing, so every member of T is returned.
            return Generate(new T[0], EnumDescriptionOption.Exclude, sort);
        }

        /// <summary>
        /// Gets an array of EnumDescription for Enum members that match a filter criteria
        /// </summary>
        /// <param name="collection">lookup filter collection</param>
        /// <param name="option">Include/Exclude option for Lookup filter</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EnumDescription<T>[] Generate(T[] collection, EnumDescriptionOption option, bool sort = false)
        {
            var enumType = typeof(T);
            if (!enumType.IsEnum)
            {
                throw new ArgumentException("EnumMemberArg");
            }

            var result = new List<EnumDescription<T>>();
            var arr    = Enum.GetValues(enumType);

            foreach (var i in arr)
            {
                // Include keeps only members found in the collection, and any other option value
                // acts as Exclude. With DayOfWeek and {Saturday, Sunday}, Include yields those two
                // and Exclude yields the five weekdays, in Enum.GetValues order.
                if (option == EnumDescriptionOption.Include && !collection.Contains((T)i))
                    continue;

                if (option != EnumDescriptionOption.Include && collection.Contains((T)i))
                    continue;

                result.Add(new EnumDescription<T>((T)i));
            }

            // Sorting uses OrderBy on DisplayName with the default string comparer; without sort
            // the order is that of Enum.GetValues.
            return sort ? result.OrderBy(i => i.DisplayName).ToArray() : result.ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EnumDescription<T>[] Generate(T[] collection)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("EnumMemberArg");
            }

            var result = new List<EnumDescription<T>>();

            // The caller's order and any duplicates are kept; no filtering happens and each
            // element goes through the checking constructor.
            foreach (var i in collection)
            {
                result.Add(
                    new EnumDescription<T>(i)
                );
            }

            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EnumDescription<T>[] Generate(IEnumerable<T> data, Func<T, string> displayValue)
        {
            var result = new List<EnumDescription<T>>();

            // No enum check here, so data may hold any T; displayValue is called once per element
            // and Description stays null.
            foreach (var i in data)
            {
                result.Add(
                    new EnumDescription<T>(i, displayValue(i))
                );
            }

            return result.ToArray();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString() => string.Format("Value: {0}, Display: {1}", Value, DisplayName);
    }

   /// <summary>
   /// Helper class to create array of "Enum value" to "Enum display attribute" pairs
   /// </summary>
    public sealed class EnumDescription : INotifyPropertyChanged
    {
        public object Value       { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; }
        public string DisplayName { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; }
        public string Description { [MethodImpl(MethodImplOptions.AggressiveInlining)] get; }

        /// <summary>
        /// Note that constructing a type descriptor that contains "Value" equal to "DisplayName" 
        /// is equivalent to having simple string get of the enum.
        /// 
        /// [Example]
        /// DayOfWeek.Monday vs. new EnumDescription(DayOfWeek.Monday, "Monday") is equivalent
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EnumDescription(object value)
        {
            // The check is on the runtime type of the argument, so a boxed enum of any type is
            // accepted.
            if (!value.GetType().IsEnum)
                throw new ArgumentException("EnumMemberArg");

            Value        = value;
            var element  = value as Enum;
            if (element == null)
                throw new ArgumentException("MemberArg");
            var attr     = element.GetAttribute<DisplayAttribute>();
            DisplayName  = (attr != null) ? attr.GetName() : element.ToString();

            var descr = element.GetAttribute<DescriptionAttribute>();
            if (descr != null) 
                Description = descr.Description;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public EnumDescription(object obj, string displayValue)
        {
            // As in the generic form, no check or lookup runs, so Value can be any object.
            Value        = obj;
            DisplayName  = displayValue;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var o = (EnumDescription)obj;
            // Equality depends only on Value, so new EnumDescription(DayOfWeek.Monday, "Mon")
            // equals new EnumDescription(DayOfWeek.Monday); GetHashCode below uses the same Value
            // to stay consistent.
            return Value.Equals(o.Value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override int GetHashCode() => Value.GetHashCode();

        /// <summary>
        /// Gets an array of EnumDescription for all the Enum members
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EnumDescription[] Generate(Type type, bool sort = false)
        {
            return Generate(type, new object[0], EnumDescriptionOption.Exclude, sort);
        }

        /// <summary>
        /// Gets an array of EnumDescription for Enum members that match a filter criteria
        /// </summary>
        /// <param name="type">type for lookup</param>
        /// <param name="collection">lookup filter collection</param>
        /// <param name="option">Include/Exclude option for Lookup filter</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static EnumDescription[] Generate(Type type, object[] collection, 
                   EnumDescriptionOption option, bool sort = false)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            if (!type.IsEnum && !type.IsNullableEnum())
            {
                throw new ArgumentException("EnumMemberArg");
            }

            // A nullable enum type is unwrapped so Enum.GetValues receives the underlying enum
            // type.
            if (type.IsNullableEnum())
                type = Nullable.GetUnderlyingType(type);

            var result = new List<EnumDescription>();
            var arr    = Enum.GetValues(type);

            foreach (var i in arr)
            {
                // Contains on object[] compares boxed values by Equals, so list entries must be of
                // the same enum type; a boxed int 1 does not match DayOfWeek.Monday.
                if (option == EnumDescriptionOption.Include && !collection.Contains(i))
                    continue;

                if (option != EnumDescriptionOption.Include && collection.Contains(i))
                    continue;

                result.Add(new EnumDescription(i));
            }

            return sort ? result.OrderBy(i => i.DisplayName).ToArray() : result.ToArray();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString() => DisplayName;
    }
}
