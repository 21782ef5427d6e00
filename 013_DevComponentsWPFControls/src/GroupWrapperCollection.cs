/*
 * Read-only list that presents a group's content to the grid. At the bottom level it exposes the
 * group's items directly; above it, it holds one CollectionViewGroupWrapper per subgroup. Subgroup
 * wrappers are created lazily by the indexer and cached in _Items, which starts as an array of
 * nulls the size of the subgroup list. Update switches between the two modes, and when subgroups
 * are refreshed it reuses existing wrappers by matching names so their state survives regrouping.
 * Every Update or Clear raises a single Reset, and the mutating IList members throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    internal class GroupWrapperCollection : IList<object>, IList, INotifyCollectionChanged
    {
        #region Implementation

        #region Fields

        /// <summary>
        /// Source subgroups, kept so the indexer can build missing wrappers; null at the bottom
        /// level or after Clear.
        /// </summary>
        private ReadOnlyObservableCollection<object> _SubGroupItems;
        /// <summary>
        /// At the bottom level this is the group's own item list; otherwise it is a fixed-length
        /// array whose slots hold a wrapper, or null until first read.
        /// </summary>
        private IList<object> _Items;
        private bool _IsBottomLevel;

        /// <summary>
        /// Level given to every wrapper this collection builds.
        /// </summary>
        private readonly int _CollectionMemberLevel;

        #endregion

        #region Properties

        internal ColumnDefinitionCollection Columns { get; set; }

        #endregion

        #region Constructor

        internal GroupWrapperCollection(ReadOnlyObservableCollection<object> groupItems,
                                        ColumnDefinitionCollection columns,
                                        int collectionMemberLevel, bool isBottomLevel)
        {
            Columns = columns;
            _CollectionMemberLevel = collectionMemberLevel;

            if (groupItems != null)
            {
                Update(groupItems, isBottomLevel);
            }
        }

        #endregion

        #region Methods

        internal void Update(ReadOnlyObservableCollection<object> groupItems, bool isBottomLevel)
        {
            if (isBottomLevel)
            {
                // Bottom-level items are exposed as they are, without wrappers.
                _Items = groupItems;
                _SubGroupItems = null;
            }
            else if (_Items == null || _IsBottomLevel)
            {
                // On the first fill, or when switching from bottom level, old content is discarded
                // and all slots start empty, so the indexer builds wrappers on demand.
                _Items = new object[groupItems.Count];
                _SubGroupItems = groupItems;
            }
            else
            {
                // Otherwise the existing wrappers are kept and matched again to the new subgroups.
                UpdateSubGroups(groupItems);
            }

            _IsBottomLevel = isBottomLevel;
            // Reset is raised for every update, because the list may have changed in any way.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected void UpdateSubGroups(ReadOnlyObservableCollection<object> subGroups)
        {
            _SubGroupItems = subGroups;

            // Copy of the current wrappers; slots that were never read are null and take no part
            // in matching.
            var oldGroups = (_Items ?? new object[0]).Cast<CollectionViewGroupWrapper>().ToArray();
            _Items = new object[subGroups.Count];
            var newGroups = subGroups.Cast<CollectionViewGroup>().ToArray();

            // First pass: a new subgroup takes the old wrapper with the same Name at its new
            // position, and that wrapper is nulled in oldGroups to mark it used. Names are
            // compared with == on object, that is, by reference.
            for (var i = 0; i < newGroups.Length; i++)
            {
                var subGroup = newGroups[i];
                var index = oldGroups.IndexOf(g => g != null && g.Name == subGroup.Name);
                if (index < 0)
                {
                    continue;
                }

                var oldGroup = oldGroups[index];
                _Items[i] = oldGroup;
                oldGroup.UpdateGroup(subGroup, Columns);
                oldGroups[index] = null;
            }

            // Second pass: each slot still empty takes any leftover old wrapper, reloaded with the
            // subgroup at that slot. For example, old A, B and new B, C give B reused at 0 and A
            // reloaded as C at 1. Slots left null when old wrappers run out are built later by the
            // indexer.
            for (var i = 0; i < _Items.Count; i++)
            {
                if (_Items[i] != null)
                {
                    continue;
                }

                var oldGroupIndex = oldGroups.IndexOf(g => g != null);
                if (oldGroupIndex >= 0)
                {
                    var oldGroup = oldGroups[oldGroupIndex];
                    _Items[i] = oldGroup;
                    oldGroup.UpdateGroup(newGroups[i], Columns);
                    oldGroups[oldGroupIndex] = null;
                }
            }
        }

        #endregion

        #region Event

        #region CollectionChanged

        /// <summary>Occurs when a Collection occurs.</summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion

        #endregion

        #region IList Members

        public int IndexOf(object item)
        {
            // At upper levels unbuilt slots are null, so IndexOf and Contains only see wrappers
            // already created.
            return _Items.IndexOf(item);
        }

        public void Insert(int index, object item)
        {
            throw new NotSupportedException();
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public object this[int index]
        {
            get
            {
                // A null slot means the wrapper for this subgroup has not been built yet. It is
                // created and cached, so repeated reads return the same instance.
                var item = _Items[index];
                if (item != null)
                {
                    return item;
                }

                var o = new CollectionViewGroupWrapper((CollectionViewGroup)_SubGroupItems[index], _CollectionMemberLevel, Columns);
                _Items[index] = o;
                return o;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region ICollection Members

        public void Add(object item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            // Clear raises Reset.
            _Items = new object[] { };
            // Without a subgroup source Count stays at zero until the next Update.
            _SubGroupItems = null;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        public bool Contains(object item)
        {
            return _Items.Contains(item);
        }

        public void CopyTo(object[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public bool Remove(object item)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        public int Count
        {
            // Counts all slots, built or not, so at upper levels it equals the subgroup count.
            get { return _Items.Count; }
        }

        public object SyncRoot
        {
            get { throw new NotSupportedException(); }
        }
        
        public bool IsSynchronized
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator<object> GetEnumerator()
        {
            // Enumeration reads through the indexer, so it builds any wrappers not yet created.
            return new GroupWrapperEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region Nested Types

        private class GroupWrapperEnumerator : IEnumerator<object>
        {
            #region Constructors

            public GroupWrapperEnumerator(GroupWrapperCollection groups)
            {
                _Groups = groups;
                // Count is captured once, so an Update during enumeration is not seen until Reset.
                _Count = groups.Count;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Releases all resources used by this object.
            /// </summary>
            public void Dispose()
            {
            }

            /// <summary>
            /// Advances the enumerator to the next element in the collection.
            /// </summary>
            /// <returns>
            /// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
            /// </returns>
            public bool MoveNext()
            {
                return ++_CurrentIndex < _Count;
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            public void Reset()
            {
                _CurrentIndex = -1;
                _Count = _Groups.Count;
            }

            public object Current
            {
                get
                {
                    // Reading Current before MoveNext returns the first item.
                    if (_CurrentIndex < 0)
                    {
                        _CurrentIndex = 0;
                    }
                    return _Groups[_CurrentIndex];
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            #endregion

            #region Data

            private readonly GroupWrapperCollection _Groups;
            private int _Count;
            private int _CurrentIndex = -1;

            #endregion
        }

        #endregion

        #endregion

        #endregion
    }

    /// <summary>
    /// Top-level collection whose wrappers are at level 0; its own Update always passes false for
    /// the bottom level.
    /// </summary>
    internal class GroupWrapperRootCollection : GroupWrapperCollection
    {
        public GroupWrapperRootCollection(ReadOnlyObservableCollection<object> groupItems, ColumnDefinitionCollection columns)
            : base(groupItems, columns, 0, false)
        { }

        /// <summary>
        /// Raises Reset like the base Update, and an empty or null group list clears the
        /// items.
        /// </summary>
        public void Update(ReadOnlyObservableCollection<object> groups)
        {
            // A non-empty list goes through the base update, which reuses wrappers already built
            // when their names match.
            if (groups != null && groups.Count > 0)
            {
                base.Update(groups, false);
            }
            else
            {
                Clear();
            }
        }
    }
}
