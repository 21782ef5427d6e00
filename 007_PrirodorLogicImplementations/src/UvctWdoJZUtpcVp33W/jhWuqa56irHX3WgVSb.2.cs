using System;
using System.Collections;
using Microsoft.Win32;
using System.Collections.Generic;

namespace UvctWdoJZUtpcVp33W
{
    internal sealed partial class jhWuqa56irHX3WgVSb
    {
        /// <summary>
        /// A dictionary that keeps its entries in the order in which they were added.
        /// </summary>
        sealed internal class wF8dORY3RgL5XdooIB : System.Collections.IDictionary
        {
            // -------------------------------------------------------------------------------------------

            /// <summary>
            /// Our wrapped hashtable
            /// </summary>
            private Hashtable _table;

            /// <summary>
            /// An ordered list of the DictionaryEntry objects our hashtable contains
            /// </summary>
            private ArrayList _list;

            // -------------------------------------------------------------------------------------------

            public wF8dORY3RgL5XdooIB()
            {
                // Both the hashtable and the list start empty and must always hold the same keys;
                // the list gives order, the hashtable gives lookup.
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE();
                _table = new Hashtable();
                _list = new ArrayList();
            }

            #region IDictionary Members

            /// <summary>
            /// Get the number of entries in this dictionary
            /// </summary>
            public int Count
            {
                // Count comes from the list, so it relies on the list and table staying in step.
                get { return _list.Count; }
            }

            /// <summary>
            /// Returns false since the array can change size.
            /// </summary>      
            public bool IsFixedSize
            {
                get { return false; }
            }

            /// <summary>
            /// Once we've built our dictionary, we allow its values to be modified
            /// </summary>        
            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// We are not thread safe
            /// </summary>
            public bool IsSynchronized
            {
                get { return false; }
            }

            /// <summary>
            /// Indexing property to return DictionaryEntry instances in the same
            /// order that they were originally defined.
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public object this[int index]
            {
                // The getter has no explicit bounds check; ArrayList throws
                // ArgumentOutOfRangeException itself for a bad index.
                get { return ((DictionaryEntry)_list[index]).Value; }

                set
                {
                    if ((index < 0) || (index >= Count))
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }
                    object key = ((DictionaryEntry)_list[index]).Key;

                    // The key at the index is kept; only its value is replaced in both stores.
                    _list[index] = new DictionaryEntry(key, value);

                    // we must update the Hashtable after we update the ArrayList, since a set on the Hashtable
                    // can cause the ArrayList to be updated, and the order would end up being wrong.
                    _table[key] = value;
                }
            }

            /// <summary>
            /// Returns or sets the value stored under the key.
            /// </summary>
            public object this[object key]
            {
                get
                {
                    return _table[key];
                }
                set
                {
                    // An existing key keeps its position; only a new key is appended at the end
                    // through Add.
                    if (_table.Contains(key))
                    {
                        // NOTE: if the key is already in here, we must keep the dictionaryentry
                        // in ArrayList up to date.

                        _table[key] = value;

                        // complexity o(n) - ouch.  Generally the collection stays
                        // relatively small so it might not matter...
                        int index = IndexOfKey(key);

                        // we must update the ArrayList after we update the Hashtable, since a set on the
                        // hashtable might force the values in the ArrayList to be changed
                        _list[index] = new DictionaryEntry(key, value);
                    }
                    else
                    {
                        // otherwise, just delegate to add, which will cause the ArrayList
                        // to be kept up to date.
                        this.Add(key, value);
                    }
                }
            }


            /// <summary>
            /// returns our list of keys of the unwrapped DictionaryEntry objects
            /// </summary>
            public System.Collections.ICollection Keys
            {
                get
                {
                    // A fresh copy is built on each call, so changing the dictionary later does
                    // not change the returned collection, and each call costs O(n).
                    ArrayList localFirstLine = new ArrayList();

                    for (int i = 0; i < _list.Count; i++)
                    {
                        localFirstLine.Add(((System.Collections.DictionaryEntry)_list[i]).Key);
                    }

                    return localFirstLine;
                }
            }
            /// <summary>
            /// Returns our list of values (unwrapped from the DictionaryEntry objects).
            /// </summary>
            public System.Collections.ICollection Values
            {
                get
                {
                    ArrayList localFirstLine = new ArrayList();

                    for (int i = 0; i < _list.Count; i++)
                    {
                        localFirstLine.Add(((System.Collections.DictionaryEntry)_list[i]).Value);
                    }

                    return localFirstLine;
                }
            }

            /// <summary>
            /// our sync root just returns this object.
            /// </summary>    
            public object SyncRoot
            {
                get
                {
                    return this;
                }
            }

            /// <summary>
            /// Adds a value to the hashtable and list, in that order
            /// </summary>
            /// <param name="key"></param>
            /// <param name="value"></param>
            public void Add(object key, object value)
            {
                // The hashtable is filled first so a duplicate or null key throws before the list
                // changes, keeping both in step.
                _table.Add(key, value);
                _list.Add(new DictionaryEntry(key, value));
            }

