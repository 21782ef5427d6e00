/*
 * Extension helpers that search, index, count or test sequences for items. Each helper uses IList
 * members where it can, and otherwise walks the sequence from the start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    public static class EnumerableExtensions
    {
        public static int IndexOf(this IEnumerable enumerable, object value)
        {
            var list = enumerable as IList;
            if (list != null) return list.IndexOf(value);
            // The IList cast comes first, so a null sequence only reaches this check, and it
            // returns -1 instead of throwing.
            if (enumerable == null) return - 1;

            var index = 0;

            foreach (var item in enumerable)
            {
                if (Equals(item, value)) return index;
                // checked makes a sequence longer than int.MaxValue throw OverflowException
                // instead of wrapping to a negative index.
                index = checked (index + 1);
            }

            return -1;
        }

        public static int IndexOf<T>(this IEnumerable<T> enumerable, Predicate<T> selector)
        {
            if (enumerable == null) return - 1;

            var index = 0;
            foreach (var item in enumerable)
            {
                if (selector(item))
                {
                    return index;
                }
                index ++;
            }

            return -1;
        }

        public static object GetItemAt(this IEnumerable enumerable, int index)
        {
            var list = enumerable as IList;
            if (list != null)
            {
                return list[index];
            }

            if (enumerable == null)
            {
                return null;
            }

            var i = 0;
            // The counter advances once per item tested, so index 2 returns the third item; an
            // out-of-range index gives null here, where the IList path would throw.
            return enumerable.Cast<object>().FirstOrDefault(item => i++ == index);
        }

        public static bool HasItems(this IEnumerable enumerable)
        {
            return enumerable.Cast<object>().Any();
        }

        public static bool HasItems<T>(this IEnumerable<T> enumerable, Predicate<T> predicate)
        {
            return enumerable.Any(item => predicate == null || predicate(item));
        }

        public static int Count(this IEnumerable enumerable)
        {
            return enumerable.Cast<object>().Count();
        }
    }
}
