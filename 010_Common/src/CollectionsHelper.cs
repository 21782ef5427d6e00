using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Controls;

namespace Common
{
	/// <summary>
	/// Represents helper class for system collections.
	/// </summary>
	public static partial class CollectionsHelper
	{
		// limit the number of items in source
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LimitTo<T>(this IList<T> list, int count)
		{
			if (list == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));
			if (count <= 0)
				throw new ArgumentOutOfRangeException(GetStringResource("CollectionsHelper_LimitTo_OutOfRange"));

			// Removing at index count each time keeps the first count items. Example: 5 items with
			// count 2 removes index 2 three times. count must be at least 1, so this never empties
			// the list.
			while (list.Count > count)
				list.RemoveAt(count);
		}

		// swap items in collection
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Swap<T>(this IList<T> list, int index1, int index2)
		{
			if (list == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));
			if (index1 < 0 || index1 >= list.Count)
				throw new ArgumentOutOfRangeException(GetStringResource("CollectionsHelper_Swap_OutOfRange"));
			if (index2 < 0 || index2 >= list.Count)
				throw new ArgumentOutOfRangeException(GetStringResource("CollectionsHelper_Swap_OutOfRange"));
			// Both indexes were range-checked first, so an out-of-range index throws even when the
			// two are equal.
			if (index1 == index2)
				return; // nothing to do

