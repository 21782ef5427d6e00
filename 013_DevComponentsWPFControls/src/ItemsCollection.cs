using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    public class ItemsCollection : CollectionView, IList, IEditableCollectionViewAddNewItem, IWeakEventListener
    {
        /// <summary>
        /// Bubbles from the host after `CreateNewItemWithoutAdding` has constructed an item; a
        /// handler that sets `Handled` cancels the add.
        /// </summary>
        public static readonly RoutedEvent InitializingNewItemEvent = EventManager.RegisterRoutedEvent("InitializingNewItem", RoutingStrategy.Bubble, typeof(InitializingNewItemEventHandler), typeof(ItemsCollection));

        /// <summary>
        /// Raised on the host after `AddNewItem(object)` or `AddNew` gets a non-null item back from
        /// the inner view.
        /// </summary>
        public static readonly RoutedEvent NewItemAddedEvent = EventManager.RegisterRoutedEvent("NewItemAdded", RoutingStrategy.Bubble, typeof(NewItemAddedEventHandler), typeof(ItemsCollection));

        /// <summary>
        /// The base class gets an empty sequence because the real data lives behind
        /// `_CollectionView`; every overridden member reads from there, not from the base source.
        /// </summary>
        public ItemsCollection()
            : base(Enumerable.Empty<object>())
        {
        }

        /// <summary>
        /// The host is held weakly so this collection does not keep the element alive; with a null
        /// host, routed events are simply not raised.
        /// </summary>
        public ItemsCollection(FrameworkElement host)
            : this()
        {
            if (host != null)
            {
                _HostReference = new WeakReference(host);
            }
        }

        public FrameworkElement Host
        {
            get {
                if (_HostReference == null || !_HostReference.IsAlive)
                    return null;
                return (FrameworkElement)_HostReference.Target;
            }
        }

        /// <summary>
        /// Passing the current source again does not reconnect; it only raises `Reset` so that
        /// consumers re-read. Any other value, including null, goes through `ConnectCollection`,
        /// which disconnects the old source first.
        /// </summary>
        public void SetSourceCollection(IEnumerable newCollection)
        {
            if (!ReferenceEquals(newCollection, _Collection))
            {
                ConnectCollection(newCollection, true);
            }
            else
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Unsubscribes from the provider before dropping it, so later provider changes no longer
        /// raise `Reset`. `DisconnectCollection` raises no notification itself.
        /// </summary>
        public void ClearSourceCollection()
        {
            INotifyPropertyChanged ep = _EnumerableProvider as INotifyPropertyChanged;
            if (ep != null)
                ep.PropertyChanged -= _EnumerableProvider_PropertyChanged;
            _EnumerableProvider = null;

            if (_Collection != null)
            {
                DisconnectCollection();
            }
        }

        /// <summary>
        /// While the returned object is alive, `OnCollectionChanged` discards notifications instead
        /// of queueing them. The state is one boolean, not a counter, so disposing any scope turns
        /// notifications back on.
        /// </summary>
        public IDisposable SuspendCollectionChanged()
        {
            return new SuspendCollectionChangedHelper(this);
        }

        private class SuspendCollectionChangedHelper : IDisposable
        {
            private readonly ItemsCollection _ItemsCollection;

            public SuspendCollectionChangedHelper(ItemsCollection itemsCollection)
            {
                _ItemsCollection = itemsCollection;
                _ItemsCollection._SuspendCollectionChanged = true;
            }

            public void Dispose()
            {
                _ItemsCollection._SuspendCollectionChanged = false;
            }
        }

        /// <summary>
        /// Tries two paths. First, if the view supports `AddNewItem`, an item is built here and the
        /// host may initialize or cancel it. If that yields nothing and was not cancelled, it falls
        /// back to the view's own `AddNew`. Example: an item type without a public parameterless
        /// constructor gives null with canceled false, so `AddNew` is used. A host handler that
        /// sets `Handled` gives canceled true, so null is returned.
        /// </summary>
        public object AddNewItem()
        {
            bool userCanceled = false;
            object newItem = null;

            if (CanAddNewItem)
            {
                newItem = CreateNewItemWithoutAdding(out userCanceled);
                if (!userCanceled && newItem != null)
                {
                    newItem = AddNewItem(newItem);
                }
            }

            if (newItem == null && !userCanceled && CanAddNew)
            {
                newItem = AddNew();
            }

            return newItem;
        }

        /// <summary>
        /// Checks in order: a `CollectionView`'s `Count` (the filtered count), the `HasItems`
        /// extension on the view, then on the raw source, and finally the provider. It never calls
        /// `EnsureCollection`, so asking does not connect a provider's enumerable.
        /// </summary>
        public bool HasItems
        {
            get
            {
                var collectionView = _CollectionView as CollectionView;
                if (collectionView != null)
                    return collectionView.Count > 0;

                if (_CollectionView != null)
                    return _CollectionView.HasItems();
                if (_Collection != null)
                    return _Collection.HasItems();
                return _EnumerableProvider != null && _EnumerableProvider.HasItems;
            }
        }

        /// <summary>
        /// `IndexOf` goes through the view, so `oldIndex` is a view position and an item hidden by
        /// the filter counts as missing and throws.
        /// </summary>
        public void Move(object item, int newIndex)
        {
            int oldIndex = IndexOf(item);
            if (oldIndex < 0)
                throw new InvalidOperationException("Cannot move item, item is not a member of the collection");
            if (oldIndex == newIndex)
                return;

            // The remove and insert notifications are discarded, not deferred, so listeners see
            // only the single `Move` raised below with both indexes.
            _SuspendCollectionChanged = true;
            Remove(item);
            Insert(newIndex, item);
            _SuspendCollectionChanged = false;
            NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Move,
                item, newIndex, oldIndex
                );
            OnCollectionChanged(args);
        }

        /// <summary>
        /// `EnsureGrouping` keeps this true exactly while the inner view exposes non-null `Groups`;
        /// it runs on each forwarded notification.
        /// </summary>
        public bool IsGrouping
        {
            get { return _InternalGroups != null; }
        }

        /// <summary>
        /// Order matters. Suspension drops the event. An active `DeferRefreshWorker` absorbs it.
        /// Otherwise the group wrapper is brought up to date before the base raises
        /// `CollectionChanged`, so handlers already see the new grouping.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (_SuspendCollectionChanged)
                return;

            if (_DeferRefreshWorker != null)
            {
                _DeferRefreshWorker.OnCollectionChanged(args);
            }
            else
            {
                EnsureGrouping();
                base.OnCollectionChanged(args);
            }
        }
        /// <summary>
        /// Creates the wrapper the first time the view has groups and updates it after that. When
        /// the view stops grouping, the wrapper is cleared and dropped, which makes `IsGrouping`
        /// false.
        /// </summary>
        private void EnsureGrouping()
        {
            var groups = Groups;
            if (groups != null)
            {
                if (_InternalGroups == null)
                    _InternalGroups = new GroupWrapperRootCollection(groups, _ActiveColumns);
                else
                    _InternalGroups.Update(groups);
                return;
            }

            if (_InternalGroups != null)
            {
                _InternalGroups.Clear();
                _InternalGroups = null;
            }
        }
        /// <summary>
        /// `EnsureCollection(false)` may connect a provider's enumerable but never creates internal
        /// storage just to answer a capability question.
        /// </summary>
        public override bool CanGroup
        {
            get
            {
                if (_CollectionView != null)
                    return _CollectionView.CanGroup;

                EnsureCollection(false);
                return _CollectionView != null && _CollectionView.CanGroup;
            }
        }

        /// <summary>
        /// Returns null until a view is connected; unlike the capability getters it does not try to
        /// connect one.
        /// </summary>
        public override ReadOnlyObservableCollection<object> Groups
        {
            get
            {
                if (_CollectionView == null)
                    return null;
                return _CollectionView.Groups;
            }
        }

        /// <summary>
        /// Hands out a local collection rather than the view's own. Edits to it reach the view
        /// through `HandleEffectiveGroupDescriptionsChanged` as `Local` values, so column-defined
        /// grouping can take precedence. It is created and subscribed only once.
        /// </summary>
        public override ObservableCollection<GroupDescription> GroupDescriptions
        {
            get {
                if (_LocalGroupDescriptions != null)
                    return _LocalGroupDescriptions;

                _LocalGroupDescriptions = new ObservableCollection<GroupDescription>();
                _LocalGroupDescriptions.CollectionChanged += HandleEffectiveGroupDescriptionsChanged;
                return _LocalGroupDescriptions;
            }
        }

        /// <summary>
        /// With no view even after trying a provider, the getter returns the pending
        /// `_ActiveFilter`, which `ApplyFilter` pushes to the view when one is connected.
        /// </summary>
        public override Predicate<object> Filter
        {
            get
            {
                if (_CollectionView != null)
                    return _CollectionView.Filter;
                EnsureCollection(false);
                return _CollectionView == null ? _ActiveFilter : _CollectionView.Filter;
            }
            // Marks the filter as local, so a null filter later coming from column definitions
            // will not clear it.
            set { ApplyFilter(value, CollectionViewPropertyValueSource.Local); }
        }

        public override bool CanFilter
        {
            get
            {
                if (_CollectionView != null)
                    return _CollectionView.CanFilter;
                EnsureCollection(false);
                return _CollectionView != null && _CollectionView.CanFilter;
            }
        }

        public override bool CanSort
        {
            get
            {
                if (_CollectionView != null)
                    return _CollectionView.CanSort;

                EnsureCollection(false);
                return _CollectionView != null && _CollectionView.CanSort;
            }
        }

        /// <summary>
        /// Same lazy local pattern as `GroupDescriptions`; edits flow through
        /// `HandleEffectiveSortDescriptionsChanged` as `Local` values.
        /// </summary>
        public override SortDescriptionCollection SortDescriptions
        {
            get
            {
                if (_LocalSortDescriptions != null)
                    return _LocalSortDescriptions;

                _LocalSortDescriptions = new SortDescriptionCollection();
                ((INotifyCollectionChanged)_LocalSortDescriptions).CollectionChanged += HandleEffectiveSortDescriptionsChanged;
                return _LocalSortDescriptions;
            }
        }

        /// <summary>
        /// Only the inner view holds data, so a refresh of this collection is forwarded there.
        /// </summary>
        protected override void RefreshOverride()
        {
            if (_CollectionView != null)
                _CollectionView.Refresh();
        }

        /// <summary>
        /// The fast path skips `EnsureCollection` when a `CollectionView` is already connected. If
        /// the view cannot find the item while grouped, the group wrapper is searched instead. With
        /// no view at all the result is -1.
        /// </summary>
        public override int IndexOf(object item)
        {
            var collectionView = _CollectionView as CollectionView;
            if (collectionView != null)
            {
                var index = collectionView.IndexOf(item);
                if (index < 0 && IsGrouping && _InternalGroups != null)
                {
                    return _InternalGroups.IndexOf(item);
                }

                return index;
            }
            EnsureCollection(false);
            return _CollectionView != null ? _CollectionView.IndexOf(item) : -1;
        }

        /// <summary>
        /// Position in the index space of the group wrapper while grouping, matching
        /// `CountInternal` and `GetItemAtInternal`; otherwise the same as `IndexOf`.
        /// </summary>
        internal int IndexOfInternal(object item)
        {
            if (!IsGrouping)
                return IndexOf(item);
            return _InternalGroups.IndexOf(item);
        }

        /// <summary>
        /// A `CollectionView` gives the filtered count. For any other view the count falls back to
        /// counting the raw source, and it is 0 when there is no source.
        /// </summary>
        public override int Count
        {
            get
            {
                EnsureCollection(false);
                var collectionView = _CollectionView as CollectionView;
                if (collectionView != null)
                {
                    return collectionView.Count;
                }
                else
                {
                    return _Collection == null ? 0 : _Collection.Count();
                }
            }
        }

        /// <summary>
        /// Count in the same index space as `IndexOfInternal` and `GetItemAtInternal`: the
        /// wrapper's count while grouping.
        /// </summary>
        internal int CountInternal
        {
            get
            {
                return !IsGrouping ? Count : _InternalGroups.Count;
            }
        }

        /// <summary>
        /// Currency is owned by the inner view; without one, nothing is current (null here, -1 for
        /// the position).
        /// </summary>
        public override object CurrentItem
        {
            get
            {
                EnsureCollection(false);
                return _CollectionView == null ? null : _CollectionView.CurrentItem;
            }
        }

        public override int CurrentPosition
        {
            get
            {
                EnsureCollection(false);
                return _CollectionView != null ? _CollectionView.CurrentPosition : -1;
            }
        }

        /// <summary>
        /// The setter writes both to the view and to the base, so the getter still has a value
        /// after the view is gone.
        /// </summary>
        public override System.Globalization.CultureInfo Culture
        {
            get
            {
                EnsureCollection(false);
                return _CollectionView == null ? base.Culture : _CollectionView.Culture;
            }
            set
            {
                EnsureCollection(false);
                if (_CollectionView != null)
                    _CollectionView.Culture = value;
                base.Culture = value;
            }
        }

        /// <summary>
        /// With no source the enumeration is empty rather than null, so `foreach` over this view is
        /// always valid.
        /// </summary>
        protected override IEnumerator GetEnumerator()
        {
            EnsureCollection(false);
            return _CollectionView != null ? _CollectionView.GetEnumerator() : Enumerable.Empty<object>().GetEnumerator();
        }

        /// <summary>
        /// Returns null instead of throwing when there is no view; out-of-range handling is left to
        /// the view.
        /// </summary>
        public override object GetItemAt(int index)
        {
            var cv = _CollectionView as CollectionView;
            if (cv != null)
                return cv.GetItemAt(index);

            EnsureCollection(false);
            return _CollectionView == null ? null : _CollectionView.GetItemAt(index);
        }

        /// <summary>
        /// Reads from the group wrapper's index space whenever it exists, otherwise from the view.
        /// </summary>
        internal object GetItemAtInternal(int index)
        {
            return _InternalGroups != null ? _InternalGroups[index] : GetItemAt(index);
        }

        public override bool IsCurrentAfterLast
        {
            get { return _CollectionView != null && _CollectionView.IsCurrentAfterLast; }
        }

        public override bool IsCurrentBeforeFirst
        {
            get { return _CollectionView != null && _CollectionView.IsCurrentBeforeFirst; }
        }

        public override bool IsEmpty
        {
            get { return !HasItems; }
        }

        /// <summary>
        /// A null item returns false without asking the view.
        /// </summary>
        public override bool MoveCurrentTo(object item)
        {
            if (_CollectionView != null && item != null)
            {
                return _CollectionView.MoveCurrentTo(item);
            }
            return false;
        }

        public override bool MoveCurrentToFirst()
        {
            return _CollectionView != null && _CollectionView.MoveCurrentToFirst();
        }

        public override bool MoveCurrentToLast()
        {
            return _CollectionView != null && _CollectionView.MoveCurrentToLast();
        }

        public override bool MoveCurrentToNext()
        {
            return _CollectionView != null && _CollectionView.MoveCurrentToNext();
        }

        public override bool MoveCurrentToPosition(int position)
        {
            return _CollectionView != null && _CollectionView.MoveCurrentToPosition(position);
        }

        public override bool MoveCurrentToPrevious()
        {
            return _CollectionView != null && _CollectionView.MoveCurrentToPrevious();
        }

        public override bool NeedsRefresh
        {
            get
            {
                var collectionView = _CollectionView as CollectionView;
                return collectionView != null && collectionView.NeedsRefresh;
            }
        }

        /// <summary>
        /// Without a `CollectionView` it falls back to the `Filter` getter, which may connect a
        /// provider; no filter means every item passes.
        /// </summary>
        public override bool PassesFilter(object item)
        {
            var collectionView = _CollectionView as CollectionView;
            return collectionView != null ? collectionView.PassesFilter(item) : Filter == null || Filter(item);
        }

        /// <summary>
        /// Returns the worker that is already active, so nested calls share it and the first
        /// `Dispose` ends deferral for all of them. Only this collection's notifications are held
        /// back; the inner view is not deferred.
        /// </summary>
        public override IDisposable DeferRefresh()
        {
            return _DeferRefreshWorker ?? (_DeferRefreshWorker = new DeferRefreshWorker(this));
        }

        public override IComparer Comparer
        {
            get
            {
                var collectionView = _CollectionView as CollectionView;
                return collectionView != null ? collectionView.Comparer : base.Comparer;
            }
        }

        /// <summary>
        /// Reading this creates the internal collection when there is no source and no provider, so
        /// it never returns null.
        /// </summary>
        public override IEnumerable SourceCollection
        {
            get { return EnsureCollection(true); }
        }

        #region IList impl

        /// <summary>
        /// May create internal storage. Lists that raise their own changes are heard through the
        /// view's weak listener, so a manual notification here would duplicate the event.
        /// </summary>
        public int Add(object value)
        {
            var list = EnsureCollection(true) as IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");

            int result = list.Add(value);

            // not using the embedded list, must raise the event manually
            if (!(list is INotifyCollectionChanged))
                OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new[] { value }, result));

            return result;
        }

        /// <summary>
        /// Does nothing when there is no source or it is not an `IList`; unlike `Add`, it never
        /// creates internal storage.
        /// </summary>
        public void Clear()
        {
            var list = _Collection as IList;
            if (list == null)
                return;

            list.Clear();

            // not using the embedded list, must raise the event manually
            if (!(list is INotifyCollectionChanged))
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// `index` refers to the underlying list, not to the sorted or filtered view order.
        /// </summary>
        public void Insert(int index, object value)
        {
            var list = EnsureCollection(true) as IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");

            list.Insert(index, value);

            // not using the embedded list, must raise the event manually
            if (!(list is INotifyCollectionChanged))
                OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new[] { value }, index));
        }

        /// <summary>
        /// A missing or non-`IList` source reports itself as fixed-size and read-only. Reading
        /// either property may create the internal collection.
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                var list = EnsureCollection(true) as IList;
                return list == null || list.IsFixedSize;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                var list = EnsureCollection(true) as IList;
                return list == null || list.IsReadOnly;
            }
        }

        /// <summary>
        /// An editable view is preferred and raises its own change. Otherwise the raw list is used;
        /// for a list that does not notify, the index is found first so the `Remove` notification
        /// can carry it, and an absent item is ignored. A source that is not an `IList` (or no
        /// source at all) throws.
        /// </summary>
        public void Remove(object value)
        {
            EnsureCollection(false);

            var editable = _CollectionView as IEditableCollectionView;
            if (editable != null && editable.CanRemove)
            {
                editable.Remove(value);
                return;
            }

            var list = _Collection as IList;
            if (list is INotifyCollectionChanged)
            {
                list.Remove(value);
            }
            else if (list != null)
            {
                int index = list.IndexOf(value);
                if (index >= 0)
                {
                    list.RemoveAt(index);
                    OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new[] { value }, index));
                }
            }
            else
                throw new InvalidOperationException("Collection does not support removing item.");
        }

        /// <summary>
        /// The editable view interprets `index` in view order, while the raw-list fallback treats
        /// it as a list index. No `EnsureCollection` is done here, so with nothing connected this
        /// throws.
        /// </summary>
        public void RemoveAt(int index)
        {
            var editable = _CollectionView as IEditableCollectionView;
            if (editable != null && editable.CanRemove)
            {
                editable.RemoveAt(index);
                return;
            }

            var list = _Collection as IList;
            if (list == null)
                throw new InvalidOperationException("Collection does not support removing item.");

            if (list is INotifyCollectionChanged)
            {
                list.RemoveAt(index);
            }
            else
            {
                // Read before removal so the notification can report the removed item.
                object removedItem = list[index];
                list.RemoveAt(index);
                OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new[] { removedItem }, index));
            }
        }

        /// <summary>
        /// The getter reads in view order. The setter writes to the underlying list, may create
        /// internal storage, and raises nothing itself.
        /// </summary>
        public object this[int index]
        {
            get
            {
                return GetItemAt(index);
            }
            set
            {
                var list = EnsureCollection(true) as IList;
                if (list == null)
                    throw new InvalidOperationException("Collection is not an IList.");
                list[index] = value;
            }
        }

        /// <summary>
        /// Copies from the raw source in list order, ignoring the view's filter and sort; with no
        /// source it is a no-op.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            if (_Collection == null)
                return;

            var list = _Collection as IList;
            if (list == null)
                throw new InvalidOperationException("Collection is not an IList.");
            list.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get
            {
                var list = EnsureCollection(false) as IList;
                return list != null && list.IsSynchronized;
            }
        }

        /// <summary>
        /// Unlike `IsSynchronized`, this may create the internal collection, and it throws when the
        /// source is not an `IList`.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                var list = EnsureCollection(true) as IList;
                if (list == null)
                    throw new InvalidOperationException("Collection is not an IList.");
                return list.SyncRoot;
            }
        }

        #endregion

        /// <summary>
        /// Null is returned unchanged without touching the view. The host is told about whatever
        /// item the view returns, which need not be the argument.
        /// </summary>
        public object AddNewItem(object newItem)
        {
            if (newItem == null)
                return null;

            var editableAdd = _CollectionView as IEditableCollectionViewAddNewItem;
            if (editableAdd == null || !editableAdd.CanAddNewItem)
                throw new InvalidOperationException("Cannot add new item.");

            newItem = editableAdd.AddNewItem(newItem);
            if (newItem != null)
                RaiseEventOnHost(new NewItemAddedEventArgs(NewItemAddedEvent, newItem, this));
            return newItem;
        }

        public bool CanAddNewItem
        {
            get
            {
                var editableAdd = _CollectionView as IEditableCollectionViewAddNewItem;
                return editableAdd != null && editableAdd.CanAddNewItem;
            }
        }

        /// <summary>
        /// Throws rather than returning null when the view cannot add; callers such as
        /// `AddNewItem()` check `CanAddNew` first.
        /// </summary>
        public object AddNew()
        {
            var editable = _CollectionView as IEditableCollectionView;
            if (editable == null || !editable.CanAddNew)
                throw new InvalidOperationException("Cannot AddNew");

            object newItem = editable.AddNew();
            if (newItem != null)
                RaiseEventOnHost(new NewItemAddedEventArgs(NewItemAddedEvent, newItem, this));
            return newItem;
        }

        /// <summary>
        /// Events are silently dropped once the host has been collected or if none was given.
        /// </summary>
        private void RaiseEventOnHost(RoutedEventArgs args)
        {
            var host = Host;
            if (host != null)
                host.RaiseEvent(args);
        }

        public bool CanAddNew
        {
            get
            {
                var editable = _CollectionView as IEditableCollectionView;
                return editable != null && editable.CanAddNew;
            }
        }

        public bool CanCancelEdit
        {
            get
            {
                var editable = _CollectionView as IEditableCollectionView;
                return editable != null && editable.CanCancelEdit;
            }
        }

        public bool CanRemove
        {
            get
            {
                var editable = _CollectionView as IEditableCollectionView;
                return editable != null && editable.CanRemove;
            }
        }

        /// <summary>
        /// Only `InvalidOperationException` is swallowed; other exceptions and a non-editable view
        /// still throw.
        /// </summary>
        public void CancelEdit()
        {
            var editable = _CollectionView as IEditableCollectionView;
            if (editable == null)
                throw new InvalidOperationException("Cannot CancelEdit");
            try
            {
                // WIN8/.NET 4.5 may cause an exception when an item is edited; swallow it.
                editable.CancelEdit();
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// `CancelNew`, `CommitEdit` and `CommitNew` throw on a non-editable view, while `EditItem`
        /// silently does nothing.
        /// </summary>
        public void CancelNew()
        {
            var editable = _CollectionView as IEditableCollectionView;
            if (editable == null)
                throw new InvalidOperationException("Cannot CancelNew");
            editable.CancelNew();
        }

        public void CommitEdit()
        {
            var editable = _CollectionView as IEditableCollectionView;
            if (editable == null)
                throw new InvalidOperationException("Cannot CommitEdit");
            editable.CommitEdit();
        }

        public void CommitNew()
        {
            var editable = _CollectionView as IEditableCollectionView;
            if (editable == null)
                throw new InvalidOperationException("Cannot CommitNew");
            editable.CommitNew();
        }

        public object CurrentAddItem
        {
            get
            {
                var editable = _CollectionView as IEditableCollectionView;
                return editable == null ? null : editable.CurrentAddItem;
            }
        }

        public object CurrentEditItem
        {
            get
            {
                var editable = _CollectionView as IEditableCollectionView;
                return editable == null ? null : editable.CurrentEditItem;
            }
        }

        public void EditItem(object item)
        {
            var editable = _CollectionView as IEditableCollectionView;
            if (editable != null)
                editable.EditItem(item);
        }

        public bool IsAddingNew
        {
            get
            {
                var editable = _CollectionView as IEditableCollectionView;
                return editable != null && editable.IsAddingNew;
            }
        }

        public bool IsEditingItem
        {
            get
            {
                var editable = _CollectionView as IEditableCollectionView;
                return editable != null && editable.IsEditingItem;
            }
        }

        /// <summary>
        /// The value is stored locally so `ConnectCollection` can apply it to each new view. It is
        /// not pushed to the view of the internal collection.
        /// </summary>
        public NewItemPlaceholderPosition NewItemPlaceholderPosition
        {
            get { return _NewItemPlaceholderPosition; }
            set
            {
                _NewItemPlaceholderPosition = value;
                EnsureCollection(false);
                var editable = _CollectionView as IEditableCollectionView;
                if (editable != null)
                {
                    if (!UsingInternalCollection)
                        editable.NewItemPlaceholderPosition = value;
                }
            }
        }

        /// <summary>
        /// True while this collection's own worker is active or the base class defers.
        /// </summary>
        internal bool IsRefreshDeferred
        {
            get { return _DeferRefreshWorker != null || base.IsRefreshDeferred; }
        }

        /// <summary>
        /// True only while `ApplySortDescriptions` copies into the view's collection, including
        /// while the deferred notification is flushed.
        /// </summary>
        internal bool UpdatingSortDescriptions { get; private set; }

        internal bool UpdatingGroupDescriptions { get; private set; }

        /// <summary>
        /// Set by `EnsureCollection` before the internal list is connected, and cleared by
        /// `DisconnectCollection`.
        /// </summary>
        internal bool UsingInternalCollection { get; private set; }

        /// <summary>
        /// Uses the `MemberType` extension on the source; `object` when there is none.
        /// </summary>
        internal Type ItemType
        {
            get
            {
                return _Collection != null ? _Collection.MemberType() : typeof(object);
            }
        }

        /// <summary>
        /// The provider is not read here. `EnsureCollection` fetches its enumerable lazily on the
        /// next access, and the `Reset` tells consumers to re-read. A previous provider or source
        /// is cleared first.
        /// </summary>
        internal void SetEnumerationProvider(IEnumerableProvider provider)
        {
            if (ReferenceEquals(provider, _EnumerableProvider))
                return;

            if (_EnumerableProvider != null || _Collection != null)
            {
                ClearSourceCollection();
            }

            _EnumerableProvider = provider;
            INotifyPropertyChanged ep = _EnumerableProvider as INotifyPropertyChanged;
            if (ep != null)
                ep.PropertyChanged += _EnumerableProvider_PropertyChanged;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Any property change on the provider only raises `Reset`; an enumerable already connected
        /// is not fetched again.
        /// </summary>
        private void _EnumerableProvider_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Uses `|` rather than `||` so all three settings are applied even after one reports a
        /// change; the result is true if any changed. Sorting or grouping is passed only while the
        /// columns have it active. Null columns pass three nulls tagged `ColumnDefinitions`, which
        /// clears only values the columns set and leaves local ones in place.
        /// </summary>
        internal bool UpdateFromColumnDefinitions(ColumnDefinitionCollection columns)
        {
            Predicate<object> filter;
            ObservableCollection<GroupDescription> grouping;
            SortDescriptionCollection sorting;
            if (columns != null)
            {
                filter = columns.ColumnFilterInternal;
                sorting = columns.IsSorting ? columns.SortDescriptions : null;
                grouping = columns.IsGrouping ? columns.GroupDescriptions : null;
            }
            else
            {
                filter = null;
                sorting = null;
                grouping = null;
            }

            return ApplyFilter(filter, CollectionViewPropertyValueSource.ColumnDefinitions) |
                   ApplySortDescriptions(sorting, CollectionViewPropertyValueSource.ColumnDefinitions) |
                   ApplyGroupDescriptions(grouping, CollectionViewPropertyValueSource.ColumnDefinitions);
        }

        /// <summary>
        /// Moves the three change subscriptions from the old columns to the new ones, points the
        /// group wrapper at them, and then applies their current filter, sort and grouping. The
        /// same instance returns false with no work.
        /// </summary>
        internal bool SetActiveColumnDefinitions(ColumnDefinitionCollection columns)
        {
            if (ReferenceEquals(_ActiveColumns, columns))
                return false;

            if (_ActiveColumns != null)
            {
                _ActiveColumns.ColumnFilterChanged -= ActiveColumns_FilterChanged;
                _ActiveColumns.ColumnSortChanged -= HandleEffectiveSortDescriptionsChanged;
                _ActiveColumns.ColumnGroupingChanged -= HandleEffectiveGroupDescriptionsChanged;
            }

            _ActiveColumns = columns;

            if (_ActiveColumns != null)
            {
                _ActiveColumns.ColumnFilterChanged += ActiveColumns_FilterChanged;
                _ActiveColumns.ColumnSortChanged += HandleEffectiveSortDescriptionsChanged;
                _ActiveColumns.ColumnGroupingChanged += HandleEffectiveGroupDescriptionsChanged;

                if (_InternalGroups != null)
                    _InternalGroups.Columns = _ActiveColumns;
            }

            return UpdateFromColumnDefinitions(_ActiveColumns);
        }

        /// <summary>
        /// Searches the raw source, so items hidden by the filter still count; non-list sources are
        /// scanned with `Equals`.
        /// </summary>
        internal bool UnderlyingCollectionContains(object item)
        {
            if (_Collection is IList)
                return ((IList)_Collection).Contains(item);

            return _Collection == null ? false : _Collection.Cast<object>().Any(i => Equals(i, item));
        }

        /// <summary>
        /// Cancelled when there is no source. Null with `canceled` false when the member type is
        /// unknown or has no public parameterless constructor, which lets `AddNewItem()` fall back
        /// to `AddNew`. Otherwise the host gets `InitializingNewItem`, and a handler setting
        /// `Handled` cancels the add.
        /// </summary>
        internal object CreateNewItemWithoutAdding(out bool canceled)
        {
            canceled = false;
            if (_Collection == null)
            {
                canceled = true;
                return null;
            }

            object newItem = null;
            Type itemType = _Collection.MemberType();
            if (itemType != null)
            {
                ConstructorInfo ci = itemType.GetConstructor(Type.EmptyTypes);
                if (ci != null)
                    newItem = ci.Invoke(null);
            }

            if (newItem != null)
            {
                InitializingNewItemEventArgs args = new InitializingNewItemEventArgs(InitializingNewItemEvent, newItem, this);
                RaiseEventOnHost(args);

                canceled = args.Handled;
            }
            if (canceled)
                return null;

            return newItem;
        }

        /// <summary>
        /// The sender decides the source: the local collection means `Local`, and any other
        /// collection (the active columns' descriptions) means `ColumnDefinitions`. The whole
        /// collection is re-applied rather than the single change.
        /// </summary>
        private void HandleEffectiveGroupDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var col = (ObservableCollection<GroupDescription>)sender;
            CollectionViewPropertyValueSource source = ReferenceEquals(col, _LocalGroupDescriptions) ? CollectionViewPropertyValueSource.Local : CollectionViewPropertyValueSource.ColumnDefinitions;
            ApplyGroupDescriptions(col, source);
        }

        private void HandleEffectiveSortDescriptionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var col = (SortDescriptionCollection)sender;
            CollectionViewPropertyValueSource source = ReferenceEquals(col, _LocalSortDescriptions) ? CollectionViewPropertyValueSource.Local : CollectionViewPropertyValueSource.ColumnDefinitions;
            ApplySortDescriptions(col, source);
        }

        private void ActiveColumns_FilterChanged(object sender, PropertyValueChangedEventArgs<Predicate<object>> e)
        {
            ApplyFilter(e.NewValue, CollectionViewPropertyValueSource.ColumnDefinitions);
        }

        /// <summary>
        /// Existing source first, then a provider (connected without `Reset`, since callers are
        /// only reading), then internal storage only if allowed. Example: `Count` on a fresh
        /// instance with a provider connects the provider's enumerable. With no provider and
        /// `false`, the result is null.
        /// </summary>
        private IEnumerable EnsureCollection(bool useInternalIfNecessary)
        {
            if (_Collection != null)
                return _Collection;

            if (_EnumerableProvider != null)
            {
                ConnectCollection(_EnumerableProvider.GetEnumerable(), false);
            }
            else if (useInternalIfNecessary)
            {
                UsingInternalCollection = true;
                ConnectCollection(new ObservableCollection<object>(), true);
            }
            return _Collection;
        }

        /// <summary>
        /// Handlers are removed before the fields are cleared, because removal looks them up.
        /// Filter, sort and group settings are kept so the next connected view receives them.
        /// </summary>
        private void DisconnectCollection()
        {
            RemoveCollectionViewEventHandlers();

            _Collection = null;
            _CollectionView = null;
            UsingInternalCollection = false;
        }

        /// <summary>
        /// A source that is already an `ICollectionView` is used directly. Otherwise
        /// `CollectionViewSource.GetDefaultView` returns the view shared by every binding to that
        /// same collection, so the filter and sort applied here affect those bindings too.
        /// </summary>
        private void ConnectCollection(IEnumerable collection, bool raiseCollectionChanged)
        {
            if (_Collection != null)
                DisconnectCollection();

            if (collection == null)
            {
                if (raiseCollectionChanged)
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                return;
            }

            _Collection = collection;

            if ((_CollectionView = _Collection as ICollectionView) == null)
                _CollectionView = CollectionViewSource.GetDefaultView(_Collection);

            // Settings are applied before the weak listeners are attached, so the view's refreshes
            // from them are not forwarded; consumers get the single `Reset` at the end instead.
            EnsureNewCollectionViewProperties();

            var editableCollectionView = _CollectionView as IEditableCollectionView;
            if (editableCollectionView != null && editableCollectionView.CanAddNew)
            {
                if (!UsingInternalCollection)
                    editableCollectionView.NewItemPlaceholderPosition = _NewItemPlaceholderPosition;
            }

            AddCollectionViewEventHandlers();

            if (raiseCollectionChanged)
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// For sort and grouping, active column definitions take precedence over local values. The
        /// filter is re-applied with the source recorded when it was set.
        /// </summary>
        private void EnsureNewCollectionViewProperties()
        {
            if (_ActiveFilter != null)
            {
                ApplyFilter(_ActiveFilter, _FilterSource);
            }

            if (_ActiveColumns != null && _ActiveColumns.IsGrouping)
            {
                ApplyGroupDescriptions(_ActiveColumns.GroupDescriptions, CollectionViewPropertyValueSource.ColumnDefinitions);
            }
            else if (_LocalGroupDescriptions != null && _LocalGroupDescriptions.Count > 0)
            {
                ApplyGroupDescriptions(_LocalGroupDescriptions, CollectionViewPropertyValueSource.Local);
            }

            if (_ActiveColumns != null && _ActiveColumns.IsSorting)
            {
                ApplySortDescriptions(_ActiveColumns.SortDescriptions, CollectionViewPropertyValueSource.ColumnDefinitions);
            }
            else if (_LocalSortDescriptions != null)
            {
                ApplySortDescriptions(_LocalSortDescriptions, CollectionViewPropertyValueSource.Local);
            }
        }

        /// <summary>
        /// With no view, a non-null filter is remembered as pending, and a null one clears it only
        /// if it comes from the same source. With a view, the same delegate instance is a no-op. A
        /// null filter from a different source is ignored. Example: a local filter is set, then
        /// columns report a null filter; the local filter stays and the result is false. The result
        /// is true only when the view's filter was replaced.
        /// </summary>
        private bool ApplyFilter(Predicate<object> filter, CollectionViewPropertyValueSource source)
        {
            if (_CollectionView == null)
            {
                if (filter != null)
                {
                    _ActiveFilter = filter;
                    _FilterSource = source;
                }
                else if (source == _FilterSource)
                {
                    _ActiveFilter = null;
                    _FilterSource = CollectionViewPropertyValueSource.Default;
                }
                return false;
            }

            if (ReferenceEquals(filter, _CollectionView.Filter))
                return false;

            if (filter != null)
                _FilterSource = source;
            else if (source == _FilterSource)
                _FilterSource = CollectionViewPropertyValueSource.Default;
            else
                return false;

            _CollectionView.Filter = _ActiveFilter = filter;
            return true;
        }

        /// <summary>
        /// An empty or null collection from a source that does not own the current sort returns
        /// false, so empty column sorting does not wipe local sorts. Returning inside `using`
        /// disposes the deferral before `finally` runs, so the merged notification is raised while
        /// `UpdatingSortDescriptions` is still true.
        /// </summary>
        private bool ApplySortDescriptions(SortDescriptionCollection sortDescriptions, CollectionViewPropertyValueSource source)
        {
            if (_CollectionView == null || !_CollectionView.CanSort)
                return false;

            if (sortDescriptions != null && sortDescriptions.Count > 0)
                _SortDescriptionsSource = source;
            else if (source == _SortDescriptionsSource)
                _SortDescriptionsSource = CollectionViewPropertyValueSource.Default;
            else
                return false;

            UpdatingSortDescriptions = true;
            try
            {
                bool changed;
                using (CloneList(sortDescriptions, _CollectionView.SortDescriptions, out changed))
                {
                    return changed;
                }
            }
            finally
            {
                UpdatingSortDescriptions = false;
            }
        }

        /// <summary>
        /// Same ownership rule as sorting. `GroupsChanging` fires inside the deferral, before the
        /// merged notification, and reports whether the view has any group descriptions left.
        /// </summary>
        private bool ApplyGroupDescriptions(ObservableCollection<GroupDescription> groupDescriptions, CollectionViewPropertyValueSource source)
        {
            if (_CollectionView == null || !_CollectionView.CanGroup)
                return false;

            if (groupDescriptions != null && groupDescriptions.Count > 0)
                _GroupDescriptionsSource = source;
            else if (source == _GroupDescriptionsSource)
                _GroupDescriptionsSource = CollectionViewPropertyValueSource.Default;
            else
                return false;

            UpdatingGroupDescriptions = true;
            try
            {
                bool changed;
                using (CloneList(groupDescriptions, _CollectionView.GroupDescriptions, out changed))
                {
                    if (changed && GroupsChanging != null)
                        GroupsChanging.Invoke(this, new GroupsChanagingEventArgs(_CollectionView.GroupDescriptions.Count > 0));

                    return changed;
                }
            }
            finally
            {
                UpdatingGroupDescriptions = false;
            }
        }

        internal event EventHandler<GroupsChanagingEventArgs> GroupsChanging;

        public class GroupsChanagingEventArgs : EventArgs
        {
            public GroupsChanagingEventArgs(bool isGrouping)
            {
                IsGrouping = isGrouping;
            }

            public bool IsGrouping { get; private set; }
        }

        /// <summary>
        /// Weak event managers let the inner view, possibly a shared default view, outlive this
        /// collection without keeping it alive.
        /// </summary>
        private void AddCollectionViewEventHandlers()
        {
            if (_CollectionView != null)
            {
                CollectionChangedEventManager.AddListener(_CollectionView, this);
                CurrentChangingEventManager.AddListener(_CollectionView, this);
                CurrentChangedEventManager.AddListener(_CollectionView, this);
            }
            else
            {
                var ncc = _Collection as INotifyCollectionChanged;
                if (ncc != null)
                    CollectionChangedEventManager.AddListener(ncc, this);
            }
        }

        private void RemoveCollectionViewEventHandlers()
        {
            if (_CollectionView != null)
            {
                CollectionChangedEventManager.RemoveListener(_CollectionView, this);
                CurrentChangingEventManager.RemoveListener(_CollectionView, this);
                CurrentChangedEventManager.RemoveListener(_CollectionView, this);
            }
            else
            {
                var ncc = _Collection as INotifyCollectionChanged;
                if (ncc != null)
                    CollectionChangedEventManager.RemoveListener(ncc, this);
            }
        }

        /// <summary>
        /// Feeds the inner view's events into this collection's own pipeline. The `CurrentChanging`
        /// args object is passed through unchanged, so a cancel set by handlers here is visible to
        /// the view.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager))
            {
                OnCollectionChanged((NotifyCollectionChangedEventArgs)e);
                return true;
            }
            if (managerType == typeof(CurrentChangingEventManager))
            {
                OnCurrentChanging((CurrentChangingEventArgs)e);
                return true;
            }
            if (managerType == typeof(CurrentChangedEventManager))
            {
                OnCurrentChanged();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Edits `clone` in place until it matches `master` item for item, and opens `DeferRefresh`
        /// at the first edit; the caller must dispose the result. Example: master [A,B], clone
        /// [B,C]. At i=0, A is missing (j=-1), so it is inserted, giving [A,B,C]. At i=1, B
        /// matches. The extra C is then removed, and `changed` is true. A null master clears the
        /// clone.
        /// </summary>
        private IDisposable CloneList(IList master, IList clone, out bool changed)
        {
            IDisposable deferred = null;
            int masterCount = master != null ? master.Count : 0;
            for (int i = 0; i < masterCount; i++)
            {
                object item = master[i];
                if (clone.Count > i)
                {
                    if (!Equals(clone[i], item))
                    {
                        // Item changed
                        if (deferred == null)
                            deferred = DeferRefresh();

                        int j = clone.IndexOf(item);
                        // Only a copy at or after `i` is removed; earlier slots are already
                        // correct and must not shift.
                        if (j >= i)
                            clone.RemoveAt(j);
                        clone.Insert(i, item);
                    }
                }
                else
                {
                    // Item not in clone
                    if (deferred == null)
                        deferred = DeferRefresh();
                    clone.Add(item);
                }
            }
            if (clone.Count > masterCount)
            {
                if (deferred == null)
                    deferred = DeferRefresh();
                for (int i = clone.Count - 1; i >= masterCount; i--)
                    clone.RemoveAt(i);
            }

            changed = deferred != null;
            return deferred;
        }

        /// <summary>
        /// Records who set a filter, sort or grouping value; `Default` means no one, so either side
        /// may clear it.
        /// </summary>
        private enum CollectionViewPropertyValueSource
        {
            Default,
            ColumnDefinitions,
            Local,
        }

        private readonly WeakReference _HostReference;
        private bool _SuspendCollectionChanged;

        /// <summary>
        /// Either `_Collection` itself or its default view; null exactly when `_Collection` is null
        /// after a connect or disconnect.
        /// </summary>
        private ICollectionView _CollectionView;
        private IEnumerable _Collection;
        private IEnumerableProvider _EnumerableProvider;
        private ColumnDefinitionCollection _ActiveColumns;

        /// <summary>
        /// Merges the notifications raised while deferred. The first is kept as it is, and any
        /// second one collapses them all into `Reset`; for example, an add followed by a remove is
        /// replayed as one `Reset`.
        /// </summary>
        private class DeferRefreshWorker : IDisposable
        {
            private readonly ItemsCollection _Items;
            private NotifyCollectionChangedEventArgs _CollectionChangedArgs;

            public DeferRefreshWorker(ItemsCollection items)
            {
                _Items = items;
                _Items._DeferRefreshWorker = this;
            }

            public void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
            {
                if (_CollectionChangedArgs == null)
                    _CollectionChangedArgs = args;
                else if (_CollectionChangedArgs.Action != NotifyCollectionChangedAction.Reset)
                    _CollectionChangedArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            }

            public void Dispose()
            {
                // Cleared before replaying, so the notification goes through the normal path
                // (grouping update and base raise) instead of back into this worker.
                _Items._DeferRefreshWorker = null;
                if (_CollectionChangedArgs != null)
                    _Items.OnCollectionChanged(_CollectionChangedArgs);
            }
        }
        private DeferRefreshWorker _DeferRefreshWorker;

        private GroupWrapperRootCollection _InternalGroups;

        private CollectionViewPropertyValueSource _FilterSource;
        private CollectionViewPropertyValueSource _SortDescriptionsSource;
        private CollectionViewPropertyValueSource _GroupDescriptionsSource;

        /// <summary>
        /// The filter last applied, or pending until a view exists; it survives disconnects so
        /// `EnsureNewCollectionViewProperties` can restore it.
        /// </summary>
        private Predicate<object> _ActiveFilter;
        private SortDescriptionCollection _LocalSortDescriptions;
        private ObservableCollection<GroupDescription> _LocalGroupDescriptions;

        private NewItemPlaceholderPosition _NewItemPlaceholderPosition = System.ComponentModel.NewItemPlaceholderPosition.None;
    }
}
