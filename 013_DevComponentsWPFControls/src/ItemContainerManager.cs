using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Class that adds support for item container virtualization.
    /// </summary>
    public class ItemContainerManager
    {
        #region Routed events
        /// <summary>
        /// Event raised when container is being virtualized.
        /// </summary>
        public static readonly RoutedEvent ContainerVirtualizingEvent = EventManager.RegisterRoutedEvent("ContainerVirtualizing", RoutingStrategy.Bubble, typeof(ItemContainerEventHandler), typeof(ItemContainerManager));
        /// <summary>
        /// Event raised when container is recycled.
        /// </summary>
        public static readonly RoutedEvent ContainerRecycledEvent = EventManager.RegisterRoutedEvent("ContainerRecycled", RoutingStrategy.Bubble, typeof(ItemContainerEventHandler), typeof(ItemContainerManager));
        /// <summary>
        /// Event raised when container is generated for item.
        /// </summary>
        public static readonly RoutedEvent ContainerGeneratedEvent = EventManager.RegisterRoutedEvent("ContainerGenerated", RoutingStrategy.Bubble, typeof(ItemContainerEventHandler), typeof(ItemContainerManager));

        /// <summary>
        /// Adds handler for container virtualizing routed events.
        /// </summary>
        /// <param name="d">Element to add routed event handler to.</param>
        /// <param name="handler">Handler to add.</param>
        public static void AddContainerVirtualizingHandler(DependencyObject d, RoutedEventHandler handler)
        {
            UIElement element = d as UIElement;
            if (element != null)
                element.AddHandler(ContainerVirtualizingEvent, handler);
        }

        /// <summary>
        /// Removes handler for container virtualizing routed events.
        /// </summary>
        /// <param name="d">Element to remove routed event handler to.</param>
        /// <param name="handler">Handler to remove.</param>
        public static void RemoveContainerVirtualizingHandler(DependencyObject d, RoutedEventHandler handler)
        {
            UIElement element = d as UIElement;
            if (element != null)
                element.RemoveHandler(ContainerVirtualizingEvent, handler);
        }

        /// <summary>
        /// Adds handler for container recycled routed events.
        /// </summary>
        /// <param name="d">Element to add routed event handler to.</param>
        /// <param name="handler">Handler to add.</param>
        public static void AddContainerRecycledHandler(DependencyObject d, RoutedEventHandler handler)
        {
            UIElement element = d as UIElement;
            if (element != null)
                element.AddHandler(ContainerRecycledEvent, handler);
        }

        /// <summary>
        /// Removes handler for container recycled routed events.
        /// </summary>
        /// <param name="d">Element to remove routed event handler to.</param>
        /// <param name="handler">Handler to remove.</param>
        public static void RemoveContainerRecycledHandler(DependencyObject d, RoutedEventHandler handler)
        {
            UIElement element = d as UIElement;
            if (element != null)
                element.RemoveHandler(ContainerRecycledEvent, handler);
        }
        /// <summary>
        /// Adds handler for container generated routed events.
        /// </summary>
        /// <param name="d">Element to add routed event handler to.</param>
        /// <param name="handler">Handler to add.</param>
        public static void AddContainerGeneratedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            UIElement element = d as UIElement;
            if (element != null)
                element.AddHandler(ContainerGeneratedEvent, handler);
        }

        /// <summary>
        /// Removes handler for container generated routed events.
        /// </summary>
        /// <param name="d">Element to remove routed event handler to.</param>
        /// <param name="handler">Handler to remove.</param>
        public static void RemoveContainerGeneratedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            UIElement element = d as UIElement;
            if (element != null)
                element.RemoveHandler(ContainerGeneratedEvent, handler);
        }
        #endregion
        #region Variables

        /// <summary>
        /// Size of the virtualized container cache.
        /// </summary>
        private const int _VirtualizedContainerCacheSize = 4;
        /// <summary>
        /// Container for item index to container map of realized containers.
        /// </summary>
        private Dictionary<int, FrameworkElement> _RealizedContainers = new Dictionary<int, FrameworkElement>();
        /// <summary>
        /// Collection of virtualized containers.
        /// </summary>
        private readonly List<FrameworkElement> _VirtualizedContainers = new List<FrameworkElement>();
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the ItemContainerManager class.
        /// </summary>
        /// <param name="hostContainer">The container host.</param>
        public ItemContainerManager(IItemsHost hostContainer)
        {
            if (hostContainer == null)
            {
                throw new System.ArgumentNullException("hostContainer");
            }

            // -1 with FirstVisibleIndex at 0 marks an empty visible range until layout sets one.
            LastVisibleIndex = -1;
            this.HostContainer = hostContainer;
            ((INotifyCollectionChanged)this.HostContainer.Items).CollectionChanged += HandleItemsChanged;
        } 
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the num containers in the panel.
        /// </summary>
        /// <value>The num containers in the panel.</value>
        internal int NumContainersInPanel
        {
            get
            {
                if (Panel == null)
                    return 0;
                return Panel.Children.Count;
            }
        }
        
        /// <summary>
        /// Gets whether virtualizing is enabled on host.
        /// </summary>
        public bool IsVirtualizing
        {
            get { return HostContainer.IsVirtualizing; }
        }
        /// <summary>
        /// Gets the host container.
        /// </summary>
        public IItemsHost HostContainer
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the container the items are generated in.
        /// </summary>
        protected Panel Panel
        {
            get { return this.HostContainer.ItemsHost; }
        }
        /// <summary>
        /// Gets the index of first visible item.
        /// </summary>
        public int FirstVisibleIndex
        {
            get;
            protected set;
        }
        /// <summary>
        /// Gets the index of last visible item.
        /// </summary>
        public int LastVisibleIndex
        {
            get;
            protected set;
        }
        /// <summary>
        /// Gets the sequence of all visible containers.
        /// </summary>
        public virtual IEnumerable<FrameworkElement> VisibleContainers
        {
            get
            {
                // Visible containers are yielded in ascending index order; gaps in the range are
                // skipped, not filled.
                return _RealizedContainers.Where(r => r.Key >= FirstVisibleIndex && r.Key <= LastVisibleIndex).OrderBy(r => r.Key).Select(r => r.Value);
            }
        }
        /// <summary>
        /// Gets the sequence of all containers.
        /// </summary>
        public IEnumerable<FrameworkElement> AllContainers
        {
            get
            {
                // Enumerating creates a container for every item, so it realizes the whole
                // collection.
                for (int i = 0; i < this.ItemCountInternal; i++)
                {
                    bool newlyCreated;
                    yield return ContainerFromIndexInternal(i, true, out newlyCreated);
                }
            }
        }
        /// <summary>
        /// Gets the sequence of hidden containers in layout.
        /// </summary>
        public virtual IEnumerable<FrameworkElement> HiddenContainers
        {
            get
            {
                // Realized containers outside the visible range are yielded first, then parked
                // ones, in their list order.
                foreach (int key in _RealizedContainers.Keys.Where(key => key < FirstVisibleIndex || key > LastVisibleIndex))
                {
                    yield return _RealizedContainers[key];
                }
                foreach (FrameworkElement container in _VirtualizedContainers)
                {
                    yield return container;
                }
            }
        }

        /// <summary>
        /// Returns the realized containers.
        /// </summary>
        internal IEnumerable<FrameworkElement> RealizedContainers
        {
            get { return _RealizedContainers.Values; }
        }
        /// <summary>
        /// Returns the virtualized containers.
        /// </summary>
        internal IEnumerable<FrameworkElement> VirtualizedContainers
        {
            get { return _VirtualizedContainers; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns whether item is contained by the ItemContainerManager.
        /// </summary>
        /// <param name="item">Item to check.</param>
        /// <returns>True if item is contained, otherwise false.</returns>
        public virtual bool Contains(object item)
        {
            return this.HostContainer.Items.Contains(item);
        }
        /// <summary>
        /// Returns whether item is contained by the ItemContainerManager underlying collection.
        /// </summary>
        /// <param name="item">Item to check.</param>
        /// <returns>True if item is contained, otherwise false.</returns>
        public virtual bool UnderlyingCollectionContains(object item)
        {
            return this.HostContainer.Items.UnderlyingCollectionContains(item);
        }
        /// <summary>
        /// Returns the item that is associated with given container.
        /// </summary>
        /// <param name="container">The container to check.</param>
        /// <returns>The item associated with container.</returns>
        public virtual object ItemFromContainer(FrameworkElement container)
        {
            // Row controls carry their item directly, and other containers fall back to
            // DataContext.
            AdvRowControl rowControl = container as AdvRowControl;
            if (rowControl == null)
                return container.DataContext;
            return rowControl.Item;
        }
        /// <summary>
        /// Gets the index for given item.
        /// </summary>
        /// <param name="item">Item to find index for.</param>
        /// <returns>The index of item or -1 if it doesn't exist.</returns>
        public virtual int IndexFromItem(object item)
        {
            return this.HostContainer.Items.IndexOf(item);
        }

        /// <summary>
        /// Gets the item from its hash code.
        /// </summary>
        /// <param name="hashCode">Item hash code.</param>
        /// <returns></returns>
        internal object ItemFromItemHashCode(int hashCode)
        {
            // Items are matched by GetHashCode only, so when two items share a hash code the first
            // one in the collection wins.
            return HostContainer.Items.Cast<object>().FirstOrDefault(item => item.GetHashCode() == hashCode);
        }
        /// <summary>
        /// Gets the item index from its hash code.
        /// </summary>
        /// <param name="hashCode">Item hash code.</param>
        /// <returns></returns>
        internal int IndexFromItemHashCodeInternal(int hashCode)
        {
            for (int ii = 0; ii < this.HostContainer.Items.CountInternal; ii++)
            {
                object key = HostContainer.Items.GetItemAtInternal(ii);
                // Null items are skipped, and the first index whose item hash matches is returned,
                // or -1 when none does.
                if (key != null && key.GetHashCode() == hashCode)
                    return ii;
            }
            return -1;
        }

        /// <summary>
        /// Gets item at given index.
        /// </summary>
        /// <param name="index">Index of item to return.</param>
        /// <returns>The item.</returns>
        public virtual object ItemFromIndex(int index)
        {
            // Out-of-range indices give null instead of throwing.
            if (index < this.HostContainer.Items.Count && index >= 0)
            {
                return this.HostContainer.Items.GetItemAt(index);
            }
            return null;
        }
        /// <summary>
        /// Gets the collection item count.
        /// </summary>
        public virtual int ItemCount
        {
            get
            {
                return this.HostContainer.Items.Count;
            }
        }
        /// <summary>
        /// Gets the item index from its container.
        /// </summary>
        /// <param name="container">The container to look for.</param>
        /// <returns>-1 if container is not found, otherwise the item index.</returns>
        public virtual int IndexFromContainer(FrameworkElement container)
        {
            object item = this.ItemFromContainer(container);
            return this.IndexFromItem(item);
        }
        /// <summary>
        /// Gets container for given item.
        /// </summary>
        /// <param name="item">The item for which to return the container.</param>
        /// <param name="create">Create new container if one doesn't exist.</param>
        /// <returns>The container for given item or null if not found.</returns>
        public virtual FrameworkElement ContainerFromItem(object item, bool create = false)
        {
            bool newlyCreated;
            return ContainerFromItem(item, create, out newlyCreated);
        }
        /// <summary>
        /// Gets container for given item.
        /// </summary>
        /// <param name="item">The item for which to return the container.</param>
        /// <param name="create">Create new container if one doesn't exist.</param>
        /// <param name="newlyCreated">Indicates whether container was newly created.</param>
        /// <returns>The container for given item or null if not found.</returns>
        public virtual FrameworkElement ContainerFromItem(object item, bool create, out bool newlyCreated)
        {
            if (this.HostContainer.Items.IsGrouping)
            {
                return this.FindContainerForGroupedItem(item, create, out newlyCreated);
            }
            int index = IndexFromItem(item);

            if (index >= 0)
                return ContainerFromIndexInternal(index, item, create, out newlyCreated);

            newlyCreated = false;
            return null;
        }
        /// <summary>
        /// Gets container for given item index.
        /// </summary>
        /// <param name="index">Index of item for which to return the container.</param>
        /// <param name="create">Create new container if one doesn't exist.</param>
        /// <returns>The container for given item or null if not found.</returns>
        public virtual FrameworkElement ContainerFromIndex(int index, bool create)
        {
            bool newlyCreated;
            return ContainerFromIndex(index, create, out newlyCreated);
        }
        /// <summary>
        /// Gets container for given item index.
        /// </summary>
        /// <param name="index">Index of item for which to return the container.</param>
        /// <param name="create">Create new container if one doesn't exist.</param>
        /// <param name="newlyCreated">Indicates whether container was newly created.</param>
        /// <returns>The container for given item or null if not found.</returns>
        public virtual FrameworkElement ContainerFromIndex(int index, bool create, out bool newlyCreated)
        {
            if (this.HostContainer.Items.IsGrouping)
            {
                // The index is turned into an item before searching groups, so an out-of-range
                // index searches for null.
                return this.FindContainerForGroupedItem(this.ItemFromIndex(index), create, out newlyCreated);
            }
            return this.ContainerFromIndexInternal(index, null, create, out newlyCreated);
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Raises the ContainerVirtualizing event.
        /// </summary>
        /// <param name="e">Container event args.</param>
        protected virtual void OnContainerVirtualizing(ItemContainerEventArgs e)
        {
            // Already handled args are not raised again.
            if (!e.Handled)
                e.Container.RaiseEvent(e);
        }

        /// <summary>
        /// Raises the ContainerGenerated event.
        /// </summary>
        /// <param name="e">Container event args.</param>
        protected virtual void OnContainerGenerated(ItemContainerEventArgs e)
        {
            if (!e.Handled)
                e.Container.RaiseEvent(e);
        }
        /// <summary>
        /// Raises the ContainerRecycled event.
        /// </summary>
        /// <param name="e">Container event args.</param>
        protected virtual void OnContainerRecycled(ItemContainerEventArgs e)
        {
            if (!e.Handled)
                e.Container.RaiseEvent(e);
        }

        /// <summary>
        /// Handles the item collection changed event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void HandleItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.InvalidateContainers();
        }

        protected virtual int VirtualizedContainerCacheSize
        {
            get { return _VirtualizedContainerCacheSize; }
        }

        internal virtual void NotifyConnected(FrameworkElement element) { }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the item count directly from current collection.
        /// </summary>
        internal int ItemCountInternal
        {
            get { return this.HostContainer.Items.CountInternal; }
        }
        /// <summary>
        /// Gets the item at index directly from current collection.
        /// </summary>
        /// <param name="index">Index of collection item.</param>
        /// <returns></returns>
        internal object ItemFromIndexInternal(int index)
        {
            return HostContainer.Items.GetItemAtInternal(index);
        }
        /// <summary>
        /// Gets the collection index for given item without any events.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>-1 if index is not found, otherwise the index.</returns>
        internal int IndexFromItemInternal(object item)
        {
            return this.HostContainer.Items.IndexOfInternal(item);
        }
        /// <summary>
        /// Gets the collection index for given item.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <returns>-1 if index is not found, otherwise the index.</returns>
        internal int IndexFromContainerInternal(FrameworkElement container)
        {
            object item = ItemFromContainer(container);
            return IndexFromItemInternal(item);
        }

        /// <summary>
        /// Gets container for given item index.
        /// </summary>
        /// <param name="index">Index of item for which to return the container.</param>
        /// <param name="create">Create new container if one doesn't exist.</param>
        /// <param name="newlyCreated">Indicates whether container was newly created.</param>
        /// <returns>The container for given item or null if not found.</returns>
        internal FrameworkElement ContainerFromIndexInternal(int index, bool create, out bool newlyCreated)
        {
            return this.ContainerFromIndexInternal(index, null, create, out newlyCreated);
        }
        internal FrameworkElement ContainerFromIndexInternal(int index, bool create, object item = null)
        {
            bool newlyCreated;
            return ContainerFromIndexInternal(index, item, create, out newlyCreated);
        }

        /// <summary>
        /// The mapping is set even when the panel is null; the container is moved from any other
        /// panel and prepared only when this panel does not already hold it.
        /// </summary>
        internal void SetContainerForIndex(int index, FrameworkElement container)
        {
            _RealizedContainers[index] = container;
            if (Panel == null || Panel.Children.Contains(container))
                return;
            Panel panel = container.Parent as Panel;
            if (panel != null)
            {
                panel.Children.Remove(container);
            }
            Panel.Children.Add(container);
            HostContainer.PrepareContainer(container, ItemFromIndexInternal(index));
        }

        internal FrameworkElement RecycleVirtualizedContainer(int itemIndex)
        {
            if (_VirtualizedContainers.Count == 0)
                return null;          

            FrameworkElement container = null;
            // Parked containers that have since left the panel are discarded from the front of the
            // list until one still in the panel is found; if none is left, null is returned and
            // the caller creates a new container.
            while (container == null && _VirtualizedContainers.Count > 0)
            {
                container = _VirtualizedContainers[0];
                _VirtualizedContainers.RemoveAt(0);
                // A container missing from the panel is dropped, not reused, because it can no
                // longer be shown by this host.
                if (!Panel.Children.Contains(container))
                    container = null;
            }
            // knownToContain is passed as true because the loop above has just checked that the
            // panel holds the container.
            if (container != null)
                RecycleContainer(container, itemIndex, true);

            return container;
        }

        /// <summary>
        /// With false every parked container is freed; with true the list is trimmed to
        /// VirtualizedContainerCacheSize or, if not above it, topped up.
        /// </summary>
        internal void FreeVirtualizedContainers(bool ensureVirtualizedContainerCache)
        {
            if (!ensureVirtualizedContainerCache)
            {
                // Freeing walks backwards because FreeVirtualizedContainer removes each entry from
                // the same list.
                for (int i = _VirtualizedContainers.Count - 1; i >= 0; i--)
                {
                    FreeVirtualizedContainer(_VirtualizedContainers[i]);
                }
            }
            else
            {
                if (_VirtualizedContainers.Count > VirtualizedContainerCacheSize)
                {
                    // With a cache size of 4 and 6 parked containers, the entries at positions 5
                    // and 4 are freed and 4 remain.
                    for (int i = _VirtualizedContainers.Count - 1; i >= VirtualizedContainerCacheSize; i--)
                    {
                        FreeVirtualizedContainer(_VirtualizedContainers[i]);
                    }
                }
                else
                {
                    EnsureVirtualizedContainerCache();
                }
            }
        }
        internal bool FreeVirtualizedContainer(FrameworkElement container)
        {
            // The container is always dropped from the parked list, even when the panel no longer
            // holds it and false is returned.
            _VirtualizedContainers.Remove(container);
            Panel panel = Panel;
            if (panel == null || !panel.Children.Contains(container))
                return false;
            
            HostContainer.ClearContainer(container);
            panel.Children.Remove(container);
            return true;
        }
        internal void EnsureVirtualizedContainerCache()
        {
            // Refilling starts only when fewer than half the cache is parked; with the default
            // size of 4, two or more parked containers skip it.
            if (_VirtualizedContainers.Count >= VirtualizedContainerCacheSize/2)
                return;
            // The target never exceeds the number of items without a realized container: with 10
            // items and 8 realized, at most 2 are parked even though the cache size is 4.
            int targetCount = System.Math.Min(VirtualizedContainerCacheSize, this.ItemCountInternal - _RealizedContainers.Count);
            if (_VirtualizedContainers.Count >= targetCount)
                return;

            // Spare containers are built from the first item, then prepared and cleared at once,
            // so they enter the cache as blank elements already in the panel.
            object firstItem = HostContainer.Items[0];
            for (int i = _VirtualizedContainers.Count; i < targetCount; i++)
            {
                FrameworkElement container = HostContainer.GetContainerForItem(firstItem);
                Panel.Children.Add(container);
                HostContainer.PrepareContainer(container, firstItem);
                HostContainer.ClearContainer(container);
                _VirtualizedContainers.Add(container);
            }
        }

        /// <summary>
        /// Returns false if any realized container refused virtualizing; without force a handled
        /// ContainerVirtualizing event keeps that container.
        /// </summary>
        internal bool Clear(bool keepAlive, bool force = false)
        {
            if (this.Panel == null)
            {
                return true;
            }
            bool virtualizingResult = true;
            // Without virtualization every container and the parked list are dropped and the panel
            // emptied, with no per-container events.
            if (!IsVirtualizing)
            {
                _RealizedContainers.Clear();
                _VirtualizedContainers.Clear(); // must be empty when not virtualizing
                Panel.Children.Clear();
            }
            else
            {
                // The keys are copied because VirtualizeContainer removes entries from the
                // dictionary during the loop.
                foreach (int itemIndex in _RealizedContainers.Keys.ToArray())
                {
                    FrameworkElement container = _RealizedContainers[itemIndex];
                    virtualizingResult &= VirtualizeContainer(container, itemIndex, keepAlive, force);
                }
                if (!keepAlive)
                    FreeVirtualizedContainers(false);

                Panel.InvalidateMeasure();
            }
            // 0 and -1 is the empty visible range, the same state the constructor sets with
            // LastVisibleIndex of -1.
            FirstVisibleIndex = 0;
            LastVisibleIndex = -1;

            return virtualizingResult;
        }

        internal bool ContainsContainer(FrameworkElement container)
        {
            return Panel.Children.Contains(container);
        }


        /// <summary>
        /// An unchanged range returns early, so repeated layout passes with the same range do no
        /// work.
        /// </summary>
        internal void SetVisibleRange(int firstVisibleIndex, int lastVisibleIndex)
        {
            bool visibilityChanged = firstVisibleIndex != FirstVisibleIndex || lastVisibleIndex != LastVisibleIndex;
            if (!visibilityChanged)
                return;
            FirstVisibleIndex = firstVisibleIndex;
            LastVisibleIndex = lastVisibleIndex;
            if (!IsVirtualizing)
            {
                Panel.InvalidateArrange();
                return;
            }
            
            // Only realized containers outside the new range are parked; with range 5..9,
            // containers at 3 and 12 go to the virtualized list and stay in the panel.
            foreach (int itemIndex in _RealizedContainers.Keys.Where(k => k < firstVisibleIndex || k > lastVisibleIndex).ToArray())
            {
                VirtualizeContainer(_RealizedContainers[itemIndex], itemIndex, true);
            }
            Panel.InvalidateMeasure();

        }
        /// <summary>
        /// knownToContain skips the parent check; pass true only when the container is already a
        /// child of this Panel.
        /// </summary>
        internal void RecycleContainer(FrameworkElement container, int itemIndex, bool knownToContain = false)
        {
            if (!knownToContain && container.Parent != Panel)
            {
                Panel panel = container.Parent as Panel;
                if (panel != null)
                    panel.Children.Remove(container);
                Panel.Children.Add(container);
            }

            // Any older index mapped to this container is removed first so the container is never
            // realized under two indices.
            if (_RealizedContainers.ContainsValue(container))
            {
                _RealizedContainers.Remove(_RealizedContainers.KeyFromValue(container));
            }

            object item = ItemFromIndexInternal(itemIndex);
            HostContainer.PrepareContainer(container, item);
            _RealizedContainers[itemIndex] = container;
            OnContainerRecycled(new ItemContainerEventArgs(ContainerRecycledEvent, container, item, this));

        }
        /// <summary>
        /// Virtualizes container for given item.
        /// </summary>
        /// <param name="itemIndex">Index of item for which to virtualize the container.</param>
        /// <param name="keepAlive">Indicates whether container should be retained for reuse.</param>
        /// <returns>True if container was virtualized, otherwise false.</returns>
        internal bool VirtualizeContainer(int itemIndex, bool keepAlive)
        {
            FrameworkElement container = ContainerFromIndexInternal(itemIndex, false);
            return VirtualizeContainer(container, itemIndex, keepAlive);
        }
        /// <summary>
        /// Virtualizes container.
        /// </summary>
        /// <param name="container">The container to virtualize.</param>
        /// <param name="itemIndex">Item index for given container. This parameter can be -1 and it will be calculated.</param>
        /// <param name="keepAlive">Indicates whether container should be retained for reuse.</param>
        /// <returns>True if container was virtualized, otherwise false.</returns>
        internal bool VirtualizeContainer(FrameworkElement container, int itemIndex, bool keepAlive, bool force = false, bool isItemInValid = false)
        {
            // Handlers see the event before any state changes, so a handled event without force
            // leaves the container realized and the mapping unchanged.
            bool handled = RaiseContainerVirtualizing((UIElement)HostContainer, container, ItemFromContainer(container), isItemInValid);
            if (handled && !force)
                return false;

            // An index of -1 is looked up from the container's item; if that also fails, the
            // container is found by value in the dictionary.
            if (itemIndex < 0)
                itemIndex = IndexFromContainerInternal(container);
            if (itemIndex >= 0 && _RealizedContainers.ContainsKey(itemIndex))
            {
                _RealizedContainers.Remove(itemIndex);
            }
            else if (_RealizedContainers.ContainsValue(container))
            {
                _RealizedContainers.Remove(_RealizedContainers.KeyFromValue(container));
            }
            // Kept-alive containers stay in the panel and only join the parked list; otherwise the
            // container is cleared and taken out of the panel.
            if (keepAlive)
            {
                _VirtualizedContainers.Add(container);
            }
            else
            {
                HostContainer.ClearContainer(container);
                Panel.Children.Remove(container);
            }

            return true;
        }

        internal FrameworkElement GetRecycleOrCreateContainerFromIndex(int index, out bool newlyCreated)
        {
            return this.ContainerFromIndexInternal(index, null, true, out newlyCreated, true);
        }

        internal FrameworkElement ContainerFromIndexInternal(int index, object item, bool create, out bool newlyCreated, bool recycleOrCreate = false)
        {
            // Index is checked against the internal count, so it throws
            // ArgumentOutOfRangeException even when create is false.
            if (index < 0 || index >= ItemCountInternal)
                throw new System.ArgumentOutOfRangeException("index");

            // A cached entry is reused only when non-null; a null entry is dropped so a fresh
            // container is recycled or created in its place.
            FrameworkElement container;
            // try from known cache
            if (_RealizedContainers.ContainsKey(index))
            {
                container = _RealizedContainers[index];
                if (container != null)
                {
                    newlyCreated = false;
                    return container;
                }
                _RealizedContainers.Remove(index);
            }

            // With recycleOrCreate the create flag is ignored: a parked virtualized container is
            // tried first, and a new one is generated only when none is available in the panel.
            if (recycleOrCreate)
            {
                // next by recycling container
                container = RecycleVirtualizedContainer(index);
                if (container != null)
                {
                    newlyCreated = false;
                    return container;
                }
            }
            else if (!create)
            {
                newlyCreated = false;
                return null;
            }

            // create new container
            Panel panel = AttemnptEnsurePanel();
            if (item == null)
                item = ItemFromIndexInternal(index);
            // An item that is its own container is added to the panel as is, so the same element
            // object is both the item and the container.
            if (!HostContainer.IsItemItsOwnContainer(item))
            {
                container = HostContainer.GetContainerForItem(item);
            }
            else
            {
                container = (FrameworkElement)item;
            }

            // The container joins the panel before PrepareContainer runs, so preparation sees it
            // already in the panel.
            panel.Children.Add(container);

            // prepare and set
            HostContainer.PrepareContainer(container, item);
            // The container is stored under its index before ContainerGenerated is raised, so
            // handlers that look up this index find it.
            _RealizedContainers[index] = container;
            OnContainerGenerated(new ItemContainerEventArgs(ContainerGeneratedEvent, container, item, this));

            newlyCreated = true;
            return container;
        }

        /// <summary>
        /// Top-level containers under grouping are group hosts; each is searched recursively for
        /// the item, and realizing them when create is true is a side effect of the search.
        /// </summary>
        private FrameworkElement FindContainerForGroupedItem(object item, bool create, out bool newlyCreated)
        {
            for (int ii = 0, count = HostContainer.Items.CountInternal; ii < count; ii++)
            {
                IItemsHost groupContainer = ContainerFromIndexInternal(ii, create, out newlyCreated) as IItemsHost;
                if (groupContainer != null)
                {
                    FrameworkElement container = FindContainerForItemInGroup(groupContainer, item, create, ref newlyCreated);
                    if (container != null)
                        return container;
                }
            }
            newlyCreated = false;
            return null;
        }

        /// <summary>
        /// The item is looked up directly in this group first, then in each nested group host in
        /// order, depth first.
        /// </summary>
        private static FrameworkElement FindContainerForItemInGroup(IItemsHost groupContainer, object item, bool create, ref bool newlyCreated)
        {
            if (groupContainer.Items.Contains(item))
            {
                return groupContainer.ItemContainerManager.ContainerFromItem(item, create, out newlyCreated);
            }

            if (groupContainer.HasItems)
            {
                foreach (var itm in groupContainer.Items)
                {
                    // Containers for nested groups are requested with the same create flag, so
                    // with create false only realized groups are searched.
                    IItemsHost childGroupContainer = groupContainer.ItemContainerManager.ContainerFromItem(itm, create) as IItemsHost;
                    if (childGroupContainer != null)
                    {
                        FrameworkElement container = FindContainerForItemInGroup(childGroupContainer, item, create, ref newlyCreated);
                        if (container != null)
                            return container;
                    }
                }
            }

            return null;
        }

        private Panel AttemnptEnsurePanel()
        {
            if (Panel == null)
                ((FrameworkElement)HostContainer).ApplyTemplate();
            return Panel;
        }

        /// <summary>
        /// Realized containers are re-keyed by their item's current index after any collection
        /// change, because old indices may be stale.
        /// </summary>
        private void InvalidateContainers()
        {
            if (Panel == null || _RealizedContainers.Count == 0)
                return;

            Dictionary<int, FrameworkElement> newMapping = new Dictionary<int, FrameworkElement>();
            foreach (int itemIndex in _RealizedContainers.Keys.ToArray())
            {
                FrameworkElement container = _RealizedContainers[itemIndex];
                // A container that is both realized and parked keeps its old key out of the new
                // map, so it stays only in the parked list.
                if (IsVirtualizing && _VirtualizedContainers.Contains(container))
                    continue; // already virtualized containers left unchanged


                int newIndex = IndexFromContainerInternal(container);
                // When not virtualizing, or when the visible range is empty (Last below First),
                // every container whose item still exists is kept.
                bool isVisible = (newIndex >= FirstVisibleIndex && newIndex <= LastVisibleIndex) || (newIndex >= 0 && (!IsVirtualizing || LastVisibleIndex < FirstVisibleIndex));

                if (isVisible)
                {
                    newMapping[newIndex] = container;
                }
                else
                {
                    if (IsVirtualizing)
                    {
                        // A container whose item has gone from the collection is virtualized with
                        // force, so handlers cannot keep it.
                        bool isItemInvalid = newIndex < 0;
                        // virtualize or clear container, clear invalid containers
                        if (!VirtualizeContainer(container, itemIndex, true, isItemInvalid, isItemInvalid))
                            newMapping[newIndex] = container;
                    }
                    else
                    {
                        Panel.Children.Remove(container);
                        HostContainer.ClearContainer(container);
                    }
                }

            }

            // Resetting the range to 0..-1 after re-keying makes the next SetVisibleRange call
            // always count as a change.
            _RealizedContainers = newMapping;
            FirstVisibleIndex = 0;
            LastVisibleIndex = -1;
        }

        /// <summary>
        /// Consistency rule: a non-empty visible range lies inside the items, every visible index
        /// has a realized container, and no parked container is also realized.
        /// </summary>
        private bool IsValidState()
        {
            if (LastVisibleIndex == -1)
            {
                return true;
            }

            if (FirstVisibleIndex > LastVisibleIndex || LastVisibleIndex >= this.ItemCountInternal)
            {
                return false;
            }

            for (int i = FirstVisibleIndex; i <= LastVisibleIndex; i++)
            {
                if (!_RealizedContainers.ContainsKey(i))
                {
                    return false;
                }
            }

            foreach (FrameworkElement container in _VirtualizedContainers)
            {
                if (_RealizedContainers.ContainsValue(container))
                {
                    return false;
                }
            }

            return true;
        }

        private bool RaiseContainerVirtualizing(UIElement parent, FrameworkElement container, object item, bool isItemInValid)
        {
            ItemContainerEventArgs args = new ItemContainerEventArgs(ItemContainerManager.ContainerVirtualizingEvent, container, item, isItemInValid, parent);
            OnContainerVirtualizing(args);
            return args.Handled;
        }

        #endregion
    }
    
}
