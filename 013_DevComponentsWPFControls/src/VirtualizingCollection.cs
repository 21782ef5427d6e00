using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// This class allows delayed loading of a list of items that are retrieved
    /// from an IItemsProvider.
    /// </summary>
    public class VirtualizingCollection : INotifyPropertyChanged, INotifyCollectionChanged, IList
    {
        #region Private Constants

        private const int _DefaultAsychronousDelay = 300;

        #endregion Private Constants

        #region Private Fields

        private readonly Dictionary<int, VirtualizingItemPage> _Pages = new Dictionary<int, VirtualizingItemPage>();
        private int _Count;
        private bool _IsInitializing;
        private bool _LoadsAsynchronously;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Count is read once here, so ItemsProvider must already be able to answer Count when the
        /// collection is built.
        /// </summary>
        public VirtualizingCollection(IItemsProvider itemsProvider, bool loadsAsychronously = false, int pageSize = 100, int pageReleaseDelay = 10000)
        {
            ItemsProvider = itemsProvider;
            _LoadsAsynchronously = loadsAsychronously;

            PageSize = pageSize;
            PageReleaseDelay = pageReleaseDelay;
            AsynchronousLoadDelay = _DefaultAsychronousDelay;

            LoadCount();

            // A Count change only reloads the count, while a HasItems change drops every page,
            // because cached items may no longer match.
            ItemsProvider.PropertyChanged += new PropertyChangedEventHandler((s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "Count":
                        LoadCount();
                        break;
                    case "HasItems":
                        Reset();
                        break;
                }
            });
        }

        #endregion Public Constructors

        #region Public Events

        #region INotifyCollectionChanged Members

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion INotifyCollectionChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Number of items to load per async request.
        /// </summary>
        public int PageSize { get; private set; }

        /// <summary>
        /// Amount of time before a page of items is released.
        /// </summary>
        public int PageReleaseDelay { get; private set; }

        /// <summary>
        /// Provider for items count and individual items
        /// </summary>
        public IItemsProvider ItemsProvider { get; private set; }

        /// <summary>
        /// True while the model is loading
        /// </summary>
        public bool IsInitializing
        {
            get { return _IsInitializing; }
            private set
            {
                if (value == _IsInitializing)
                    return;
                _IsInitializing = value;
                OnPropertyChanged("IsInitializing");
            }
        }

        /// <summary>
        /// True if items are loaded from the IItemsProvider on a background thread.
        /// </summary>
        public bool LoadsAsynchronously
        {
            get { return _LoadsAsynchronously; }
            set
            {
                if (value == _LoadsAsynchronously)
                    return;
                _LoadsAsynchronously = value;
                OnPropertyChanged("LoadsAsynchronously");
            }
        }

        /// <summary>
        /// Amount of time, in milliseconds, to wait before beginning any
        /// background page loading.
        /// </summary>
        public int AsynchronousLoadDelay { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Signals to the colleciton that a specific item is no longer needed.
        /// The VirtualizingCollection uses this information to commit to a page
        /// for release.  This method has no effect if the item does not exist in
        /// the collection.
        /// </summary>
        public void ReleaseItem(object item)
        {
            VirtualizingItemPage page = GetPageFromItem(item);
            if (page != null)
            {
                page.ReleaseItem(item);
            }
        }

        /// <summary>
        /// Resets the collection, removing all pages.
        /// A new page size can be specified
        /// </summary>
        public void Reset(int newPageSize)
        {
            PageSize = newPageSize;
            Reset();
        }

        /// <summary>
        /// Resets the collection, removing all pages.
        /// </summary>
        public void Reset()
        {
            // Remove all the current pages.
            foreach (int index in _Pages.Keys.ToArray())
            {
                _Pages[index].Release();
            }
            _Pages.Clear();
            // Setting -1 makes sure the next Count assignment differs from the current value, so a
            // Reset notification is raised even when the count is unchanged.
            _Count = -1;
            LoadCount();
        }

        #region IList Members

        /// <summary>
        /// Returns the item at the specified index.
        /// This method either returns an item from a page that has already been loaded
        /// or it returns a VirtualizingItemWrapper instance as a placeholder until
        /// the item is loaded.
        /// </summary>
        public virtual object this[int index]
        {
            get
            {
                int pageOffset;
                // Reading an item creates and loads its page on demand, so indexing alone can
                // start a provider call.
                var page = GetPageFromItemIndex(index, out pageOffset, true);
                return page.GetItem(pageOffset);
            }
            set
            {
                // NOTE: Setting a value will be problematic sine the collection is Virtualizing...
                // ... where to keep new value?
                throw new NotSupportedException();
            }
        }

        public virtual int Add(object value)
        {
            throw new NotSupportedException(); // Not really possible in this scenario.
        }

        public virtual void Clear()
        {
            Reset();
        }

        /// <summary>
        /// Determines whether the collection contains a specified value.
        /// This method applies to items that have already been loaded from the ItemsProvider.
        /// </summary>
        public bool Contains(object value)
        {
            // Only pages already in memory are searched; items never fetched report false.
            return _Pages.Values.Any(page => page.Contains(value));
        }

        /// <summary>
        /// Copies the items from the VirtualizingCollection to an array.
        /// Items of pages that are not yet loaded are requested as they are copied.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            // The loop uses the same i for the source and the destination, so it fills
            // array[index..Count) and needs an array at least Count long.
            for (int i = index; i < Count; i++)
            {
                array.SetValue(this[i], i);
            }
        }

        /// <summary>
        /// Returns the number of items in the model.
        /// </summary>
        public int Count
        {
            // _Count is -1 during Reset and before an asynchronous count arrives, and callers see
            // 0 then.
            get { return Math.Max(_Count, 0); }
            private set
            {
                if (_Count == value)
                    return;
                _Count = value;
                OnPropertyChanged("Count");
                // Views are told to rebuild fully, since a count change cannot be mapped to item
                // positions.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Returns an enumerator
        /// </summary>
        /// <returns>A simple enumerator over the collection</returns>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Returns the index of a given item.
        /// This method only returns index of an item that has already been loaded, it does not query the IItemsProvider to check all items.
        /// </summary>
        public int IndexOf(object value)
        {
            foreach (var item in _Pages)
            {
                int pageOffset = item.Value.IndexOf(value);
                if (pageOffset >= 0)
                {
                    // Converts a page slot back to a collection index, e.g. with PageSize 100,
                    // page 3 and offset 7 give index 307.
                    return (PageSize * item.Key) + pageOffset;
                }
            }
            return -1;
        }

        public virtual void Insert(int index, object value)
        {
            throw new NotSupportedException(); // Not really possible in this scenario.
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true if this collection is read-only, false otherwise.
        /// Note: this always returns true.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public virtual void Remove(object value)
        {
            throw new NotSupportedException(); // Not really possible in this scenario.
        }

        public virtual void RemoveAt(int index)
        {
            throw new NotSupportedException(); // Not really possible in this scenario.
        }

        public object SyncRoot
        {
            get { return this; }
        }

        #endregion IList Members

        #region Events

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, e);
        }

        #endregion Events

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Retreives the total number of items from the IItemsProvider
        /// either synchronously or asychronously
        /// </summary>
        private void LoadCount()
        {
            if (!_LoadsAsynchronously)
            {
                Count = ItemsProvider.Count;
                return;
            }

            IsInitializing = true;
            // IsInitializing stays true until the background count is marshalled back and
            // assigned.
            new AsynchronousCountHelper(this).Start();
        }

        private void HandlePageReleased(object sender, EventArgs e)
        {
            var page = (VirtualizingItemPage)sender;
            page.Released -= new EventHandler(HandlePageReleased);
            // Drops the page from the cache once it lets go of its items, so the next access
            // builds and loads it again.
            _Pages.Remove(page.PageIndex);
        }

        /// <summary>
        /// Retrieves the memory cache page for a given collection index.
        /// A new page instance is created if it doesn't already exist.
        /// </summary>
        /// <param name="itemIndex">The index that belongs to the page to retrieve</param>
        /// <param name="pageOffset">Returns the actual index in the page that corresponds to the requested itemIndex</param>
        /// <param name="create">True if page should be created on demand (would then load data), otherwise false</param>
        /// <returns>The corresponding memory cache page</returns>
        private VirtualizingItemPage GetPageFromItemIndex(int itemIndex, out int pageOffset, bool create)
        {
            // Integer division picks the page, e.g. with PageSize 100, item 257 falls on page 2 at
            // offset 57.
            int pageIndex = itemIndex / PageSize;
            pageOffset = itemIndex - (pageIndex * PageSize);

            if (_Pages.ContainsKey(pageIndex))
            {
                return _Pages[pageIndex];
            }

            // Create the requested page.
            if (!create) return null;
            var newPage = new VirtualizingItemPage(this, pageIndex, false);
            newPage.Released += new EventHandler(HandlePageReleased);
            // The page is stored before Load runs, so repeated requests for the same index during
            // loading reuse it rather than start another fetch.
            _Pages[pageIndex] = newPage;
            newPage.Load(ItemsProvider, pageIndex * PageSize, _LoadsAsynchronously);
            return newPage;
        }

        /// <summary>
        /// Returns the memory cache page for an item.
        /// Returns null if the page can not be found.
        /// </summary>
        private VirtualizingItemPage GetPageFromItem(object item)
        {
            return _Pages.Keys.Select(pageIndex => _Pages[pageIndex]).FirstOrDefault(page => page.Contains(item));
        }

        #endregion Private Methods

        #region AsynchronousCountHelper Class

        private class AsynchronousCountHelper
        {
            #region Private Fields

            private readonly VirtualizingCollection _Collection;
            private readonly SynchronizationContext _SynchContext;

            #endregion Private Fields

            #region Public Constructors

            public AsynchronousCountHelper(VirtualizingCollection collection)
            {
                _Collection = collection;
                // Captured on the calling thread so that the count is later applied there; the
                // collection must be built on a thread that has a SynchronizationContext.
                _SynchContext = SynchronizationContext.Current;
            }

            #endregion Public Constructors

            #region Public Methods

            public void Start()
            {
                (new Thread(GetCount)).Start();
            }

            private void GetCount()
            {
                int count = _Collection.ItemsProvider.Count;
                // Send blocks the worker until the collection has taken in the count on the
                // captured context.
                _SynchContext.Send(new SendOrPostCallback(SetCount), count);
            }

            private void SetCount(object state)
            {
                int count = (int)state;
                _Collection.IsInitializing = false;
                _Collection.Count = count;
            }

            #endregion Public Methods
        }

        #endregion AsynchronousCountHelper Class

        #region VirtualizingItemPage Class

        /// <summary>
        /// In-memory block of PageSize slots holding either real items or loading placeholders,
        /// with one usage flag per slot to decide when the page can be released.
        /// </summary>
        private class VirtualizingItemPage
        {
            #region Fields

            private readonly VirtualizingCollection _ParentCollection;
            private readonly object[] _Items;
            private readonly bool[] _UsedItems;
            private readonly bool _AlwaysWrapItems;
            private readonly SynchronizationContext _SynchContext;

            #endregion Fields

            #region Private Fields

            private AsychronousLoader _Loader;
            private Timer _ReleaseTimer;

            #endregion Private Fields

            #region Public Events

            public event EventHandler Released;

            #endregion Public Events

            #region Public Constructors

            public VirtualizingItemPage(VirtualizingCollection parentCollection, int pageIndex, bool alwaysWrapItems)
            {
                _ParentCollection = parentCollection;
                PageIndex = pageIndex;
                // Arrays always have PageSize slots; on the last page, slots past Count stay null
                // or placeholders.
                _Items = new object[parentCollection.PageSize];
                _UsedItems = new bool[parentCollection.PageSize];
                _AlwaysWrapItems = alwaysWrapItems;
                _SynchContext = SynchronizationContext.Current;

                if (alwaysWrapItems)
                {
                    for (int i = 0; i < parentCollection.PageSize; i++)
                        _Items[i] = new VirtualizingItemWrapper(null);
                }
            }

            #endregion Public Constructors

            #region Public Properties

            public int PageIndex { get; private set; }

            public bool IsLoaded { get; private set; }

            #endregion Public Properties

            #region Public Methods

            public object GetItem(int pageOffset)
            {
                if (pageOffset < 0 || pageOffset >= _ParentCollection.PageSize) return null;

                // Reading any item keeps the page alive by stopping a pending release.
                StopReleaseTimer();
                _UsedItems[pageOffset] = true;

                if (IsLoaded)
                {
                    return _Items[pageOffset];
                }

                if (_Loader != null)
                {
                    // Each read while loading pushes the background fetch back by
                    // AsynchronousLoadDelay, so fast scrolling past a page does not query the
                    // provider.
                    _Loader.Postpone(_ParentCollection.AsynchronousLoadDelay);
                }

                // The same placeholder is returned for a slot on every read, so the loader can
                // later fill that exact instance in place.
                var wrapper = _Items[pageOffset] as VirtualizingItemWrapper;
                if (wrapper == null)
                {
                    wrapper = new VirtualizingItemWrapper(null);
                    _Items[pageOffset] = wrapper;
                }
                return wrapper;
            }

            public bool Contains(object item)
            {
                return _Items.Contains(item);
            }

            public int IndexOf(object item)
            {
                return CollectionExtensions.IndexOf(_Items, item);
            }

            internal void ReleaseItem(object item)
            {
                ReleaseItem(CollectionExtensions.IndexOf(_Items, item));
            }

            private void ReleaseItem(int pageOffset)
            {
                if (pageOffset < 0 || pageOffset >= _ParentCollection.PageSize) return;

                _UsedItems[pageOffset] = false;

                // The page is released only once no slot is marked as used.
                if (_UsedItems.Any(b => b == true))
                    return;

                // An unloaded page holds nothing worth keeping, so it is released at once; a
                // loaded one waits PageReleaseDelay milliseconds in case it is needed again.
                if (!IsLoaded)
                {
                    Release();
                }
                else
                    StartReleaseTimer();
            }

            /// <summary>
            /// Loads the page either synchronously or asynchronously.
            /// </summary>
            /// <param name="itemsProvider">Provides items to be loaded for a page.</param>
            /// <param name="startIndex">Index of first item to load.</param>
            /// <param name="loadAsychronously">Determines if loading should occur on a different thread asynchronously.</param>
            internal void Load(IItemsProvider itemsProvider, int startIndex, bool loadAsychronously)
            {
                if (!loadAsychronously)
                {
                    // Load synchronously...
                    IList tempItems = itemsProvider.GetRange(startIndex, Math.Min(_ParentCollection.PageSize, _ParentCollection.Count - startIndex));
                    TransferItems(tempItems);
                    IsLoaded = true;
                    return;
                }

                // Load asychronously...
                if (_Loader == null)
                {
                    _Loader = new AsychronousLoader(itemsProvider, this, startIndex);
                }
                _Loader.Begin(_ParentCollection.AsynchronousLoadDelay);
            }

            internal void Release()
            {
                if (_Loader != null)
                {
                    _Loader.Cancel();
                }

                if (_ReleaseTimer != null)
                {
                    _ReleaseTimer.Dispose();
                    _ReleaseTimer = null;
                }
                // Remove all references to the items in this page...
                for (int i = 0; i < _Items.Length; i++)
                {
                    _Items[i] = null;
                }

                IsLoaded = false;

                OnReleased();
            }

            #endregion Internal Methods

            #region Private Methods

            private void OnReleased()
            {
                var handler = Released;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }

            private void StartReleaseTimer()
            {
                if (_ReleaseTimer == null)
                {
                    // One-shot timer: due once after PageReleaseDelay, with no period; the
                    // callback runs on a thread-pool thread.
                    _ReleaseTimer = new Timer(new TimerCallback(ReleaseTimerCallback), null, _ParentCollection.PageReleaseDelay, Timeout.Infinite);
                }
                else
                {
                    _ReleaseTimer.Change(_ParentCollection.PageReleaseDelay, Timeout.Infinite);
                }
            }

            private void StopReleaseTimer()
            {
                if (_ReleaseTimer != null)
                {
                    // Paused rather than disposed, so StartReleaseTimer can re-arm the same timer.
                    _ReleaseTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }

            private void TransferItems(IList tempItems)
            {
                for (int i = 0; i < Math.Min(tempItems.Count, _ParentCollection.PageSize); i++)
                {
                    // Check to see if the placeholder already exists and update it if so...
                    var wrapper = _Items[i] as VirtualizingItemWrapper;
                    if (wrapper != null)
                    {
                        // An existing placeholder gets the real item so views bound to it update;
                        // without wrapping, the slot then holds the item itself for later reads.
                        wrapper.Item = tempItems[i];
                        if (!_AlwaysWrapItems)
                            _Items[i] = tempItems[i];
                    }
                    else
                    {
                        if (_AlwaysWrapItems)
                            _Items[i] = new VirtualizingItemWrapper(tempItems[i]);
                        else
                            _Items[i] = tempItems[i];
                    }
                }
            }

            #endregion Private Methods

            #region Callbacks

            private void ReleaseTimerCallback(object state)
            {
                if (_SynchContext == null)
                {
                    Release();
                    return;
                }
                // Release runs on the page's creating context, and only if the page is still idle and not released.
                _SynchContext.Post(new SendOrPostCallback(s =>
                {
                    if (_ReleaseTimer != null && !_UsedItems.Any(b => b))
                        Release();
                }), null);
            }

            #endregion Callbacks

            #region AsychronousLoader Class

            /// <summary>
            /// Class used to keep track of an asychronous loading thread for
            /// a particular item page.
            /// </summary>
            private class AsychronousLoader
            {
                #region Private Fields

                private readonly int _StartIndex;
                private readonly VirtualizingItemPage _Page;
                private readonly IItemsProvider _ItemsProvider;
                private readonly SynchronizationContext _SynchronizationContext;
                private bool _GetRangeCalled;
                private bool _Canceled;
                private int _ThreadSleep;

                #endregion Private Fields

                #region Constructors

                public AsychronousLoader(IItemsProvider itemsProvider, VirtualizingItemPage page, int startIndex)
                {
                    _SynchronizationContext = SynchronizationContext.Current;
                    _Page = page;
                    _ItemsProvider = itemsProvider;
                    _StartIndex = startIndex;
                }

                #endregion Constructors

                #region Public methods

                public void Begin(int initialPostponment)
                {
                    // The delay is read by the loading thread, and Postpone can raise it before
                    // GetRange begins.
                    _ThreadSleep = initialPostponment;

                    Thread loadingThread = (new Thread(this.Load) { IsBackground = true });
                    loadingThread.Start();
                }

                public void Postpone(int postponment)
                {
                    // After the provider call has started, postponing has no effect.
                    if (!_GetRangeCalled)
                    {
                        _ThreadSleep = postponment;
                    }
                }

                public void Cancel()
                {
                    _Canceled = true;

                    // The provider is only asked to cancel when a fetch is already running; before
                    // that, the flag alone stops the thread.
                    if (_GetRangeCalled)
                    {
                        var cancelableProvider = _ItemsProvider as ICancelableItemsProvider;
                        if (cancelableProvider != null)
                        {
                            cancelableProvider.Cancel();
                        }
                    }
                }

                #endregion Public methods

                #region Private Methods

                private void Load()
                {
                    // Sleeps in rounds: a Postpone during a sleep sets a fresh delay, which is
                    // slept after the current round ends.
                    while (_ThreadSleep > 0)
                    {
                        if (_Canceled) break;
                        var sleep = _ThreadSleep;
                        _ThreadSleep = 0;
                        Thread.Sleep(sleep);
                    }

                    IList tempItems = null;
                    if (!_Canceled)
                    {
                        _GetRangeCalled = true;
                        tempItems = _ItemsProvider.GetRange(_StartIndex, Math.Min(this._Page._ParentCollection.PageSize, this._Page._ParentCollection.Count - _StartIndex));
                    }

                    // Runs even when cancelled, with null, so the page always clears its loader on
                    // the captured context.
                    _SynchronizationContext.Send(new SendOrPostCallback(LoadCompleted), tempItems);
                }

                private void LoadCompleted(object state)
                {
                    // Clearing the loader lets a later Load create a new one after this attempt
                    // ends.
                    _Page._Loader = null;
                    if (state != null && !_Canceled)
                    {
                        _Page.TransferItems((IList)state);
                        _Page.IsLoaded = true;
                    }
                    else
                    {
                        // If cancelled or failed, mark page as not being loaded
                        _Page.IsLoaded = false;
                    }
                }

                #endregion Private Methods
            }

            #endregion AsychronousLoader Class
        }

        #endregion VirtualizingItemPage Class
    }
}
