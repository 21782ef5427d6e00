/*
 * Presents any enumerable source as a non-generic IList that raises CollectionChanged. Until
 * SetSourceCollection is called, the first member access creates an internal
 * ObservableCollection<object> and subscribes to it directly. A source passed to
 * SetSourceCollection is observed through CollectionChangedEventManager, and its events come back
 * through ReceiveWeakEvent. Both paths end in OnCollectionChanged, so listeners always see this
 * wrapper as the sender. Each list member casts the current source to IList and throws
 * InvalidOperationException when it is not one; IsFixedSize and IsReadOnly report true instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents an implementation of IList that allows
    /// assigning one type of collection but enumeratable as IList
    /// </summary>
    public class LiteItemCollection : INotifyCollectionChanged, System.Windows.IWeakEventListener,
                                      System.Collections.IList
    {
        #region Notification items

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Detaches from the old source, attaches to the new one and raises Reset. Passing null
        /// leaves _Collection null, so the next member access creates a fresh internal collection.
        /// </summary>
        public void SetSourceCollection(System.Collections.IEnumerable source)
        {
            var notifyCollectionChanged = _Collection as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
            {
                // The internal collection was hooked with += in EnsureCollection and an external
                // one through the weak manager. Each must be detached the way it was attached, or
                // the discarded collection would keep forwarding events.
                if (_UsingInternalCollection)
                    notifyCollectionChanged.CollectionChanged -= InternalCollection_OnCollectionChanged;
                else
                {
                    CollectionChangedEventManager.RemoveListener(notifyCollectionChanged, this);
                }
            }
            // The flag is cleared before any source is assigned, so it is true only while the
            // internally created collection is in use.
            _UsingInternalCollection = false;
            _Collection = source;
            notifyCollectionChanged = _Collection as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
            {
                // The weak event manager attaches without a strong handler, so the source does not
                // keep this wrapper alive through its event.
                CollectionChangedEventManager.AddListener(notifyCollectionChanged, this);
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Only CollectionChangedEventManager deliveries are relayed, with their arguments
        /// unchanged. Any other manager type gets false.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof (CollectionChangedEventManager))
            {
                OnCollectionChanged((NotifyCollectionChangedEventArgs) e);
            }
            else
            {
                return false;
            }
            return true;
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // Copying the delegate to a local keeps a handler that is removed between the null
            // check and the call from causing a null invocation.
            NotifyCollectionChangedEventHandler h = CollectionChanged;
            if (h != null)
                h(this, args);
        }

        #endregion

        #region Collection functions

        /// <summary>
        /// This is null until EnsureCollection or SetSourceCollection runs. It can be any
        /// IEnumerable, not only a list.
        /// </summary>
        private System.Collections.IEnumerable _Collection;
        private bool _UsingInternalCollection;

        public System.Collections.IEnumerator GetEnumerator()
        {
            return EnsureCollection().GetEnumerator();
        }

        /// <summary>
        /// Any member access, even Count, creates the internal collection. For example, on a new
        /// instance Add("a") creates it, the ObservableCollection raises Add, that is relayed to
        /// CollectionChanged, and 0 is returned.
        /// </summary>
        private System.Collections.IEnumerable EnsureCollection()
        {
            if (_Collection != null)
                return _Collection;
            _UsingInternalCollection = true;
            var res = new ObservableCollection<object>();
            res.CollectionChanged += InternalCollection_OnCollectionChanged;
            return _Collection = res;
        }

        private void InternalCollection_OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            OnCollectionChanged(args);
        }

        #endregion

        #region IList

        /// <summary>
        /// The returned index comes from the underlying list. A source that only enumerates, such
        /// as a LINQ query, makes this throw.
        /// </summary>
        public int Add(object value)
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");
            return list.Add(value);
        }

        public void Clear()
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");
            list.Clear();
        }

        public bool Contains(object value)
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");
            return list.Contains(value);
        }

        public int Count
        {
            get
            {
                var list = EnsureCollection() as System.Collections.IList;
                if (list == null)
                    throw new InvalidOperationException("Collection is not an IList.");
                return list.Count;
            }
        }

        public int IndexOf(object value)
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");
            return list.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");
            list.Insert(index, value);
        }

        /// <summary>
        /// A source that is not a list reports true here and for IsReadOnly rather than throwing.
        /// Callers can check these before trying Add.
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                var list = EnsureCollection() as System.Collections.IList;
                return list == null || list.IsFixedSize;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                var list = EnsureCollection() as System.Collections.IList;
                return list == null || list.IsReadOnly;
            }
        }

        /// <summary>
        /// This throws the same exception type as the other members; only the message differs.
        /// </summary>
        public void Remove(object value)
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection does not support removing item.");
            list.Remove(value);
        }

        public void RemoveAt(int index)
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection does not support removing item.");
            list.RemoveAt(index);
        }

        public object this[int index]
        {
            get
            {
                var list = EnsureCollection() as System.Collections.IList;
                if (list == null)
                    throw new InvalidOperationException("Collection is not an IList.");
                return list[index];
            }
            set
            {
                var list = EnsureCollection() as System.Collections.IList;
                if (list == null)
                    throw new InvalidOperationException("Collection is not an IList.");
                list[index] = value;
            }
        }

        public void CopyTo(System.Array array, int index)
        {
            var list = EnsureCollection() as System.Collections.IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");
            list.CopyTo(array, index);
        }

        /// <summary>
        /// Unlike IsFixedSize, this and SyncRoot throw when the source is not a list.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                var list = EnsureCollection() as System.Collections.IList;
                if (list == null)
                    throw new InvalidOperationException("Collection is not an IList.");
                return list.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                var list = EnsureCollection() as System.Collections.IList;
                if (list == null)
                    throw new InvalidOperationException("Collection is not an IList.");
                return list.SyncRoot;
            }
        }

        #endregion
    }
}
