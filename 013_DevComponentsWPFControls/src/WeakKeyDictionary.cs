#region Using
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

#endregion

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides a dictionary which holds weak references to the keys causing the keys to be automatically removed when object it references is garbage collected. Supports only reference type objects as keys.
    /// </summary>
    /// <typeparam name="TKey">Type of key</typeparam>
    /// <typeparam name="TValue">Type of value</typeparam>
    internal class WeakKeyDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IEqualityComparer<IWeakKey<TKey>> where TKey : class
    {
        #region Private variables

        /// <summary>
        /// Entries are keyed by weak wrappers, so this map never keeps a key object alive through
        /// its own reference.
        /// </summary>
        private readonly Dictionary<IWeakKey<TKey>, TValue> _InternalDictionary;

        private readonly bool _KeepKeysAlive;

        #endregion


        /// <summary>
        /// Initializes a new instance of the WeakKeyDictionary class
        /// </summary>
        /// <param name="keepKeysAlive">True keeps entries whose key object was garbage collected. False removes those entries.</param>
        public WeakKeyDictionary(bool keepKeysAlive = true)
        {
            _KeepKeysAlive = keepKeysAlive;
            // This overload does not pass this class as the comparer, so lookups use the key
            // objects' own equality and hashing rather than the Equals below.
            _InternalDictionary = new Dictionary<IWeakKey<TKey>, TValue>();
        }

        /// <summary>
        /// Initializes a new instance of the WeakKeyDictionary class
        /// </summary>
        /// <param name="capacity">Initial capacity of the dictionary</param>
        /// <param name="keepKeysAlive">True keeps entries whose key object was garbage collected. False removes those entries.</param>
        public WeakKeyDictionary(int capacity, bool keepKeysAlive = true)
        {
            _KeepKeysAlive = keepKeysAlive;
            // Passing this class as the comparer routes every lookup through the Equals below,
            // which compares the wrapped objects and never the wrappers.
            _InternalDictionary = new Dictionary<IWeakKey<TKey>, TValue>(capacity, this);
        }

        /// <summary>
        /// Returns key object from dictionary based on it's stored value.
        /// </summary>
        /// <param name="value">Value from the dictionary whose key needs to be returned</param>
        /// <returns>Key for specified value or null if connot be determined</returns>
        public TKey KeyFromValue(TValue value)
        {
            int hash;
            return KeyFromValue(value, out hash);
        }

        /// <summary>
        /// Returns key object from dictionary based on it's stored value and returns it's hashcode.
        /// </summary>
        /// <param name="value">Value from the dictionary whose key needs to be returned</param>
        /// <param name="keyHashCode">Returns the hash code of the given key</param>
        /// <returns>Key for specified value or null if connot be determined</returns>
        public TKey KeyFromValue(TValue value, out int keyHashCode)
        {
            // Finding a key by its value is a linear scan over the entries, so this costs O(n).
            var key = _InternalDictionary.KeyFromValue(value);
            if (key != null)
            {
                keyHashCode = key.GetHashCode();
                // Item can be null when the key object has been collected, so a null result can
                // also mean the key is gone.
                return key.Item;
            }
            keyHashCode = 0;
            return null;
        }

        /// <summary>
        /// Removes value from dictionary
        /// </summary>
        /// <param name="value">Value to remove</param>
        /// <returns>True if value was found and removed</returns>
        public bool Remove(TValue value)
        {
            var key = _InternalDictionary.KeyFromValue(value);
            // The value lookup and the removal are two passes; when several keys share a value,
            // only the first one found is removed.
            return key != null && _InternalDictionary.Remove(key);
        }

        /// <summary>
        /// Returns the wrapper so that the caller can keep it and use it later without allocating a
        /// new wrapper.
        /// </summary>
        protected WeakKey<TKey> AddWith(TKey key, TValue value)
        {
            var keyObj = new WeakKey<TKey>(key);
            _InternalDictionary.Add(keyObj, value);
            return keyObj;
        }

        #region IDictionary<TKey,TValue> Members

        /// <summary>
        /// Adds the specified key and value to the dictionary.
        /// </summary>
        /// <param name="key">The key of the value to add</param>
        /// <param name="value">The value of value to add</param>
        public void Add(TKey key, TValue value)
        {
            var keyObj = new WeakKey<TKey>(key);
            _InternalDictionary.Add(keyObj, value);
        }

        /// <summary>
        /// Determines whether the specified key is stored in dictionary
        /// </summary>
        /// <param name="key">Key to test</param>
        /// <returns>True if key is available otherwise false</returns>
        public bool ContainsKey(TKey key)
        {
            // A TempKey holds the key strongly only for this one lookup, so a search never creates
            // a weak reference.
            return _InternalDictionary.ContainsKey(new TempKey(key));
        }

        /// <summary>
        /// Returns collection of keys stored in the dictionary
        /// </summary>
        public ICollection<TKey> Keys
        {
            // Copies to an array, so the result does not change with the dictionary; entries whose
            // key has been collected give null items.
            get { return _InternalDictionary.Keys.Select(k => k.Item).ToArray(); }
        }

        /// <summary>
        /// Removes value with keys from dictionary
        /// </summary>
        /// <param name="key">Key for value that needs to be removed</param>
        /// <returns>True if value was successfully removed</returns>
        public bool Remove(TKey key)
        {
            // A null key returns false instead of searching for it.
            return key != null && _InternalDictionary.Remove(new TempKey(key));
        }

        /// <summary>
        /// Tries to get value assigned for the given key
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value retrieved</param>
        /// <returns>True if value for given key is found</returns>
        public bool TryGetValue(TKey key, out TValue value)
        {
            return _InternalDictionary.TryGetValue(new TempKey(key), out value);
        }

        /// <summary>
        /// Returns collection of values stored in the dictionary
        /// </summary>
        public ICollection<TValue> Values
        {
            // Returns the live value collection of the inner dictionary, so it changes as entries
            // are added or removed.
            get { return _InternalDictionary.Values; }
        }

        /// <summary>
        /// Returns or sets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key of the value to get or set</param>
        public TValue this[TKey key]
        {
            get { return _InternalDictionary[new TempKey(key)]; }
            set
            {
                var weakKey = new WeakKey<TKey>(key);
                // The setter builds a WeakKey, but the getter looks up with a TempKey; the two
                // must hash and compare the same way for a set entry to be found again.
                _InternalDictionary[weakKey] = value;
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> Members

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            _InternalDictionary.Add(new WeakKey<TKey>(item.Key), item.Value);
        }

        public void Clear()
        {
            _InternalDictionary.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            // A key that matches but holds a different value counts as not contained.
            return _InternalDictionary.TryGetValue(new TempKey(item.Key), out value) && Equals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // Throws if the array has fewer free slots after arrayIndex than Count; no bounds
            // check is done first.
            foreach (var pair in this)
            {
                array[arrayIndex++] = pair;
            }
        }

        /// <summary>
        /// Returns number of items stored in collection
        /// </summary>
        public int Count
        {
            get { return _InternalDictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes value and it's key from the dictionary
        /// </summary>
        /// <param name="item">Value to remove</param>
        /// <returns>True if value is removed</returns>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            var tempKey = new TempKey(item.Key);
            TValue existingValue;
            // The entry is removed only when the key exists and its stored value equals
            // item.Value.
            return _InternalDictionary.TryGetValue(tempKey, out existingValue) && Equals(existingValue, item.Value) && _InternalDictionary.Remove(tempKey);

        }

        #endregion

        #region IEnumerable<KeyValuePair<TKey,TValue>> Members

        /// <summary>
        ///  Gets enumerator to go through the collection of KeyValuePair objects.
        /// </summary>
        /// <returns>IEnumerator</returns>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (var pair in _InternalDictionary)
            {
                yield return new KeyValuePair<TKey, TValue>(pair.Key.Item, pair.Value);
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IEqualityComparer<IWeakKey<TKey>> Members

        /// <summary>
        /// This is also called for keys whose targets have been collected; it must stay consistent
        /// with GetHashCode below.
        /// </summary>
        bool IEqualityComparer<IWeakKey<TKey>>.Equals(IWeakKey<TKey> key1, IWeakKey<TKey> key2)
        {
            if (key1.IsAlive && key2.IsAlive)
            {
                // Both keys are alive
                return Equals(key1.Item, key2.Item);
            }
            // One of keys is not available anymore.
            if (!_KeepKeysAlive)
            {
                // post remove to the next dispatcher cycle.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => _InternalDictionary.Remove(key1)));
            }
            // A dead key can only match by its stored hash code, so a live key with the same hash
            // code is treated as equal.
            return key1.GetHashCode() == key2.GetHashCode();
        }

        int IEqualityComparer<IWeakKey<TKey>>.GetHashCode(IWeakKey<TKey> obj)
        {
            // The hash is taken from the wrapper, so a WeakKey has to keep its target's hash after
            // the target has been collected for entries to stay reachable.
            return obj.GetHashCode();
        }

        #endregion

        /// <summary>
        /// A struct used only for lookups; it holds the key strongly and is always alive, so
        /// nothing stays behind after the lookup ends.
        /// </summary>
        private struct TempKey : IWeakKey<TKey>
        {
            private readonly TKey _Item;

            public TempKey(TKey item)
            {
                _Item = item;
            }

            public TKey Item
            {
                get { return _Item; }
            }

            public bool IsAlive
            {
                get { return true; }
            }

            public bool IsNull
            {
                get { return _Item == null; }
            }

            public bool Equals(IWeakKey<TKey> other)
            {
                return WeakKey<TKey>.Equals(this, other);
            }

            public override int GetHashCode()
            {
                // A null key hashes to 0, the same value KeyFromValue reports when no key is
                // found.
                return _Item == null ? 0 : _Item.GetHashCode();
            }
        }


    }
}
