/*
 * Displays one group of a grouped tabular control as a row, and hosts that group's items, which
 * are either data rows or nested groups. Connect reads the CollectionViewGroupWrapper passed as
 * the item, loads its Items, sets HasItems, HasSubGroups and Level, and applies a group item
 * descriptor from the parent table. When the group's grouped column changes, the old column's
 * descriptor is cleared and a new one is applied. Container creation and preparation are handed to
 * the parent table. Afterwards, rows get a left indent and nested groups get a link back to this
 * item. The indent is computed once, cached, and reset whenever the Items collection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Collections.Specialized;

namespace DevComponents.WPF.Controls
{
    [DesignTimeVisible(false)]
    public class AdvGroupItem : AdvRowControl, IItemsHost, ITableRow
    {
        #region IItemsHost

        public bool IsVirtualizing
        {
            // Relies on ParentTable, which is set when Connect runs.
            get { return ParentTable.IsVirtualizing; }
        }

        public bool IsItemItsOwnContainer(object item)
        {
            return ((IItemsHost)ParentTable).IsItemItsOwnContainer(item);
        }

        public FrameworkElement GetContainerForItem(object item)
        {
            return ((IItemsHost)ParentTable).GetContainerForItem(item);
        }

        public void PrepareContainer(FrameworkElement container, object item)
        {
            ((IItemsHost)ParentTable).PrepareContainer(container, item);
            // The row indent adds this group's toggle width and margin to the indent of every
            // enclosing group. A nested group gets ParentGroup so that its own rows can extend
            // this chain.
            if (container is AdvGridRow)
            {
                ((AdvGridRow)container).InternalOffsetForGrouping = GetItemsFullIndent();
            }
            else if (container is AdvGroupItem)
            {
                ((AdvGroupItem)container).ParentGroup = this;
            }
        }

        public void ClearContainer(FrameworkElement container)
        {
            ((IItemsHost)ParentTable).ClearContainer(container);
        }

        private ItemContainerManager _ItemContainerManager;
        public ItemContainerManager ItemContainerManager
        {
            get { return _ItemContainerManager ?? (_ItemContainerManager = new ItemContainerManager(this)); }
        }

        public Panel ItemsHost { get; private set; }

        private ItemsCollection _Items;
        public ItemsCollection Items
        {
            get
            {
                if (_Items != null)
                    return _Items;

                _Items = new ItemsCollection(this);
                ((INotifyCollectionChanged)_Items).CollectionChanged += delegate(object s, NotifyCollectionChangedEventArgs ea)
                {
                    this.HasItems = _Items.HasItems;
                    this.HasSubGroups = !Group.IsBottomLevel;
                    _ItemsIndent = 0;
                };
                return _Items;
            }
        }

        #endregion

        public AdvGroupItem ParentGroup { get; internal set; }

        public CollectionViewGroupWrapper Group
        {
            // Uses a direct cast, so a DataContext of any other type throws and a null DataContext
            // gives null.
            get { return (CollectionViewGroupWrapper)DataContext; }
        }

        public IEnumerable<AdvRowControl> Rows
        {
            get
            {
                // Flattens the rows of nested groups recursively and uses only realized
                // containers. Example: two realized subgroups with three realized rows each give
                // six rows.
                if (HasSubGroups)
                {
                    return ItemContainerManager.RealizedContainers.OfType<AdvGroupItem>().SelectMany(g => g.Rows);
                }
                return ItemContainerManager.RealizedContainers.OfType<AdvRowControl>();
            }
        }

        public IEnumerable<AdvGroupItem> SubGroups
        {
            get
            {
                return HasSubGroups ? ItemContainerManager.RealizedContainers.OfType<AdvGroupItem>() : Enumerable.Empty<AdvGroupItem>();
            }
        }

        /// <summary>
        /// Only subgroups are exposed as table-row children, never data rows.
        /// </summary>
        IEnumerable<ITableRow> ITableRow.Children
        {
            get { return SubGroups; }
        }

        bool ITableRow.HasCells
        {
            get { return false; }
        }

        #region Routed Events

        /// <summary>
        /// Bubbling lets an ancestor handle expand and collapse changes from any nested group in
        /// one place.
        /// </summary>
        public static readonly RoutedEvent IsExpandedChangedEvent = EventManager.RegisterRoutedEvent("IsExpandedChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdvGroupItem));

        public event RoutedEventHandler IsExpandedChanged
        {
            add { AddHandler(IsExpandedChangedEvent, value); }
            remove { RemoveHandler(IsExpandedChangedEvent, value); }
        }

        #endregion Routed Events

        # region Dependency Properties

        public static readonly DependencyProperty AlternationCountProperty =
            DependencyProperty.Register("AlternationCount", typeof(int), typeof(AdvGroupItem),
                    new UIPropertyMetadata(default(int)));
        public static readonly DependencyProperty CanUserCollapseProperty =
            DependencyProperty.Register("CanUserCollapse", typeof(bool), typeof(AdvGroupItem),
                new UIPropertyMetadata(default(bool)));
        public static readonly DependencyProperty ContentProperty =
            ContentControl.ContentProperty.AddOwner(typeof(AdvGroupItem));
        public static readonly DependencyProperty ContentStringFormatProperty =
            ContentControl.ContentStringFormatProperty.AddOwner(typeof(AdvGroupItem));
        public static readonly DependencyProperty ContentTemplateProperty =
            ContentControl.ContentTemplateProperty.AddOwner(typeof(AdvGroupItem));
        private static readonly DependencyPropertyKey _HasItemsPropertyKey =
            DependencyProperty.RegisterReadOnly("HasItems", typeof(bool), typeof(AdvGroupItem),
                new UIPropertyMetadata(default(bool)));
        public static readonly DependencyProperty HasItemsProperty = _HasItemsPropertyKey.DependencyProperty;
        private static readonly DependencyPropertyKey _HasSubGroupsPropertyKey =
            DependencyProperty.RegisterReadOnly("HasSubGroups", typeof(bool), typeof(AdvGroupItem),
                new UIPropertyMetadata(default(bool)));
        public static readonly DependencyProperty HasSubGroupsProperty = _HasSubGroupsPropertyKey.DependencyProperty;
        public static readonly DependencyProperty HideIfEmptyProperty =
            DependencyProperty.Register("HideIfEmpty", typeof(bool), typeof(AdvGroupItem),
                new UIPropertyMetadata(default(bool)));
        /// <summary>
        /// Shares AdvTreeNode's IsExpanded property, but group items default to expanded. Every
        /// change raises IsExpandedChanged.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            AdvTreeNode.IsExpandedProperty.AddOwner(typeof(AdvGroupItem),
            new UIPropertyMetadata(true, (s, e) => ((AdvGroupItem)s).OnIsExpandedChanged()));
        public static readonly DependencyProperty IsExpandedToggleButtonStyleProperty =
            DependencyProperty.Register("IsExpandedToggleButtonStyle", typeof(Style), typeof(AdvGroupItem),
                new UIPropertyMetadata(null));
        private static readonly DependencyPropertyKey _LevelPropertyKey =
            DependencyProperty.RegisterReadOnly("Level", typeof(int), typeof(AdvGroupItem),
                new UIPropertyMetadata(default(int)));
        public static readonly DependencyProperty LevelProperty = _LevelPropertyKey.DependencyProperty;

        public int AlternationCount
        {
            get { return (int)GetValue(AlternationCountProperty); }
            set { SetCurrentValue(AlternationCountProperty, value); }
        }

        public bool CanUserCollapse
        {
            get { return (bool)GetValue(CanUserCollapseProperty); }
            set { SetCurrentValue(CanUserCollapseProperty, value); }
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public string ContentStringFormat
        {
            get { return (string)GetValue(ContentStringFormatProperty); }
            set { SetValue(ContentStringFormatProperty, value); }
        }

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        public bool HasItems
        {
            get { return (bool)GetValue(HasItemsProperty); }
            private set { SetValue(_HasItemsPropertyKey, value); }
        }

        public bool HasSubGroups
        {
            get { return (bool)GetValue(HasSubGroupsProperty); }
            private set { SetValue(_HasSubGroupsPropertyKey, value); }
        }

        public bool HideIfEmpty
        {
            get { return (bool)GetValue(HideIfEmptyProperty); }
            set { SetCurrentValue(HideIfEmptyProperty, value); }
        }
        
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetCurrentValue(IsExpandedProperty, value); }
        }

        public Style IsExpandedToggleButtonStyle
        {
            get { return (Style)GetValue(IsExpandedToggleButtonStyleProperty); }
            set { SetCurrentValue(IsExpandedToggleButtonStyleProperty, value); }
        }

        public int Level
        {
            get { return (int)GetValue(LevelProperty); }
            internal set { SetValue(_LevelPropertyKey, value); }
        }
        #endregion Dependency Properties

        static AdvGroupItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvGroupItem), new FrameworkPropertyMetadata(typeof(AdvGroupItem)));
            // Group items cannot be selected unless this default is overridden.
            IsSelectableProperty.OverrideMetadata(typeof(AdvGroupItem), new PropertyMetadata(false));
        }

        private ContentPresenter _HeaderPresenter;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both template parts are optional. When one is missing its field stays null, and
            // CalculateStackingHeight and GetItemsFullIndent check for that.
            _HeaderPresenter = GetTemplateChild("HeaderPresenter") as ContentPresenter;
            ItemsHost = GetTemplateChild("ItemsHost") as Panel;
        }

        internal override double CalculateStackingHeight(Size measuredSize)
        {
            // The stacking height is the header height alone. With no header presenter, the height
            // of the shown items is subtracted instead. Example: measured height 200 with an
            // expanded items host of 170 gives 30.
            if (_HeaderPresenter != null)
                return _HeaderPresenter.DesiredSize.Height;

            double height = measuredSize.Height;
            if (HasItems && IsExpanded && ItemsHost != null)
                height -= ItemsHost.DesiredSize.Height;
            return height;
        }

        protected internal override void Disconnect(bool isConnecting)
        {
            var group = Group;
            // Stops listening to the old group before the base disconnect, so a recycled container
            // does not react to a group it no longer shows.
            if (group != null)
                group.GroupedColumnChanged -= Group_GroupedColumnChanged;
            base.Disconnect(isConnecting);
        }

        protected internal override void Connect(AdvTabularControl parentTable, object item)
        {
            base.Connect(parentTable, item);

            var group = (CollectionViewGroupWrapper)item;
            // When the item is null, the base connect has still run, but none of the group state
            // below is set.
            if (group == null)
                return;

            group.GroupedColumnChanged += Group_GroupedColumnChanged;

            this.Items.SetSourceCollection(group.Items);
            // These flags are set directly rather than left to the Items change handler, so they
            // are correct straight after connecting.
            this.HasItems = Items.HasItems;
            this.HasSubGroups = !group.IsBottomLevel;
            this.Level = group.Level;

            // The descriptor is looked up by nesting level and grouped column, and may be null. In
            // that case no extra preparation is done.
            var gid = parentTable.GetGroupItemDescriptor(this.Level, group.GroupedColumn);
            if (gid != null)
                gid.PrepareGroupItem(this);
        }

        void Group_GroupedColumnChanged(object sender, PropertyValueChangedEventArgs<ColumnDefinition> e)
        {
            // Drops any locally set IsExpanded, so that a new column's descriptor starts from the
            // default or styled value.
            ClearValue(IsExpandedProperty);

            bool hasOldDescriptor = false;
            if (e.OldValue != null && e.OldValue.GroupItemDescriptor != null)
            {
                hasOldDescriptor = true;
                e.OldValue.GroupItemDescriptor.ClearGroupItem(this);
            }

            // The new column's own descriptor takes priority. The table-level lookup is used only
            // when an old descriptor was just cleared. If neither column had a descriptor, nothing
            // is reapplied.
            if (e.NewValue != null && e.NewValue.GroupItemDescriptor != null)
                e.NewValue.GroupItemDescriptor.PrepareGroupItem(this);
            else if (hasOldDescriptor)
            {
                var gid = ParentTable.GetGroupItemDescriptor(Level, e.NewValue);
                if (gid != null)
                    gid.PrepareGroupItem(this);
            }
        }

        internal override Style GetStyle(object item)
        {
            // A Style set on the element itself wins, signalled by returning null. Otherwise the
            // grid's default group item style is looked up from the parent table's resources.
            if (this.Style == null) // giving priority to local style
                return ParentTable.TryFindResource(AdvGrid.DefaultGroupItemStyleKey) as Style;
            return null;
        }

        protected virtual void OnIsExpandedChanged()
        {
            var r = new RoutedEventArgs(IsExpandedChangedEvent, this);
            RaiseEvent(r);
        }

        private double _ItemsIndent;
        private double GetItemsFullIndent()
        {
            // Zero means not yet computed. The cache is reset by the Items CollectionChanged
            // handler.
            if (_ItemsIndent > 0)
                return _ItemsIndent;

            // Uses the ExpanderToggle template part, or else the first ToggleButton descendant. A
            // width under 5 or an invalid measure triggers a measure with unlimited space, so the
            // toggle's natural width is used even before layout.
            var toggle = (GetTemplateChild("ExpanderToggle") as FrameworkElement) ?? this.GetFirstDescendent<ToggleButton>();
            if (!toggle.IsMeasureValid || toggle.DesiredSize.Width < 5)
                toggle.Measure(new Size(double.PositiveInfinity, Double.PositiveInfinity));

            _ItemsIndent = toggle.DesiredSize.Width;

            // The items host margin is preferred, and the header presenter margin is used only
            // when there is no items host.
            var fe = ItemsHost as FrameworkElement ?? _HeaderPresenter;
            if (fe != null)
                _ItemsIndent += fe.Margin.Left;

            // Example: toggle 16 wide, left margin 4 and a parent group indent of 20 give an
            // indent of 40 for this group's rows.
            if (ParentGroup != null)
                _ItemsIndent += ParentGroup.GetItemsFullIndent();

            return _ItemsIndent;
        }

        bool IItemsHost.IsLoaded
        {
            // Maps the interface member onto FrameworkElement.IsLoaded.
            get { return IsLoaded; }
        }
    }
}