			T temp = list[index1];
			list[index1] = list[index2];
			list[index2] = temp;
		}

		// remove item from stack
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Remove<T>(this Stack<T> stack, T item)
		{
			if (stack == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));
			if (!stack.Contains(item))
				return;

			// CopyTo writes the stack in pop order, top item first. list.Remove then drops the
			// first match, which is the copy nearest the top.
			T[] temp = new T[stack.Count];
			stack.CopyTo(temp, 0);

			List<T> list = new List<T>(temp);
			list.Remove(item);
			// Reversing puts the bottom item first, so pushing the list in order rebuilds the
			// stack in its original order minus one item. Example: pushes A, B, C; removing B
			// leaves pop order C, A.
			list.Reverse();

			stack.Clear();
			foreach (T e in list)
				stack.Push(e);
		}

		// sort collection
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Sort<TSource, TKey>(this IList<TSource> source, Func<TSource, TKey> keySelector)
		{
			if (source == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Sort_SourceEmpty"));
			if (keySelector == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Sort_KeyEmpty"));

			// OrderBy is lazy and reads source, so the sorted items are copied to an array before
			// Clear. Without ToArray the query would run against the emptied list and leave it
			// empty. OrderBy is stable, so items with equal keys keep their relative order.
			TSource[] items = source.OrderBy(keySelector).ToArray();
			source.Clear();
			// IList<T> has no AddRange, so this binds to the AddRange extension in this class,
			// which adds the items one by one.
			source.AddRange(items);
		}

		// shuffle collection
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Shuffle<T>(this IList<T> list)
		{
			if (list == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));

			Random random = new Random();
			int n = list.Count;

			while (n > 1)
			{
				n--;
				// Next(n + 1) yields 0..n inclusive, so the item at n may stay where it is; this
				// keeps every ordering equally likely. Empty and one-item lists are left
				// unchanged.
				int k = random.Next(n + 1);
				T item = list[k];
				list[k] = list[n];
				list[n] = item;
			}
		}

		// checks if the specified value is one of the given items
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool In<T>(this T value, params T[] items)
		{
			// No items means no match, so the answer is false for any value.
			if (items.Length == 0)
				return false;

			return items.Contains(value);
		}

		// checks if the specified value isn't one of the given items
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool NotIn<T>(this T value, params T[] items)
		{
			// No items means value is never among them, so the answer is true.
			if (items.Length == 0)
				return true;

			return !items.Contains(value);
		}

		// takes all items before the specified item
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<TSource> Before<TSource>(this IEnumerable<TSource> data, TSource item)
		{
			// This is an iterator, so these checks run on the first MoveNext rather than at the
			// call. data is enumerated twice, once by Contains and once by the loop.
			if (data == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_IEnumerable_SourceEmpty"));
			if (!data.Contains(item))
				throw new ArgumentException(GetStringResource("CollectionsHelper_Before_ItemDoesntExist"));

			foreach (TSource obj in data)
			{
				// Only items before the first equal item are yielded. Anything after it, including
				// later copies, is never reached.
				if (Object.Equals(obj, item))
					yield break;

				yield return obj;
			}
		}

		// take last n items from sequence
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<TSource> TakeLast<TSource>(this IEnumerable<TSource> data, int count)
		{
			if (data == null)
				throw new ArgumentNullException(GetStringResource("PaginatedList_Paginate_dataEmpty"));
			if (count <= 0)
				throw new ArgumentException(String.Format(GetStringResource("CollectionsHelper_TakeLast_OutOfRange"), count));

			// Count and Skip each enumerate data, so the sequence must give the same items when
			// read twice. Example: ten items with count 3 skips the first seven.
			int sequenceCount = data.Count();

			// When count is at least the length, data itself is returned, not a copy.
			if (sequenceCount <= count)
				return data;

			int unwantedItemsCount = sequenceCount - count;
			return data.Skip(unwantedItemsCount);
		}

		// finds duplicate items in a collection
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<TSource> FindDuplicates<TSource, TKey>(this IEnumerable<TSource> data, Func<TSource, TKey> keySelector)
		{
			// Each key with two or more items yields only its first item, in order of the key's
			// first appearance. Keys seen once yield nothing. Example: A1, B, A2 with key letter
			// gives A1. Grouping is deferred until enumeration.
			return data.GroupBy(keySelector)
				.Where(group => group.Count() > 1) // ignore single items
				.Select(group => group.First());
		}

		// sorts collection dynamically
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<TSource> SortBy<TSource, TKey>(this IEnumerable<TSource> data, Func<TSource, TKey> keySelector, SortingDirection direction)
		{
			if (data == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_IEnumerable_SourceEmpty"));
			if (keySelector == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_IEnumerable_KeyEmpty"));

			// The result is deferred; data is sorted each time the result is enumerated, and equal
			// keys keep their input order.
			return direction == SortingDirection.Ascending ?
				data.OrderBy(keySelector) :
				data.OrderByDescending(keySelector);
		}

		// checks if the Dictionary contains the key and adds it, otherwise updates the value
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddOrChange<T1, T2>(this Dictionary<T1, T2> dictionary, T1 key, T2 value)
		{
			if (dictionary == null)
				throw new ArgumentNullException(GetStringResource("Collections_AddOrChange_DictEmpty"));
			if (key == null)
				throw new ArgumentNullException(GetStringResource("Collections_AddOrChange_KeyEmpty"));

			// An existing key keeps its entry and gets the new value.
			if (dictionary.ContainsKey(key))
				dictionary[key] = value;
			else
				dictionary.Add(key, value);
		}

		// gets index of the specified value
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetIndex<T>(this T[] values, T value)
		{
			if (values == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_IEnumerable_SourceEmpty"));

			for (int i = 0; i < values.Length; i++)
			{
				// Comparison uses the element's Equals. The first match wins, and -1 means no
				// match.
				if (Object.Equals(values[i], value))
					return i;
			}

			return -1;
		}

		// replaces collection items
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Replace<T>(this ICollection<T> collection, T item)
		{
			if (item == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_ItemEmpty"));

			// collection is checked for null in the overload this calls.
			collection.Replace(new T[] { item });
		}

		// replaces collection items
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Replace<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			if (collection == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_CollectionEmpty"));
			if (items == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_ItemsEmpty"));

			// remove all items
			collection.Clear();

			// items is read after Clear, so it must not be collection itself or a lazy query over
			// it; otherwise nothing is added.
			foreach (T item in items)
				collection.Add(item);
		}

		// gets WPF control items
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object[] GetItems(this ItemCollection collection)
		{
			if (collection == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_CollectionEmpty"));

			List<object> result = new List<object>();

			// The cast selects the non-generic enumerator. The array is a snapshot taken at this
			// call, so later changes to the control's items don't affect it.
			foreach (object item in (IEnumerable)collection)
				result.Add(item);

			return result.ToArray();
		}

		// converts DataRowCollection object to an array
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataRow[] ToArray(this DataRowCollection rows)
		{
			if (rows == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_ItemsEmpty"));

			// Rows are copied in collection order into a new array.
			return rows.Cast<DataRow>().ToArray();
		}

		/// <summary>
		/// Adds the elements of the specified collection to the end of List.
		/// </summary>
		/// <param name="collection">Target collection.</param>
		/// <param name="data">Source data.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddRangeNonGeneric<T>(this ICollection<T> collection, IEnumerable data)
		{
			if (collection == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_CollectionEmpty"));
			if (data == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));

			// The foreach casts each element to T, so an element of another type throws
			// InvalidCastException. Items added before that point stay in collection.
			foreach (T item in data)
				collection.Add(item);
		}

		/// <summary>
		/// Adds the elements of the specified collection to the end of List.
		/// </summary>
		/// <param name="collection">Target collection.</param>
		/// <param name="data">Source data.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> data)
		{
			if (collection == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_CollectionEmpty"));
			if (data == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));

			// Items are added one at a time; any added before an exception stay in collection.
			foreach (T item in data)
				collection.Add(item);
		}

		// adds a sequence to a dictionary
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddRange<T1, T2>(this IDictionary<T1, T2> dictionary, IEnumerable<KeyValuePair<T1, T2>> data)
		{
			if (dictionary == null)
				throw new ArgumentNullException(GetStringResource("Collections_AddRange_DictEmpty"));
			if (data == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));

			// IDictionary.Add throws on an existing key, and pairs added before that stay.
			foreach (KeyValuePair<T1, T2> element in data)
				dictionary.Add(element);
		}

		// gets collection items count
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Count(this IEnumerable collection)
		{
			if (collection == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_CollectionEmpty"));

			int count = 0;
			// Walks the whole sequence on every call, even for collections that already know their
			// count.
			foreach (object item in collection)
				count++;
			return count;
		}

		// takes the object at the specified index
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetObjectAt(this IEnumerable collection, int index)
		{
			if (collection == null)
				throw new ArgumentNullException(GetStringResource("CollectionsHelper_Replace_CollectionEmpty"));
			if (index < 0)
				throw new ArgumentException(GetStringResource("CollectionsHelper_GetObjectAt_IndexException"));

			int i = 0;
			foreach (object item in collection)
			{
				if (i == index)
					return item;
				i++;
			}

			// Null is returned both past the end and when the item at index is itself null.
			return null;
		}

		// creates collection items' hash
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateCollectionItemsHash<T>(this IEnumerable<T> items, HashAlgorithm algorithm)
		{
			// Null or empty input returns an empty string, and the algorithm is never used.
			if (items == null || !items.Any())
				return String.Empty;

			// Each hash code is halved in decimal, so odd codes keep their half. Example: codes 3
			// and 4 give 1.5 + 2 = 3.5, checksummed as the text "3.5". Decimal holds the sum of
			// Int32 halves without overflow for any list that fits in memory. The invariant
			// culture keeps the decimal point the same on every locale. Addition ignores order, so
			// the same items in any order give the same checksum.
			return SecurityHelper.CreateChecksum(items.Sum(item => item.GetHashCode() / 2M).ToString(CultureInfo.InvariantCulture), algorithm);
		}

		/// <summary>
		/// Removes the null items from collection.
		/// </summary>
		/// <param name="collection">Source collection.</param>
		/// <returns>Array of non-null items.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] RemoveNulls<T>(this IEnumerable<T> collection) where T : class
		{
			return RemoveItems(collection, null);
		}

		/// <summary>
		/// Removes the specified items from collection.
		/// </summary>
		/// <param name="collection">Source collection.</param>
		/// <param name="item">Item to remove. Use <b>null</b> to remove <b>null</b> items.</param>
		/// <returns>Array of all items that don't match the specified item.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] RemoveItems<T>(this IEnumerable<T> collection, T item) where T : class
		{
			if (collection == null)
				throw new ArgumentNullException(GetStringResource("IEnumerable_Source_Empty"));

			// With the class constraint, != compares references, so an item that is equal but a
			// different instance is kept.
			return collection.Where(obj => obj != item).ToArray();
		}

		/// <summary>
		/// Checks if the collection is null or empty.
		/// </summary>
		/// <param name="collection">Source collection.</param>
		/// <returns><b>True</b> if the collection is null or empty, <b>false</b>otherwise.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
		{
			return collection == null || collection.Count == 0;
		}

		/// <summary>
		/// Returns an empty array of type T.
		/// </summary>
		/// <returns>Empty array of type T.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] Empty<T>()
		{
			// A new zero-length array is created on each call.
			return new T[0];
		}

		/// <summary>
		/// Copies all collection items from one type to another.
		/// </summary>
		/// <typeparam name="TRes">The type to convert to.</typeparam>
		/// <param name="collection">Source items.</param>
		/// <returns>New collection of converted items.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TRes[] ConvertItems<TRes>(this IEnumerable collection)
		{
			// Null input gives null, not an empty array.
			if (collection == null)
				return null;

			List<TRes> results = new List<TRes>();
			foreach (object item in collection)
			{
				// An exception from a conversion stops the whole call, and no partial array is
				// returned.
				TRes converted = ReflectionHelper.ConvertTo<TRes>(item);
				results.Add(converted);
			}

			return results.ToArray();
		}

		/// <summary>
		/// Checks if the collection has any item.
		/// </summary>
		/// <param name="collection">Source collection.</param>
		/// <returns><b>True</b> if the collection has any item.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasItems(this IEnumerable collection)
		{
			if (collection == null)
				return false;

			// Returns at the first element, so at most one item is read.
			foreach (object item in collection)
				return true;

			return false;
		}

		/// <summary>
		/// Gets the collection item type.
		/// </summary>
		/// <param name="collection">Source collection.</param>
		/// <returns>Collection item type or <b>null</b> if collection is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Type GetItemType(this IEnumerable collection)
		{
			if (collection == null)
				return null;

			// The runtime type's generic argument is used, so a List<T> reports T even when empty,
			// without enumerating it. A type with more than one generic argument, such as
			// Dictionary<TKey, TValue>, is read like a non-generic collection below.
			Type[] arguments = collection.GetType().GetGenericArguments();
			Type item = arguments.Length == 1 ? arguments[0] : null;
			if (item != null)
				return item;

			// Arrays, non-generic collections and those types reach this loop. The runtime type of
			// the first non-null item is returned, which may be more derived than the declared
			// element type.
			foreach (object obj in collection)
			{
				if (obj != null)
					return obj.GetType();
			}

			return null;
		}

		/// <summary>
		/// Adds the new item to an array.
		/// </summary>
		/// <param name="array">Source array.</param>
		/// <param name="item">New item.</param>
		/// <returns>Updated array.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] AddToArray<T>(this T[] array, T item)
		{
			// A null or empty array yields a one-item array. Otherwise a new array is built, and
			// the input is left as it was.
			if (array == null || array.Length == 0)
				return new[] { item };

			return array.Concat(new[] { item }).ToArray();
		}

		/// <summary>
		/// Removes the item from an array.
		/// </summary>
		/// <param name="array">Source array.</param>
		/// <param name="item">Item to remove.</param>
		/// <returns>Updated array.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] RemoveFromArray<T>(this T[] array, T item)
		{
			if (array == null || array.Length == 0)
				return new T[0];

			// Default equality is used. Every copy of item is removed and all other values are
			// kept in order. Example: {1, 1, 2, 3} without 3 becomes {1, 1, 2}. A new array is
			// always returned.
			return array.Where(obj => !EqualityComparer<T>.Default.Equals(obj, item)).ToArray();
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int32> selector)
		{
			// sanity check
			if (!source.Any())
				return 0.0;

			// Enumerable.Average throws InvalidOperationException on an empty non-nullable
			// sequence, hence the Any check above. Any reads the first element, so source is
			// enumerated twice. A null source throws ArgumentNullException from Any. Int32 values
			// are averaged as Double: 1 and 2 give 1.5.
			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double? AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int32?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Double?);

			// The nullable Average skips null values and returns null when every value is null. So
			// null here means either an empty source or no non-null values.
			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int64> selector)
		{
			// sanity check
			if (!source.Any())
				return 0.0;

			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double? AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int64?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Double?);

			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Double> selector)
		{
			// sanity check
			if (!source.Any())
				return 0.0;

			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double? AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Double?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Double?);

			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Decimal AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Decimal> selector)
		{
			// sanity check
			if (!source.Any())
				return 0.0M;

			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Decimal? AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Decimal?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Decimal?);

			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Single AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Single> selector)
		{
			// sanity check
			if (!source.Any())
				return 0;

			return source.Average(selector);
		}

		/// <summary>
		/// Gets arithmetic mean of a sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the mean from.</param>
		/// <returns>Arithmetic mean of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Single? AverageOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Single?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Single?);

			return source.Average(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Double> selector)
		{
			// sanity check
			if (!source.Any())
				return 0;

			// Enumerable.Sum already returns 0 for an empty sequence, so the check only avoids
			// calling it.
			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double? SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Double?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Double?);

			// The nullable Sum skips nulls and returns 0, not null, when every value is null. Only
			// an empty source gives null here.
			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Decimal SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Decimal> selector)
		{
			// sanity check
			if (!source.Any())
				return 0;

			// Decimal Sum throws OverflowException past the Decimal range.
			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Decimal? SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Decimal?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Decimal?);

			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Single SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Single> selector)
		{
			// sanity check
			if (!source.Any())
				return 0;

			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Single? SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Single?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Single?);

			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32 SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int32> selector)
		{
			// sanity check
			if (!source.Any())
				return 0;

			// Int32 Sum is checked and throws OverflowException when the total leaves the Int32
			// range, for example two values of Int32.MaxValue.
			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32? SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int32?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Int32?);

			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or 0.0 if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int64 SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int64> selector)
		{
			// sanity check
			if (!source.Any())
				return 0;

			// Int64 Sum is checked the same way and throws OverflowException past the Int64 range.
			return source.Sum(selector);
		}

		/// <summary>
		/// Calculates the sum of the sequence of values, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the sum from.</param>
		/// <returns>Sum of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int64? SumOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int64?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Int64?);

			return source.Sum(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Double> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Double?);

			// Max over non-nullable values throws InvalidOperationException on an empty sequence.
			// The Any check turns that case into null.
			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Double? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Double?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Double?);

			// The nullable Max skips nulls and returns null when every value is null.
			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Decimal? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Decimal> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Decimal?);

			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Decimal? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Decimal?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Decimal?);

			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Single? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Single> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Single?);

			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Single? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Single?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Single?);

			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int32> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Int32?);

			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int32? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int32?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Int32?);

			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int64? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int64> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Int64?);

			return source.Max(selector);
		}

		/// <summary>
		/// Gets the maximal value if the sequence is not empty, or default value if the sequence is empty.
		/// </summary>
		/// <typeparam name="TSource">The type of source.</typeparam>
		/// <param name="source">Source data.</param>
		/// <param name="selector">Selector of members to calculate the max from.</param>
		/// <returns>Max of a sequence of values or default value of the specified type if the sequence is empty.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Int64? MaxOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, Int64?> selector)
		{
			// sanity check
			if (!source.Any())
				return default(Int64?);

			return source.Max(selector);
		}
	}
}
