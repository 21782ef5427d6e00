using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Container for properties inside the <see cref="PropertyGrid"/>.
    /// </summary>
    [TemplatePart(Name = "ValuePresenter", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "HeaderPresenter", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "ItemsHost", Type = typeof(ItemsPresenter))]
    [TemplateVisualState(Name = "HasItems", GroupName = "HasItemsStates")]
    [TemplateVisualState(Name = "NoItems", GroupName = "HasItemsStates")]
    [TemplateVisualState(Name = "Selected", GroupName = "SelectionStates")]
    [TemplateVisualState(Name = "SelectedInactive", GroupName = "SelectionStates")]
    [TemplateVisualState(Name = "Unselected", GroupName = "SelectionStates")]
    [TemplateVisualState(Name = "Focused", GroupName = "FocusStates")]
    [TemplateVisualState(Name = "Unfocused", GroupName = "FocusStates")]
    [DesignTimeVisible(false)]
    public class PropertyGridItem : HeaderedItemsControl
    {
        #region Keys

        /// <summary>
        /// Key for row cell padding.
        /// </summary>
        public static readonly ComponentResourceKey CellPaddingKey = new ComponentResourceKey(typeof(PropertyGridItem), "CellPaddingKey");
        /// <summary>
        /// Key used for the background of the header when the property grid item is selected.
        /// </summary>
        public static readonly ComponentResourceKey SelectedHeaderBackgroundKey = new ComponentResourceKey(typeof(PropertyGridItem), "SelectedHeaderBackgroundKey");
        /// <summary>
        /// Key used for the foreground of the header when the property grid item is selected.
        /// </summary>
        public static readonly ComponentResourceKey SelectedHeaderForegroundKey = new ComponentResourceKey(typeof(PropertyGridItem), "SelectedHeaderForegroundKey");
        /// <summary>
        /// Key for sub-property indentation.
        /// </summary>
        public static readonly ComponentResourceKey SubPropertyIndentationKey = new ComponentResourceKey(typeof(PropertyGridItem), "SubPropertyIndentationKey");
        /// <summary>
        /// Key to tool-tip style.
        /// </summary>
        public static readonly ComponentResourceKey ToolTipStyleKey = new ComponentResourceKey(typeof(PropertyGridItem), "ToolTipStyleKey");
        /// <summary>
        /// Key for value tool-tip content template.
        /// </summary>
        public static readonly ComponentResourceKey ToolTipContentTemplateKey = new ComponentResourceKey(typeof(PropertyGridItem), "ToolTipContentTemplateKey");
        /// <summary>
        /// Key for default editor template used for read only header.
        /// </summary>
        public static readonly ComponentResourceKey DefaultHeaderReadOnlyTemplateKey = new ComponentResourceKey(typeof(PropertyGridItem), "DefaultHeaderReadOnlyTemplateKey");
        /// <summary>
        /// Key for default editor template used for read only values.
        /// </summary>
        public static readonly ComponentResourceKey DefaultValueReadOnlyTemplateKey = new ComponentResourceKey(typeof(PropertyGridItem), "DefaultValueReadOnlyTemplateKey");
        /// <summary>
        /// Selected inactive thumnail border brush.
        /// </summary>
        public static readonly ComponentResourceKey InactiveSelectionBoxBorderBrushKey = new ComponentResourceKey(typeof(PropertyGridItem), "InactiveSelectionBoxBorderBrushKey");
        /// <summary>
        /// Key used for the background of the header when the property grid item is selected and inactive.
        /// </summary>
        public static readonly ComponentResourceKey InactiveSelectedHeaderBackgroundKey = new ComponentResourceKey(typeof(PropertyGridItem), "InactiveSelectedHeaderBackgroundKey");
        /// <summary>
        /// Key used for the foreground of the header when the property grid item is selected and inactive.
        /// </summary>
        public static readonly ComponentResourceKey InactiveSelectedHeaderForegroundKey = new ComponentResourceKey(typeof(PropertyGridItem), "InactiveSelectedHeaderForegroundKey");
        /// <summary>
        /// Identifies the advanced properties button style.
        /// </summary>
        public static readonly ComponentResourceKey AdvancedPropertiesButtonStyleKey = new ComponentResourceKey(typeof(PropertyGridItem), "AdvancedPropertiesButtonStyleKey");
        /// <summary>
        /// Key to toggle button used to expand/collapse items in the PropertyGrid.
        /// </summary>
        public static readonly ComponentResourceKey ExpanderToggleButtonStyleKey = new ComponentResourceKey(typeof(PropertyGridItem), "ExpanderToggleButtonStyleKey");

        #endregion

        #region Private variables

        private ItemsPresenter _ItemsHost;
        private Button _AdvancedPropertiesButton;

#pragma warning disable 1591

        #endregion

        #region Events

        public static readonly RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGridItem));
        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }

        public static readonly RoutedEvent UnselectedEvent = EventManager.RegisterRoutedEvent("Unselected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGridItem));
        public event RoutedEventHandler Unselected
        {
            add { AddHandler(UnselectedEvent, value); }
            remove { RemoveHandler(UnselectedEvent, value); }
        }

        /// <summary>
        /// Identifies the <see cref="AdvancedPropertiesButtonClick"/> routed event.
        /// </summary>
        public static readonly RoutedEvent AdvancedPropertiesButtonClickEvent = EventManager.RegisterRoutedEvent("AdvancedPropertiesButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGridItem));
        /// <summary>
        /// Occurs when the advanced properties button is clicked.
        /// </summary>
        public event RoutedEventHandler AdvancedPropertiesButtonClick
        {
            add { AddHandler(AdvancedPropertiesButtonClickEvent, value); }
            remove { RemoveHandler(AdvancedPropertiesButtonClickEvent, value); }
        }

        #endregion

        #region Public properties

        private ContentControl _InRowEditControlHost;
        internal ContentControl InRowEditControlHost
        {
            get
            {
                if (_InRowEditControlHost == null)
                {
                    // Looked up lazily and cached on first success; returns null until the
                    // template supplies the part.
                    _InRowEditControlHost = GetTemplateChild("InRowEditorContentHost") as ContentControl;
                }
                return _InRowEditControlHost;
            }
        }

        /// <summary>
        /// Gets the <see cref="PropertyGrid"/> instance that owns this property.
        /// </summary>
        public PropertyGrid ParentPropertyGrid { get; internal set; }
        /// <summary>
        /// Gets or sets the parent <see cref="PropertyGridItem"/>. Parent is set if current property is sub-property.
        /// </summary>
        public PropertyGridItem ParentPropertyGridItem { get; private set; }

        private PropertyGridProperty _Property;
        /// <summary>
        /// Gets reference to the property definition that this item represents.
        /// </summary>
        public PropertyGridProperty Property
        {
            get { return _Property; }
            internal set
            {
                if (_Property == value)
                    return;

                // The handler is detached from the previous property before switching, so a
                // recycled container no longer updates its editor for a property it no longer
                // shows.
                if (_Property != null)
                    _Property.ValueChanged -= Property_ValueChanged;

                _Property = value;

                if (_Property != null)
                    _Property.ValueChanged += Property_ValueChanged;

            }
        }
        /// <summary>
        /// Gets the editor displayed for this property when selected.
        /// </summary>
        public PropertyGridEditor Editor { get; private set; }

        internal FrameworkElement HeaderPresenter { get; private set; }
        #endregion

        #region DependencyProperties

        /// <summary>
        /// Identifies the <see cref="AdvancedPropertiesButtonCommand"/> dependency property. This dependency property
        /// indicates command to execute when advanced properties button is clicked.
        /// </summary>
        public static readonly DependencyProperty AdvancedPropertiesButtonCommandProperty = DependencyProperty.Register("AdvancedPropertiesButtonCommand", typeof(ICommand), typeof(PropertyGridItem), new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the command to execute when advanced properties button is clicked.
        /// </summary>
        public ICommand AdvancedPropertiesButtonCommand
        {
            get { return (ICommand)GetValue(AdvancedPropertiesButtonCommandProperty); }
            set { SetValue(AdvancedPropertiesButtonCommandProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="AdvancedPropertiesButtonStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AdvancedPropertiesButtonStyleProperty = DependencyProperty.Register("AdvancedPropertiesButtonStyle", typeof(Style), typeof(PropertyGridItem), new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the advanced properties button style.
        /// </summary>
        public Style AdvancedPropertiesButtonStyle
        {
            get { return (Style)GetValue(AdvancedPropertiesButtonStyleProperty); }
            set { SetValue(AdvancedPropertiesButtonStyleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="CellPadding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CellPaddingProperty = DependencyProperty.Register("CellPadding", typeof(Thickness), typeof(PropertyGridItem));
        /// <summary>
        /// Gets or sets the default padding for property cells.
        /// </summary>
        public Thickness CellPadding
        {
            get { return (Thickness)GetValue(CellPaddingProperty); }
            set { SetValue(CellPaddingProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="EditorStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditorStyleProperty = DependencyProperty.Register("EditorStyle", typeof(Style), typeof(PropertyGridItem), new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the style property editor.
        /// </summary>
        public Style EditorStyle
        {
            get { return (Style)GetValue(EditorStyleProperty); }
            set { SetValue(EditorStyleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="HeaderReadOnlyTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderReadOnlyTemplateProperty = DependencyProperty.Register("HeaderReadOnlyTemplate", typeof(DataTemplate), typeof(PropertyGridItem), new PropertyMetadata(null));
        /// <summary>
        /// Gets or sets the template used for editors when IsReadOnly is set to True for the header presenter.
        /// </summary>
        public DataTemplate HeaderReadOnlyTemplate
        {
            get { return (DataTemplate)GetValue(HeaderReadOnlyTemplateProperty); }
            set { SetValue(HeaderReadOnlyTemplateProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(PropertyGridItem), new PropertyMetadata(false));
        /// <summary>
        /// Gets or sets value inidicating whether this property item is expanded when it contains sub-properties.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="IsSelectable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectableProperty = DependencyProperty.Register("IsSelectable", typeof(bool), typeof(PropertyGridItem), new PropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether item can be selected.
        /// </summary>
        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(PropertyGridItem), new UIPropertyMetadata(false, (s, e) => { ((PropertyGridItem)s).HandleIsSelectedChanged((bool)e.NewValue); }, (s, v) =>
        {
            PropertyGridItem owner = (PropertyGridItem)s;
            // Coercion forces IsSelected to false on rows that cannot be selected, so a two-way
            // binding from the property cannot select such a row.
            if (!owner.IsSelectable)
                return false;
            return v;
        }));

        /// <summary>
        /// Gets or sets whether given property item is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            // SetCurrentValue keeps the two-way binding set up in SetupPropertyBindings; a plain
            // SetValue would replace it with a local value.
            set { this.SetCurrentValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ShowAdvancedPropertiesButton"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowAdvancedPropertiesButtonProperty = DependencyProperty.Register("ShowAdvancedPropertiesButton", typeof(bool), typeof(PropertyGridItem), new PropertyMetadata(false));
        /// <summary>
        /// Gets or sets whether advanced properties button is visible for the property. <see cref="PropertyGridPropertyDefinition"/>
        /// class can set this property to show advanced properties button for particular properties only.
        /// </summary>
        public bool ShowAdvancedPropertiesButton
        {
            get { return (bool)GetValue(ShowAdvancedPropertiesButtonProperty); }
            set { SetValue(ShowAdvancedPropertiesButtonProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Indent"/> dependency property.
        /// </summary>
        private static readonly DependencyProperty IndentProperty = DependencyProperty.Register("Indent", typeof(double), typeof(PropertyGridItem), new UIPropertyMetadata(0.0, null, (s, v) =>
        {
            PropertyGridItem owner = (PropertyGridItem)s;
            if (owner.ParentPropertyGridItem != null)
            {
                // Indent accumulates down the tree: the parent's coerced indent plus this level's
                // own value, so with 16 per level a grandchild gets 32. Coercion reads the
                // parent's current Indent, so the parent must be coerced before the child.
                return owner.ParentPropertyGridItem.Indent + ((double)v);
            }
            return v;
        }));
        private double Indent
        {
            get { return (double)GetValue(IndentProperty); }
            set { SetValue(IndentProperty, value); }
        }

        /// <summary>
        /// Identifies the NameColumnWidth dependency property.
        /// </summary>
        private static readonly DependencyProperty NameColumnWidthProperty = DependencyProperty.Register("NameColumnWidth", typeof(double), typeof(PropertyGridItem), new FrameworkPropertyMetadata(null, CoerceNameColumnWidth));

        private static object CoerceNameColumnWidth(object sender, object baseValue)
        {
            PropertyGridItem item = (PropertyGridItem)sender;
            if (item.Property == null) // we only de this for properties as we don't need to be in sync with the first column width for categories
                return baseValue;

            // The stored width is the grid's shared line position minus this row's accumulated
            // indent and the grid's inner left margin, so every name column ends at the same x.
            // Example: line at 150, indent 32, margin 16 gives 102. Requires ParentPropertyGrid to
            // be set whenever Property is non-null.
            double adjustedWidth = ((double)baseValue) - item.Indent - item.ParentPropertyGrid.InnerLeftMargin;
            // fix it for min size
            return Math.Max(0, adjustedWidth);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes static members of the class.
        /// </summary>
        static PropertyGridItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridItem), new FrameworkPropertyMetadata(typeof(PropertyGridItem)));
        }

        #endregion

        #region Methods

        /// <summary>
        /// When overridden in a derived class, it applies templates.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _ItemsHost = GetTemplateChild("ItemsHost") as ItemsPresenter;
            HeaderPresenter = GetTemplateChild("HeaderPresenter") as FrameworkElement;
            Editor = GetTemplateChild("Editor") as PropertyGridEditor;
            if (Editor != null)
                Editor.ParentItem = this;
            _AdvancedPropertiesButton = GetTemplateChild("AdvancedPropertiesButton") as Button;
            if (_AdvancedPropertiesButton != null)
                _AdvancedPropertiesButton.Click += (a, b) => OnAdvancedPropertiesButtonClicked();
            Thumb resizeThumb = GetTemplateChild("ResizeThumb") as Thumb;
            if (resizeThumb != null)
                resizeThumb.DragDelta += HandleResizeThumbDragDelta;

            // Registered with handledEventsToo so selection still happens when a child control
            // such as a text box has already handled the mouse down. OnApplyTemplate adds this
            // handler again each time the template is applied.
            AddHandler(MouseDownEvent, new MouseButtonEventHandler(HandleMouseDown), true);

            SetupPropertyBindings();
        }

        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // make sure we cannot focus the item before it's loaded from the ItemGenerator step
            if (!IsLoaded)
                e.Handled = true;
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is PropertyGridItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new PropertyGridItem() ;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            PropertyGridItem propertyItem = (PropertyGridItem)element;
            propertyItem.ParentPropertyGrid = ParentPropertyGrid;
            propertyItem.ParentPropertyGridItem = this;
            // Children share the grid and point to this row as parent; Indent coercion and
            // navigation both walk up that link.
            propertyItem.Property = item as PropertyGridProperty;
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            PropertyGridItem propertyItem = element as PropertyGridItem;
            if (propertyItem != null)
            {
                // Clearing Property on container release detaches the ValueChanged handler.
                propertyItem.Property = null;
            }
            base.ClearContainerForItemOverride(element, item);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            GoToHasItemsState();
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // While the in-row editor holds keyboard focus the row is left alone so selection
            // changes cannot close the editor.
            if (InRowEditControlHost != null && InRowEditControlHost.IsKeyboardFocusWithin)
                return; // property is being edited so we should not set is as selected
            if (IsKeyboardFocusWithin && !IsSelected && IsSelectable)
            {
                Select();
            }
        }

        private void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks inside the sub-property area belong to the child rows, which select
            // themselves; without this the parent would take the selection back.
            if (_ItemsHost != null && _ItemsHost.IsMouseOver)
                return;
            FrameworkElement elm = e.OriginalSource as FrameworkElement;
            // Clicks inside the in-row editor must not reselect or refocus the row, since moving
            // focus away would close the editor.
            if (elm != null && InRowEditControlHost != null && elm.IsDescendantOf(InRowEditControlHost))
                return; // prevents closing of editor control from being closed by this call or by losing selection

            if (!IsSelected)
            {
                Select();
            }
            // Prefer the element that last held logical focus inside this row, so clicking the row
            // returns to its editor rather than the row itself.
            if (!IsKeyboardFocusWithin)
            {
                IInputElement focusedElement = FocusManager.GetFocusedElement(this);
                if (focusedElement != null)
                {
                    focusedElement.Focus();
                }
                else
                    Focus();
            }

        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!HasItems)
                return;
            // Only double-clicks on the name cell toggle expansion; double-clicks in the value
            // editor are left to the editor. Assumes the template supplies HeaderPresenter
            // whenever the row has items.
            if (HeaderPresenter.IsMouseOver)
                IsExpanded = !IsExpanded;
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            if (!IsSelected)
            {
                Select();
            }
            VisualStateManager.GoToState(this, "Focused", true);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            VisualStateManager.GoToState(this, "Unfocused", true);
        }
        
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Calls base.OnTextInput rather than base.OnPreviewTextInput.
            base.OnTextInput(e);
            // Only acts while focus is on the row, its name cell or its advanced button; once
            // focus is in the editor, typed text goes to the editor unchanged.
            if (Keyboard.FocusedElement != this &&
                ((HeaderPresenter == null || !HeaderPresenter.IsKeyboardFocusWithin) &&
                 (_AdvancedPropertiesButton == null || !_AdvancedPropertiesButton.IsKeyboardFocusWithin)))
                return; // already editing property

            // A printable character moves focus into the editor and selects its text, so typing on
            // a selected row starts replacing the value. Whitespace-only text is ignored.
            if (!string.IsNullOrWhiteSpace(e.Text))
                FocusEditor(TextBoxFocusAction.SelectAll);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Same focus check as in OnPreviewTextInput, so navigation keys pressed inside an
            // editor keep their normal meaning there.
            if (Keyboard.FocusedElement != this &&
                ((HeaderPresenter == null || !HeaderPresenter.IsKeyboardFocusWithin) && 
                (_AdvancedPropertiesButton == null || !_AdvancedPropertiesButton.IsKeyboardFocusWithin)))
                return; // already editing property

            if (e.Key == Key.Return)
            {
                // Return toggles expansion only for rows with sub-properties and only when focus
                // is outside the editor; otherwise it is left unhandled.
                if (HasItems && (Editor == null || !Editor.IsKeyboardFocusWithin))
                {
                    IsExpanded = !IsExpanded;
                    e.Handled = true;
                }
                return;
            }
            else if (e.Key == Key.F1)
            {
                FocusEditor(TextBoxFocusAction.SelectAll);
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Right)
            {
                FocusRight(TextBoxFocusAction.SelectAll);
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Down)
            {
                FocusNext(false);
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Up)
            {
                FocusPrevious(false);
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Left)
            {
                // Left moves to the previous row and puts focus in its editor, unlike Up, which
                // focuses only the row.
                FocusPrevious(true);
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Tab)
            {
                // Shift+Tab goes back a row, entering its editor only when the grid's
                // AlwaysTabIntoEditor is set. Tab is not marked handled, so default tab navigation
                // also runs after FocusRight.
                if (Keyboard.Modifiers == ModifierKeys.Shift)
                    FocusPrevious(ParentPropertyGrid.AlwaysTabIntoEditor);
                else
                    FocusRight(TextBoxFocusAction.SelectAll);

                return;
            }
        }

        /// <summary>
        /// Find the container for specified property. Should be called on top to ensure all needed children are build.
        /// </summary>
        /// <param name="property">Property to search for.</param>
        /// <returns>Returns property item or null if not found.</returns>
        public PropertyGridItem FindContainer(PropertyGridProperty property)
        {
            // A direct child is found through this generator first; otherwise each realized child
            // is searched recursively. Children whose containers are not generated yet return null
            // and are skipped, which is why the search should start from the top.
            PropertyGridItem propertyItem = ItemContainerGenerator.ContainerFromItem(property) as PropertyGridItem;
            if (propertyItem == null)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    PropertyGridItem item = ItemContainerGenerator.ContainerFromIndex(i) as PropertyGridItem;
                    if (item != null)
                    {
                        propertyItem = item.FindContainer(property);
                        if (propertyItem != null)
                            break;
                    }
                }
            }
            return propertyItem;
        }

        /// <summary>
        /// Focuses the property grid item.
        /// </summary>
        /// <param name="focusEditor">If true editor for this property will also take focus (if possible), otherwise only property grid item will be given focus.</param>
        public void Focus(bool focusEditor)
        {
            if (!focusEditor)
            {
                Focus();
                return;
            }

            FocusEditor(TextBoxFocusAction.SelectAll);
        }

        /// <summary>
        /// Focuses the next property grid item.
        /// </summary>
        /// <param name="focusEditor">If true editor for next property will also take focus (if possible), otherwise only property grid item will be given focus.</param>
        public void FocusNext(bool focusEditor)
        {
            PropertyGridItem item = GetNext();
            if (item != null)
            {
                // GetNext call should make sure that the item we get is always visible to us.
                if (ParentPropertyGrid.ShowCategories && item.Property.RootProperty.Category != Property.RootProperty.Category)
                {
                    // moving from category to category focuses on the category
                    GroupItem grp = item.GetVisualParent<GroupItem>();
                    // Assumes every row with categories shown sits inside a GroupItem; no null
                    // check.
                    grp.FocusOn();
                    IsSelected = false;
                }
                else
                    item.Focus(focusEditor);
                return;
            }

            // if we don't have parent we are probably in the Cycle mode so lets try moving to the first element in the tree
            if (KeyboardNavigation.GetDirectionalNavigation(ParentPropertyGrid) == KeyboardNavigationMode.Cycle)
            {
                // Cycle wrap: takes the first focusable visible top-level container. If none
                // matches, first is left at the last container examined, or null for an empty
                // list.
                UIElement first = null;
                PropertyGridItemsControl c = ParentPropertyGrid.PropertyItemsControl;
                for (int i = 0; i < c.Items.Count; i++)
                {
                    first = (UIElement)c.ItemContainerGenerator.ContainerFromIndex(i);
                    if (first.Focusable && first.Visibility == Visibility.Visible)
                        break;
                }
                if (first != null)
                {
                    if (ParentPropertyGrid.ShowCategories)
                    {
                        GroupItem grp = first.GetVisualParent<GroupItem>();
                        grp.FocusOn();
                        IsSelected = false;
                        return;
                    }
                    first.Focus();
                }
            }
        }
        /// <summary>
        /// Focuses the previous property grid item.
        /// </summary>
        /// <param name="focusEditor">If true editor for previous property will also take focus (if possible), otherwise only property grid item will be given focus.</param>
        public void FocusPrevious(bool focusEditor)
        {
            PropertyGridItem item = GetPrevious();
            if (item != null)
            {
                // GetPrevious call should make sure that the item we get is always visible to us.
                if (ParentPropertyGrid.ShowCategories && item.Property.RootProperty.Category != Property.RootProperty.Category)
                {
                    // in case we go through categories we always stop to focus on the category
                    GroupItem grp = this.GetVisualParent<GroupItem>(); // it's actually item's parent not previous item's parent, but it should not matter because of the need to GetLast children later on
                    grp.FocusOn();
                    IsSelected = false;
                }
                else
                    item.Focus(focusEditor);
                return;
            }
            if (ParentPropertyGrid.ShowCategories)
            {
                // With categories shown, moving up from the first row of a category focuses that
                // category's header.
                GroupItem grp = this.GetVisualParent<GroupItem>();
                grp.FocusOn();
                IsSelected = false;
                return;
            }
            // if we don't have parent we are probably in the Cycle mode so lets try moving to the last element in the tree
            if (KeyboardNavigation.GetDirectionalNavigation(ParentPropertyGrid) == KeyboardNavigationMode.Cycle)
            {
                PropertyGridItemsControl c = ParentPropertyGrid.PropertyItemsControl;
                // Cycle wrap backwards: the last visible top-level row, then its deepest last
                // visible descendant, so wrapping lands on the bottom line shown.
                for (int i = c.Items.Count - 1; i >= 0; i--)
                {
                    PropertyGridItem first = (PropertyGridItem)c.ItemContainerGenerator.ContainerFromIndex(i);
                    if (first.Visibility == Visibility.Visible && first.Focusable)
                    {
                        first = first.GetLast();
                        first.Focus(focusEditor);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Focuses the editor for this property item.
        /// </summary>
        /// <param name="actionIfTextBox">Specifies action to take if editor is TextBox.</param>
        /// <remarks>Editor for property could exist only when its selected.</remarks>
        public void FocusEditor(TextBoxFocusAction actionIfTextBox)
        {
            if (Editor == null)
                return;

            if (Editor.IsKeyboardFocusWithin)
                return;

            // The editor is entered by predicting focus to its right instead of focusing the
            // editor element itself, so the first focusable control inside it receives focus.
            UIElement elm = Editor.PredictFocus(FocusNavigationDirection.Right) as UIElement;
            if (elm != null)
            {
                if (actionIfTextBox != TextBoxFocusAction.None)
                {
                    TextBox box = elm as TextBox;
                    if (box != null)
                    {
                        box.SelectAll();
                        // DeleteAll first selects and then clears the text; SelectAll only selects
                        // it.
                        if (actionIfTextBox == TextBoxFocusAction.DeleteAll)
                        {
                            box.Text = null;
                        }
                    }
                }

                elm.Focus();
            }
        }

        /// <summary>
        /// Called when PropertyGridItem becomes selected.
        /// </summary>
        protected virtual void OnSelected()
        {
            RoutedEventArgs args = new RoutedEventArgs(SelectedEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Called when PropertyGridItem becomes unselected.
        /// </summary>
        protected virtual void OnUnselected()
        {
            RoutedEventArgs args = new RoutedEventArgs(UnselectedEvent, this);
            RaiseEvent(args);
        }

        /// <summary>
        /// Called when the advanced properties button is clicked.
        /// </summary>
        protected virtual void OnAdvancedPropertiesButtonClicked()
        {
            // The command runs only when it accepts the current Property; the routed event is
            // raised in either case, after the command.
            if (AdvancedPropertiesButtonCommand != null && AdvancedPropertiesButtonCommand.CanExecute(Property))
                AdvancedPropertiesButtonCommand.Execute(Property);

            RoutedEventArgs args = new RoutedEventArgs(AdvancedPropertiesButtonClickEvent, this);
            RaiseEvent(args);
        }
        #endregion

        /// <summary>
        /// Returns size of the item name column width.
        /// </summary>
        internal double GetNameColumnDesiredWidth()
        {
            if (HeaderPresenter == null)
                return 0;

            Size size = HeaderPresenter.DesiredSize;
            // A zero width means no measure pass has happened yet, for example on a row that is
            // not shown, so it is measured here with unlimited space to get its natural width.
            if (size.Width == 0)
            {
                HeaderPresenter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            }
            return HeaderPresenter.DesiredSize.Width;
        }

        private void Property_ValueChanged(object sender, EventArgs e)
        {
            if (Editor != null)
                Editor.HandlePropertyValueChanged();
        }

        #region Focus Handling private methods

        private PropertyGridItem GetNext()
        {
            // first chceck our tree
            if (HasItems && IsExpanded)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    PropertyGridItem item = (PropertyGridItem)ItemContainerGenerator.ContainerFromIndex(i);
                    if(item.Focusable && item.Visibility == Visibility.Visible)
                        return item;
                }
            }
            // move up until we find our parent items collection
            ItemsControl parent = ParentPropertyGridItem;
            if (parent == null)
                parent = ParentPropertyGrid.PropertyItemsControl;

            PropertyGridProperty lookup = Property;
            while (parent != null)
            {
                // IndexOf returns -1 when lookup is not in this list, so the scan then starts at
                // 0.
                for (int i = parent.Items.IndexOf(lookup) + 1; i < parent.Items.Count; i++)
                {
                    PropertyGridItem item = (PropertyGridItem)parent.ItemContainerGenerator.ContainerFromIndex(i);
                    if(item.Focusable && item.Visibility == Visibility.Visible)
                        return item;
                }
                PropertyGridItem pgItem = parent as PropertyGridItem;
                if (pgItem != null)
                {
                    parent = pgItem.ParentPropertyGridItem;
                    if (parent == null)
                        parent = pgItem.ParentPropertyGrid.PropertyItemsControl;
                    // After climbing one level, the scan continues after the ancestor row among
                    // its siblings, so leaving the last sub-property moves to the row that follows
                    // its parent.
                    lookup = pgItem.Property; // sub property would need to be tested
                }
                else
                    parent = null;
            }
            return null;
        }

        private PropertyGridItem GetPrevious()
        {
            // we need to check it our parent, and if first go to parent, otherwise
            // go through the children of the previous item and get the last one
            // however the last could have children itself so we need to get to the last one recursively.
            ItemsControl c = ParentPropertyGridItem;
            if (c == null)
                c = ParentPropertyGrid.PropertyItemsControl;

            int i = c.Items.IndexOf(Property);

            // The first row at the top level has no predecessor and returns null; a first
            // sub-property moves to its parent row.
            if (i == 0)
            {
                if (Property.IsSubProperty)
                    return ParentPropertyGridItem;
            }
            else
            {
                // now we know that we have an item before ourselves 
                for (int prev = i - 1; prev >= 0; prev--)
                {
                    // we need to get previous item in the items chain that is visible to us
                    PropertyGridItem item = (PropertyGridItem)c.ItemContainerGenerator.ContainerFromIndex(prev);
                    if(item.Focusable && item.Visibility == Visibility.Visible)
                        return item.GetLast();
                }
            }


            return null;
        }

        private PropertyGridItem GetLast()
        {
            // Collapsed rows and rows without children are their own last visible row.
            if (!HasItems || !IsExpanded)
                return this;
            // check our items last
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                PropertyGridItem item = (PropertyGridItem)ItemContainerGenerator.ContainerFromIndex(i);
                if(item.Focusable && item.Visibility == Visibility.Visible)
                    return item.GetLast();
            }

            return this;
        }

        private void FocusRight(TextBoxFocusAction actionIfTextBox)
        {
            // focuses the editor for current property editor
            UIElement from = (UIElement)Keyboard.FocusedElement;
            UIElement elm = from.PredictFocus(FocusNavigationDirection.Right) as UIElement;

            if (elm != null)
            {
                if (actionIfTextBox != TextBoxFocusAction.None)
                {
                    TextBox box = elm as TextBox;
                    if (box != null)
                    {
                        box.SelectAll();
                        if (actionIfTextBox == TextBoxFocusAction.DeleteAll)
                        {
                            box.Text = null;
                        }
                    }
                }

                elm.Focus();
            }
        }

        #endregion

        private void SetupPropertyBindings()
        {
            if (ParentPropertyGrid == null)
                return;
            PropertyGridProperty prop = Property;
            if (prop == null)
                return;

            // Only sub-properties get the indentation resource; top-level rows keep the default 0
            // so the indent chain starts at zero.
            if (Property.IsSubProperty)
                this.SetResourceReference(IndentProperty, SubPropertyIndentationKey);

            // Binds to the shared grid line position; the coercion above turns it into this row's
            // own name column width.
            this.Bind(NameColumnWidthProperty, ParentPropertyGrid.PropertyItemsControl, "GridLinePosition");
            this.Bind(IsSelectedProperty, prop, "IsSelected", BindingMode.TwoWay);

            PropertyDefinition pd = prop.PropertyDefinition;
            if (pd != null)
            {
                // bind all properties generically first and then in case of IDynamicPropertyGridPropertyDefinition interface implementation.
                if (!DependencyExtensions.IsUnsetValue(PropertyDefinition.EditorStyleProperty, pd, true))
                {
                    this.Bind(EditorStyleProperty, pd, PropertyDefinition.EditorStyleProperty);
                }
                if (!DependencyExtensions.IsUnsetValue(PropertyDefinition.PropertyGridItemStyleProperty, pd, true))
                {
                    this.Bind(StyleProperty, pd, PropertyDefinition.PropertyGridItemStyleProperty);
                }
                if (!DependencyExtensions.IsUnsetValue(PropertyDefinition.ShowAdvancedPropertiesButtonProperty, pd, true))
                {
                    this.Bind(ShowAdvancedPropertiesButtonProperty, pd, PropertyDefinition.ShowAdvancedPropertiesButtonProperty);
                }
                else if (DependencyExtensions.IsUnsetValue(ShowAdvancedPropertiesButtonProperty, this, true)) // preserve setting the button to true if it's true on property level
                {
                    this.Bind(ShowAdvancedPropertiesButtonProperty, ParentPropertyGrid, PropertyGrid.ShowAdvancedPropertiesButtonProperty);
                }
            }
            else if(ParentPropertyGrid!=null && DependencyExtensions.IsUnsetValue(ShowAdvancedPropertiesButtonProperty, this, true)) // test for this since items can be generating after event is unset
                this.Bind(ShowAdvancedPropertiesButtonProperty, ParentPropertyGrid, PropertyGrid.ShowAdvancedPropertiesButtonProperty);

            if (Editor != null)
            {
                EditorDescriptor descriptor = Property.EditorDescriptor;
                if (descriptor != null)
                {
                    // The editor descriptor supplies a style only when none was bound or set, so
                    // definition styles win.
                    if (DependencyExtensions.IsUnsetValue(EditorStyleProperty, this, true))
                        EditorStyle = descriptor.GetEditorStyle(this);
                    descriptor.PrepareEditor(Editor);
                }
            }
        }

        private void HandleResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            if (e.HorizontalChange != 0)
            {
                ParentPropertyGrid.AdjustFirstColumnWidth(e.HorizontalChange);
            }

        }

        private void Select()
        {
            // A non-selectable row clears the grid selection instead of leaving an earlier row
            // selected.
            if (IsSelectable)
                ParentPropertyGrid.SelectedProperty = Property;
            else
                ParentPropertyGrid.SelectedProperty = null;
        }

        private void HandleIsSelectedChanged(bool isSelected)
        {
            if (isSelected)
            {
                // Selection set from code pulls focus into the row only while the grid is active,
                // so selecting in an inactive window does not take focus; focus goes to the last
                // focused element in the row if there is one.
                if (ParentPropertyGrid.IsActive && !IsKeyboardFocusWithin)
                {
                    IInputElement focusedElement = FocusManager.GetFocusedElement(this) as IInputElement;
                    if (focusedElement != null)
                        focusedElement.Focus();
                    else
                        Focus();
                }
                OnSelected();
            }
            else
            {
                OnUnselected();
            }
            GoToSelectedState();
        }

        private void GoToSelectedState()
        {
            VisualStateManager.GoToState(this, IsSelected ? "Selected" : "Unselected", true);
        }

        private void GoToHasItemsState()
        {
            VisualStateManager.GoToState(this, HasItems ? "HasItems" : "NoItems", true);
        }
    }
    #pragma warning restore 1591
}