            /// <summary>
            /// Clears all elements from the hashtable and list
            /// </summary>
            public void Clear()
            {
                _table.Clear();
                _list.Clear();
            }

            /// <summary>
            /// Returns true if our key is in the hashtable
            /// </summary>        
            public bool Contains(object key)
            {
                return _table.Contains(key);
            }

            public void CopyTo(Array array, int index)
            {
                // Copying goes through the hashtable, so the copied entries are in hash order, not
                // insertion order.
                _table.CopyTo(array, index);
            }

            public void CopyTo(System.Collections.DictionaryEntry[] array, int index)
            {
                _table.CopyTo(array, index);
            }

            public void Insert(int index, object key, object value)
            {
                // Index equal to Count appends; a negative index is not checked here and reaches
                // the list after the key was already added to the table.
                if (index > Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                // The table is updated first, so a duplicate key throws before the list is
                // touched.
                _table.Add(key, value);
                _list.Insert(index, new DictionaryEntry(key, value));
            }

            /// <summary>
            /// Removes the an entry from the hashtable with the 
            /// specified key.
            /// </summary>
            public void Remove(object key)
            {
                // Removing a missing key leaves the table as is, and IndexOfKey returns -1 so
                // the list is left as is too.
                _table.Remove(key);
                int index = IndexOfKey(key);
                if (index >= 0)
                {
                    _list.RemoveAt(index);
                }
            }

            /// <summary>
            /// Removes the entry at the specified index.
            /// </summary>       
            public void RemoveAt(int index)
            {
                // Only the upper bound is checked; a negative index throws from the list access on
                // the next line.
                if (index >= Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                // The table entry goes first, using the key read from the list, then the list slot
                // is removed.
                _table.Remove(((DictionaryEntry)_list[index]).Key);
                _list.RemoveAt(index);
            }

            /// <summary>
            /// Get an enumerator that enumerates the DictionaryEntry objects.
            /// </summary>        
            public System.Collections.IEnumerator GetEnumerator()
            {
                // The enumerator reads the live list, so adding or removing entries during
                // enumeration changes what it sees instead of throwing.
                return new DGRuilsS3RZ0PQwTe6(_list);
            }

            #region IEnumerator Members combines IDictionaryEnumerator/IEnumerator

            System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
            {
                return new DGRuilsS3RZ0PQwTe6(_list);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return new DGRuilsS3RZ0PQwTe6(_list);
            }

            #endregion


            #endregion

            /// <summary>
            /// Returns the index of  key in our list, or -1
            /// if not found.
            /// </summary>
            /// <param name="key"></param>
            /// <returns></returns>
            private int IndexOfKey(object key)
            {
                // Linear search by Equals on the stored key, O(n); a stored null key would throw
                // here, but Add already rejects null keys through Hashtable.
                for (int i = 0; i < _list.Count; i++)
                {
                    if (((DictionaryEntry)_list[i]).Key.Equals(key))
                    {
                        return i;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// A helper enumerator class for iterating over the 
        /// System.Collections.IDictionary entries - using this is much more performant than 
        /// using the hashtable directly as an enumerator as it 
        /// doesn't box DictionaryEntry objects on each iteration
        /// </summary>
        sealed internal class DGRuilsS3RZ0PQwTe6 : System.Collections.IDictionaryEnumerator
        {
            /// <summary>
            /// The index starts at -1, before the first entry; MoveNext must be called before
            /// Current.
            /// </summary>
            private int _index;
            private ArrayList _list;

            // --------------------------------------------------------------------------------------------

            internal DGRuilsS3RZ0PQwTe6(ArrayList list)
            {
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE();
                _index = -1;
                _list = list;
            }

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    // Current is valid only between a successful MoveNext and the end of the list.
                    if (_index < 0 || (_index >= _list.Count))
                    {
                        throw new InvalidOperationException();
                    }
                    return _list[_index];
                }
            }

            public System.Collections.DictionaryEntry Entry
            {
                get
                {
                    if (_index < 0 || (_index >= _list.Count))
                    {
                        throw new InvalidOperationException();
                    }
                    return (System.Collections.DictionaryEntry)_list[_index];
                }
            }

            public object Key
            {
                get
                {
                    // Key and Value go through Entry, so they throw the same way outside the valid
                    // range.
                    return Entry.Key;
                }
            }

            public object Value
            {
                get
                {
                    return Entry.Value;
                }
            }

            public bool MoveNext()
            {
                // The index keeps growing on each call past the end, and every later MoveNext
                // returns false until Reset.
                _index = _index + 1;
                if (_index >= _list.Count)
                {
                    return false;
                }
                return true;
            }

            public void Reset()
            {
                _index = -1;
            }

            #endregion
        }

	}
}
