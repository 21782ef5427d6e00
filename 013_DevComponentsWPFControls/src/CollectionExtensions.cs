using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Specifies additional collection based extensions.
    /// </summary>
    public static class CollectionExtensions
    {
        #region Misc

        /// <summary>
        /// The collection to get the member type from.
        /// </summary>
        public static Type MemberType(this IEnumerable collection)
        {
            if (collection == null)
                return null;

            // A type that reports object as its member type is probed through its first element
            // instead. An empty or null-first collection gives object.
            Type result = collection.GetType().GetCollectionMemberType();
            if (result != typeof(object))//Not plain old .Net Array
                return result;

            object item = collection.GetItemAt(0);
            if (item == null)
                return typeof(object);

            return item.GetType();
        }

        /// <summary>
        /// Returns the index of a given item in an array.
        /// </summary>
        public static int IndexOf(this System.Array array, object value)
        {
            int i = 0;
            foreach (object obj in array)
            {
                if (object.Equals(obj, value))
                    return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Gets the key for the given value in the dictionary.
        /// </summary>
        public static K KeyFromValue<K, V>(this IDictionary<K, V> dictionary, V value)
        {
            // Returns the first matching key, or default(K) when none matches. Calling Equals on a
            // null dictionary value throws.
            return dictionary.Keys.FirstOrDefault(key => dictionary[key].Equals(value));
        }

        /// <summary>
        /// Moves an item within the list.
        /// </summary>
        public static void Move<T>(this IList<T> list, T item, int newIndex)
        {
            // An item that is not found gives -1, and RemoveAt(-1) throws, so the item must be in
            // the list.
            int index = list.IndexOf(item);
            if (index == newIndex)
                return;
            list.RemoveAt(index);
            list.Insert(newIndex, item);
        }

        /// <summary>
        /// Moves an item within the list.
        /// </summary>
        public static void Move(this IList list, object item, int newIndex)
        {
            int index = list.IndexOf(item);
            if (index == newIndex)
                return;
            list.RemoveAt(index);
            list.Insert(newIndex, item);
        }

        /// <summary>
        /// Synchronizes two lists, without changing the list composition so that it match the other list. 
        /// </summary>
        /// <param name="list">The list to be sync, the list to invoke SynchronizeWith.</param>
        /// <param name="other">The list to sync with</param>
        public static bool SynchronizeWith(this IList list, IList other)
        {
            if (list == null)
                return false;
            bool anyChangesDetected = false;
            // A null other empties the list.
            int count = (other != null ? other.Count : 0);
            for (int i = 0; i < count; i++)
            {
                object otherItem = other[i];
                if (list.Count > i)
                {
                    object item = list[i];
                    if (!object.Equals(item, otherItem))
                    {
                        // An item found further down is moved up to i. If it is missing, or
                        // already placed before i as a duplicate, a new entry is inserted.
                        // Positions 0 to i always match other afterwards.
                        int index = list.IndexOf(otherItem);
                        if (index > i)
                            list.Move(otherItem, i);
                        else
                            list.Insert(i, otherItem);
                        anyChangesDetected = true;
                    }
                }
                else
                {
                    list.Add(otherItem);
                    anyChangesDetected = true;
                }
            }
            int totalCount = list.Count;
            if (totalCount > count)
            {
                // Removes from the end backwards so the indices still to be visited stay valid.
                for (int i = totalCount - 1; i >= count; i--)
                {
                    list.RemoveAt(i);
                    anyChangesDetected = true;
                }
            }
            return anyChangesDetected;
        }
        #endregion
    }
}
