namespace DevComponents.WPF.Controls
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    
    /// 
    /// Represents a PropertyGrid control.
    /// 
    [DesignTimeVisible(true)]
    public class PropertyGrid
        : Control
    {

        #region Public fields

        /// 
        /// Identifies CategoryGroupItemStyle resource.
        /// 
        public static readonly ComponentResourceKey CategoryGroupItemStyleKey;

        /// 
        /// Identifies SearchString resource.
        /// 
        public static readonly ComponentResourceKey SearchStringKey;

        /// 
        /// Identifies ClearSearchString resource.
        /// 
        public static readonly ComponentResourceKey ClearSearchStringKey;

        /// 
        /// Identifies Background resource.
        /// 
        public static readonly ComponentResourceKey BackgroundKey;

        /// 
        /// Identifies BorderBrush resource.
        /// 
        public static readonly ComponentResourceKey BorderBrushKey;

        /// 
        /// Identifies InnerLeftMargin resource.
        /// 
        public static readonly ComponentResourceKey InnerLeftMarginKey;

        /// 
        /// Identifies InnerBorderBrush resource.
        /// 
        public static readonly ComponentResourceKey InnerBorderBrushKey;

        /// 
        /// Identifies GroupExpanderToggleButtonStyle resource.
        /// 
        public static readonly ComponentResourceKey GroupExpanderToggleButtonStyleKey;

        /// 
        /// Identifies VerticalGridLineBrush resource.
        /// 
        public static readonly ComponentResourceKey VerticalGridLineBrushKey;

        /// 
        /// Identifies HorizontalGridLineBrush resource.
        /// 
        public static readonly ComponentResourceKey HorizontalGridLineBrushKey;

        /// 
        /// Identifies CategoryHeaderBackground resource.
        /// 
        public static readonly ComponentResourceKey CategoryHeaderBackgroundKey;

        /// 
        /// Identifies LeftMarginBackground resource.
        /// 
        public static readonly ComponentResourceKey LeftMarginBackgroundKey;

        /// 
        /// Identifies CategoryHeaderPaddingKey resource.
        /// 
        public static readonly ComponentResourceKey CategoryHeaderPaddingKey;

        /// 
        /// Identifies CategoryHeaderForeground resource.
        /// 
        public static readonly ComponentResourceKey CategoryHeaderForegroundKey;

        /// 
        /// Identifies CategoryHeaderBorderThicknessKey resource.
        /// 
        public static readonly ComponentResourceKey CategoryHeaderBorderThicknessKey;

        /// 
        /// Identifies ToolBarBackgroundKey resource.
        /// 
        public static readonly ComponentResourceKey ToolBarBackgroundKey;

        /// 
        /// Identifies ToolBarPaddingKey resource.
        /// 
        public static readonly ComponentResourceKey ToolBarPaddingKey;

        /// 
        /// Identifies SearchTextBoxStyleKey resource.
        /// 
        public static readonly ComponentResourceKey SearchTextBoxStyleKey;

        /// 
        /// Identifies HelpPanelStyle resource.
        /// 
        public static readonly ComponentResourceKey HelpPanelStyleKey;

        /// 
        /// Identifies HelpPanelBackground resource.
        /// 
        public static readonly ComponentResourceKey HelpPanelBackgroundKey;

        /// 
        /// Identifies HelpPanelResizeThumbBackgroundKey resource.
        /// 
        public static readonly ComponentResourceKey HelpPanelResizeThumbBackgroundKey;

        /// 
        /// Identifies HelpPanelResizeThumbBorderBrushKey resource.
        /// 
        public static readonly ComponentResourceKey HelpPanelResizeThumbBorderBrushKey;

        /// 
        /// Identifies HelpPanelResizeThumbBorderThicknessKey resource.
        /// 
        public static readonly ComponentResourceKey HelpPanelResizeThumbBorderThicknessKey;

        /// 
        /// Identifies HelpPanelResizeThumbHeightKey resource.
        /// 
        public static readonly ComponentResourceKey HelpPanelResizeThumbHeightKey;

        /// 
        /// Identifies SelectionHighlightBrush resource.
        /// 
        public static readonly ComponentResourceKey SelectionHighlightBrushKey;

        /// 
        /// Identifies ScrollViewerStyle resource.
        /// 
        public static readonly ComponentResourceKey ScrollViewerStyleKey;

        /// 
        /// Identifies CommonToggleButtonStyle resource.
        /// 
        public static readonly ComponentResourceKey CommonToggleButtonStyleKey;

        #endregion

        #region Constructor

        /// 
        /// Initializes the static members of the PropertyGrid control that handle the default style.
        /// 
        static PropertyGrid()
        {
            // Each key pairs the PropertyGrid type with a string id, so theme dictionaries can
            // define a resource under exactly this key and the control, or a replacement template,
            // can look it up again with FindResource or TryFindResource.
            CategoryGroupItemStyleKey = new ComponentResourceKey(typeof (PropertyGrid), "CategoryGroupItemStyleKey");
            SearchStringKey = new ComponentResourceKey(typeof (PropertyGrid), "SearchStringKey");
            ClearSearchStringKey = new ComponentResourceKey(typeof (PropertyGrid), "ClearSearchStringKey");
            BackgroundKey = new ComponentResourceKey(typeof (PropertyGrid), "BackgroundKey");
            BorderBrushKey = new ComponentResourceKey(typeof (PropertyGrid), "BorderBrushKey");
            InnerLeftMarginKey = new ComponentResourceKey(typeof (PropertyGrid), "InnerLeftMarginKey");
            InnerBorderBrushKey = new ComponentResourceKey(typeof (PropertyGrid), "InnerBorderBrushKey");
            GroupExpanderToggleButtonStyleKey = new ComponentResourceKey(typeof(PropertyGrid), "GroupExpanderToggleButtonStyleKey");
            VerticalGridLineBrushKey = new ComponentResourceKey(typeof (PropertyGrid), "VerticalGridLineBrushKey");
            HorizontalGridLineBrushKey = new ComponentResourceKey(typeof (PropertyGrid), "HorizontalGridLineBrushKey");
            CategoryHeaderBackgroundKey = new ComponentResourceKey(typeof (PropertyGrid), "CategoryHeaderBackgroundKey");
            LeftMarginBackgroundKey = new ComponentResourceKey(typeof (PropertyGrid), "LeftMarginBackgroundKey");
            CategoryHeaderPaddingKey = new ComponentResourceKey(typeof (PropertyGrid), "CategoryHeaderPaddingKey");
            CategoryHeaderForegroundKey = new ComponentResourceKey(typeof (PropertyGrid), "CategoryHeaderForegroundKey");
            CategoryHeaderBorderThicknessKey = new ComponentResourceKey(typeof (PropertyGrid), "CategoryHeaderBorderThicknessKey");
            ToolBarBackgroundKey = new ComponentResourceKey(typeof (PropertyGrid), "ToolBarBackgroundKey");
            ToolBarPaddingKey = new ComponentResourceKey(typeof (PropertyGrid), "ToolBarPaddingKey");
            SearchTextBoxStyleKey = new ComponentResourceKey(typeof (PropertyGrid), "SearchTextBoxStyleKey");
            HelpPanelStyleKey = new ComponentResourceKey(typeof (PropertyGrid), "HelpPanelStyleKey");
            HelpPanelBackgroundKey = new ComponentResourceKey(typeof (PropertyGrid), "HelpPanelBackgroundKey");
            HelpPanelResizeThumbBackgroundKey = new ComponentResourceKey(typeof(PropertyGrid), "HelpPanelResizeThumbBackgroundKey");
            HelpPanelResizeThumbBorderBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "HelpPanelResizeThumbBorderBrushKey");
            HelpPanelResizeThumbBorderThicknessKey = new ComponentResourceKey(typeof(PropertyGrid), "HelpPanelResizeThumbBorderThicknessKey");
            HelpPanelResizeThumbHeightKey = new ComponentResourceKey(typeof(PropertyGrid), "HelpPanelResizeThumbHeightKey");

            SelectionHighlightBrushKey = new ComponentResourceKey(typeof (PropertyGrid), "SelectionHighlightBrushKey");
            ScrollViewerStyleKey = new ComponentResourceKey(typeof (PropertyGrid), "ScrollViewerStyleKey");
            CommonToggleButtonStyleKey = new ComponentResourceKey(typeof (PropertyGrid), "CommonToggleButtonStyleKey");

            // Both routed events bubble, so a handler on any ancestor element receives them after
            // the grid raises them from OnSelectedObjectChanged or OnSelectedObjectsChanged.
            SelectedObjectChangedEvent = EventManager.RegisterRoutedEvent("SelectedObjectChanged", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (PropertyGrid));
            SelectedObjectsChangedEvent = EventManager.RegisterRoutedEvent("SelectedObjectsChanged", RoutingStrategy.Bubble, typeof (RoutedEventHandler), typeof (PropertyGrid));

            // Default false; the getter and setter below go through this field, and the setter
            // uses SetCurrentValue, so setting it from code keeps any binding placed on it.
            AlwaysTabIntoEditorProperty = DependencyProperty.Register("AlwaysTabIntoEditor", typeof(bool), typeof(PropertyGrid), new UIPropertyMetadata(GeneralBoxedValues.False));

            BrowsableAttributesProperty = DependencyProperty.Register("BrowsableAttributes", typeof(AttributeCollection), typeof(PropertyGrid), new UIPropertyMetadata(null));
            // AddOwner reuses the editor's dependency property, including its metadata and default
            // value, so a value set on the grid can be inherited or read under the same identifier
            // that PropertyGridEditor uses.
            CommitOnValueChangedProperty = PropertyGridEditor.CommitOnValueChangedProperty.AddOwner(typeof(PropertyGrid));
            // The callback receives both the old and the new list so the handler can unhook the
            // old list's change notifications, empty PropertyDefinitions and fill it again from
            // the new list.
            CustomPropertyDefinitionsProperty = DependencyProperty.Register("CustomPropertyDefinitions", typeof(ICollection<PropertyDefinition>), typeof(PropertyGrid), new PropertyMetadata(null, (s, e) => ((PropertyGrid)s).HandleCustomPropertyDefinitionsChanged((IList<PropertyDefinition>)e.OldValue, (IList<PropertyDefinition>)e.NewValue)));
            ErrorNotificationProperty = PropertyGridEditor.ErrorNotificationProperty.AddOwner(typeof(PropertyGrid));

            // Registered with ExpanderAlignment at LeftMargin by default; no change callback is
            // attached here, so templates or items that bind to it react to changes on their own.
            ExpanderAlignmentProperty = DependencyProperty.Register("ExpanderAlignment", typeof(PropertyGridExpanderAlignment), typeof(PropertyGrid), new PropertyMetadata(PropertyGridExpanderAlignment.LeftMargin));
            // Every change to Filter, whether typed into the search box or set from code, goes
            // through HandleFilterChanged, which installs or removes the view's filter predicate
            // and refreshes the view.
            FilterProperty = DependencyProperty.Register("Filter", typeof(string), typeof(PropertyGrid), new PropertyMetadata(null, (s, e) => ((PropertyGrid)s).HandleFilterChanged((string)e.NewValue)));
            // Default 0.5; values up to 1 are read by AdjustFirstColumnWidth as a fraction of the
            // width and larger values as pixels, and each change asks the items control to move
            // its grid line.
            FirstColumnWidthProperty = DependencyProperty.Register("FirstColumnWidth", typeof(double), typeof(PropertyGrid), new UIPropertyMetadata(0.5, (s, e) => ((PropertyGrid)s).HandleFirstColumnWidthChanged()));
            // NaN means no height has been stored; SetupHelpPanelHeightMonitoring only forces a
            // height on the help panel when this holds a real number, and it writes the panel's
            // size back here on every resize.
            HelpPanelHeightProperty = DependencyProperty.Register("HelpPanelHeight", typeof(double), typeof(PropertyGrid), new UIPropertyMetadata(double.NaN));
            IgnoredCategoriesProperty = DependencyProperty.Register("IgnoredCategories", typeof(IList<string>), typeof(PropertyGrid), new UIPropertyMetadata(null));
            IgnoredPropertiesProperty = DependencyProperty.Register("IgnoredProperties", typeof(IList<string>), typeof(PropertyGrid), new UIPropertyMetadata(null));
            InnerLeftMarginProperty = DependencyProperty.Register("InnerLeftMargin", typeof(double), typeof(PropertyGrid), new UIPropertyMetadata(20d));
            // IsActive is read-only to outside code: only a holder of the key can set it, which is
            // done by the private setter from the keyboard-focus override.
            IsActivePropertyKey = DependencyProperty.RegisterReadOnly("IsActive", typeof(bool), typeof(PropertyGrid), new PropertyMetadata(GeneralBoxedValues.False));
            IsActiveProperty = IsActivePropertyKey.DependencyProperty;
            IsSelectionFocusAwareProperty = DependencyProperty.Register("IsSelectionFocusAware", typeof(bool), typeof(PropertyGrid), new PropertyMetadata(true));
            IsLockedProperty = DependencyProperty.Register("IsLocked", typeof(bool), typeof(PropertyGrid), new UIPropertyMetadata(GeneralBoxedValues.False));
            // This callback ignores a null menu, and it binds a menu's DataContext to
            // SelectedProperty only when no DataContext has been set, so the default menu's
            // ResetCommand binding resolves against the selected property while a menu with its
            // own DataContext keeps it.
            PropertyItemContextMenuProperty = DependencyProperty.Register("PropertyItemContextMenu", typeof(ContextMenu), typeof(PropertyGrid), new UIPropertyMetadata(null, (s, e) =>
                                                                                                                                                                                                          {
                                                                                                                                                                                                              var menu = e.NewValue as ContextMenu;
                                                                                                                                                                                                              if (menu == null)
                                                                                                                                                                                                                  return;
                                                                                                                                                                                                              if (menu.DataContext == null)
                                                                                                                                                                                                              {
                                                                                                                                                                                                                  // SelectedPropertyProperty is assigned later in this
                                                                                                                                                                                                                  // constructor, which is fine because this callback
                                                                                                                                                                                                                  // only runs when the value changes, after the static
                                                                                                                                                                                                                  // constructor has finished.
                                                                                                                                                                                                                  menu.Bind(FrameworkElement.DataContextProperty, s, PropertyGrid.SelectedPropertyProperty, BindingMode.OneWay);
                                                                                                                                                                                                              }
                                                                                                                                                                                                          }));
            PropertyValidatorProperty = DependencyProperty.Register("PropertyValidator", typeof(IPropertyGridPropertyValidator), typeof(PropertyGrid), new PropertyMetadata(null));
            // Replacing the selected object reloads the properties before SelectedObjectChanged is
            // raised, so handlers of that event already see the new property collection.
            SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid), new UIPropertyMetadata(null, (s, e) => ((PropertyGrid)s).HandleSelectedObjectChanged()));
            // The old and new lists are passed so that the handler can move its CollectionChanged
            // subscription from one list to the other.
            SelectedObjectsProperty = DependencyProperty.Register("SelectedObjects", typeof(IList), typeof(PropertyGrid), new PropertyMetadata(null, (s, e) => ((PropertyGrid)s).HandleSelectedObjectsChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue)));
            // The callback keeps each property's IsSelected flag in step with this value and moves
            // the shared context menu from the old row to the new one.
            SelectedPropertyProperty = DependencyProperty.Register("SelectedProperty", typeof(PropertyGridProperty), typeof(PropertyGrid), new UIPropertyMetadata(null, (s, e) => ((PropertyGrid)s).HandleSelectedPropertyChanged((PropertyGridProperty)e.OldValue, (PropertyGridProperty)e.NewValue)));
            ShowAdvancedPropertiesButtonProperty = PropertyGridItem.ShowAdvancedPropertiesButtonProperty.AddOwner(typeof (PropertyGrid));
            // No default is given, so the default is false; unlike the read-only and sub-property
            // switches, this one calls Properties.Load directly rather than RefreshProperties, so
            // it is not gated on IsLoaded.
            ShowAttachedDependencyPropertiesProperty = DependencyProperty.Register("ShowAttachedDependencyProperties", typeof (bool), typeof (PropertyGrid), new PropertyMetadata((s, e) => ((PropertyGrid)s).Properties.Load()));
            // ShowCategories and SortProperties share one callback because the grouping and sort
            // order are rebuilt together from both flags whenever either one changes.
            ShowCategoriesProperty = DependencyProperty.Register("ShowCategories", typeof(bool), typeof(PropertyGrid), new PropertyMetadata(GeneralBoxedValues.True, (s, e) => ((PropertyGrid)s).SetGroupAndSortDescriptions()));
            ShowHelpPanelProperty = DependencyProperty.Register("ShowHelpPanel", typeof(bool), typeof(PropertyGrid), new PropertyMetadata(GeneralBoxedValues.True));
            // Default false; a change refreshes the existing properties only once the control is
            // loaded, through RefreshProperties.
            ShowReadOnlyPropertiesProperty = DependencyProperty.Register("ShowReadOnlyProperties", typeof(bool), typeof(PropertyGrid), new PropertyMetadata((s, e) => ((PropertyGrid)s).RefreshProperties()));
            // Default false, so the search box is not shown unless it is switched on; the handler
            // adds or removes the search box items in ToolBarItems.
            ShowSearchBoxProperty = DependencyProperty.Register("ShowSearchBox", typeof(bool), typeof(PropertyGrid), new PropertyMetadata(GeneralBoxedValues.False, (s, e) => ((PropertyGrid)s).HandleShowSearchBoxChanged((bool)e.NewValue)));
            ShowSubPropertiesProperty = DependencyProperty.Register("ShowSubProperties", typeof (bool), typeof (PropertyGrid), new PropertyMetadata(GeneralBoxedValues.True, (s, e) => ((PropertyGrid)s).RefreshProperties()));
            ShowToolTipsProperty = DependencyProperty.Register("ShowToolTips", typeof(bool), typeof(PropertyGrid), new PropertyMetadata(GeneralBoxedValues.True));
            ShowToolBarProperty = DependencyProperty.Register("ShowToolBar", typeof(bool), typeof(PropertyGrid), new PropertyMetadata(GeneralBoxedValues.True));
            SortPropertiesProperty = DependencyProperty.Register("SortProperties", typeof(bool), typeof(PropertyGrid), new UIPropertyMetadata(GeneralBoxedValues.True, (s, e) => ((PropertyGrid)s).SetGroupAndSortDescriptions()));
            // The visual style is not stored only here: each change is also handed to
            // VisualStyleManager.SetVisualStyle for this element.
            VisualStyleProperty = DependencyProperty.Register("VisualStyle", typeof(VisualStyle), typeof(PropertyGrid), new PropertyMetadata(DevComponents.WPF.Controls.VisualStyle.Default, (s, e) => VisualStyleManager.SetVisualStyle(s, (VisualStyle)e.NewValue)));

            // Makes WPF look up the theme style keyed by the PropertyGrid type, so the control
            // gets its default template without any style being set by the user.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGrid), new FrameworkPropertyMetadata(typeof(PropertyGrid)));
        }
        /// 
        /// Initializes a new instance of the  class.
        /// 
        public PropertyGrid()
        {
            // Every PropertyGridItem raises Selected and Unselected routed events that reach this
            // grid, which keeps SelectedProperty in step with the item the user picked.
            AddHandler(PropertyGridItem.SelectedEvent, (RoutedEventHandler)HandlePropertyGridItemSelected);
            // Passing true for handledEventsToo means the grid still clears SelectedProperty even
            // if another handler has already marked the Unselected event handled.
            AddHandler(PropertyGridItem.UnselectedEvent, (RoutedEventHandler)HandlePropertyGridItemUnselected, true);
        }

        #endregion

        #region Public events

        /// 
        /// Occurs when selected object is changed
        /// 
        public event RoutedEventHandler SelectedObjectChanged
        {
            // The CLR event only forwards to AddHandler and RemoveHandler, so subscribing here is
            // the same as subscribing to the routed event on this element.
            add { AddHandler(SelectedObjectChangedEvent, value); }
            remove { RemoveHandler(SelectedObjectChangedEvent, value); }
        }
        /// 
        /// Occurs when list of selected objects is changed.
        /// 
        public event RoutedEventHandler SelectedObjectsChanged
        {
            add { AddHandler(SelectedObjectsChangedEvent, value); }
            remove { RemoveHandler(SelectedObjectsChangedEvent, value); }
        }
        /// 
        /// Identifies the  routed event.
        /// 
        public static readonly RoutedEvent SelectedObjectChangedEvent;
        /// 
        /// Identifies the  routed event.
        /// 
        public static readonly RoutedEvent SelectedObjectsChangedEvent;

        #endregion

        #region Public properties

        #region Non Bindable

        /// <summary>
        /// Backing field for the lazily created property collection; the collection gets this grid
        /// as its owner when first read.
        /// </summary>
        PropertyGridPropertyCollection m_Properties;
        /// 
        /// Gets the collection of all properties in the property grid.
        /// 
        [Browsable(false)]
        public PropertyGridPropertyCollection Properties
        {
            // Created on first access so that callbacks such as ShowAttachedDependencyProperties
            // and filter or sort changes can use the collection even before the template is
            // applied.
            get { return m_Properties ?? (m_Properties = new PropertyGridPropertyCollection(this)); }
        }

        /// <summary>
        /// Backing field for DefaultEditorDescriptors; setting it to null is allowed and simply
        /// makes the next read create a fresh empty set.
        /// </summary>
        EditorDescriptorSet m_EditorDescriptors;
        /// 
        /// Gets or sets the default editor descriptors.
        /// 
        [Browsable(false)]
        public EditorDescriptorSet DefaultEditorDescriptors
        {
            // Lazily creates an empty EditorDescriptorSet, so this getter never returns null.
            get
            {
                if (m_EditorDescriptors == null)
                {
                    m_EditorDescriptors = new EditorDescriptorSet();
                }
                return m_EditorDescriptors;
            }
            set { m_EditorDescriptors = value; }
        }

        /// <summary>
        /// Backing field; the collection is created, wired and seeded with its String definition
        /// the first time PropertyDefinitions is read.
        /// </summary>
        PropertyDefinitionCollection m_PropertyDefinitions;
        /// 
        /// Gets all of the PropertyDefinitions that are in use by this PropertyGrid.
        /// 
        [Browsable(false)]
        public PropertyDefinitionCollection PropertyDefinitions
        {
            get
            {
                if (m_PropertyDefinitions == null)
                {
                    m_PropertyDefinitions = new PropertyDefinitionCollection();
                    // Keeps the logical tree in step with the collection: each added definition
                    // that has no logical parent becomes a logical child of the grid, and a
                    // removed definition is detached only if the grid is its parent, so bindings
                    // and resources in definitions can resolve through the grid.
                    m_PropertyDefinitions.CollectionChanged += (s, e) =>
                                                                   {
                                                                       // Only the first item of an Add or Remove
                                                                       // notification is handled; other actions, such as
                                                                       // the Reset raised by Clear, do nothing here, which
                                                                       // is why HandleCustomPropertyDefinitionsChanged
                                                                       // detaches logical children itself before clearing.
                                                                       if (e.Action == NotifyCollectionChangedAction.Add)
                                                                       {
                                                                           var propDef = (PropertyDefinition)e.NewItems[0];
                                                                           // A definition that already has a logical parent
                                                                           // elsewhere is left with that parent, since adding
                                                                           // it as a child of the grid as well is not done.
                                                                           if (LogicalTreeHelper.GetParent(propDef) == null)
                                                                               this.AddLogicalChild(e.NewItems[0]);
                                                                       }
                                                                       else if (e.Action == NotifyCollectionChangedAction.Remove)
                                                                       {
                                                                           var propDef = (PropertyDefinition)e.OldItems[0];
                                                                           // Only definitions that this grid adopted are
                                                                           // detached from it; a definition parented elsewhere
                                                                           // is removed from the list without touching its
                                                                           // parent.
                                                                           if (LogicalTreeHelper.GetParent(propDef) == this)
                                                                               this.RemoveLogicalChild(e.OldItems[0]);
                                                                       }
                                                                   };
                    // always add the base String default property editor
                    m_PropertyDefinitions.Add(new PropertyDefinition { TargetPropertyType = typeof(String), ShowSubPropertiesOverride = false });
                }
                return m_PropertyDefinitions;
            }
        }

        /// <summary>
        /// Backing field for the tool bar items; it must be set before CreateDefaultToolBarItems
        /// runs, because that method reads ToolBarItems again.
        /// </summary>
        private ObservableCollection<object> _ToolBarItems;
        /// 
        /// Gets the collection of items shown in the tool bar.
        /// 
        [Browsable(false)]
        public ObservableCollection<object> ToolBarItems
        {
            get
            {
                // Assigning the field before CreateDefaultToolBarItems is called is what stops the
                // getter from recursing: the nested read finds the new collection and returns it.
                if (this._ToolBarItems == null)
                {
                    this._ToolBarItems = new ObservableCollection<object>();
                    // On first access the two sort radio buttons are added, so the collection seen
                    // by any caller already holds them.
                    this.CreateDefaultToolBarItems();
                }
                return this._ToolBarItems;
            }
        }


        /// 
        /// Gets the internal item's control.
        /// 
        [Browsable(false)]
        public PropertyGridItemsControl PropertyItemsControl { get; private set; }

        /// <summary>
        /// A plain field with no change notification, so setting it does not reload properties by
        /// itself; it takes effect the next time the properties are loaded or refreshed.
        /// </summary>
        private int _MaxSubPropertyLevel = int.MaxValue;
        /// 
        /// Gets or sets the property's max sub level when showing all sub properties. Default value is int.MaxValue.
        /// 
        [Category("PropertyGrid")]
        [Browsable(true)]
        [Description("Sets the maximum sub level when ShowSubProperties is true. Default value is int.MaxValue")]
        public int MaxSubPropertyLevel
        {
            get { return this._MaxSubPropertyLevel; }
            set { this._MaxSubPropertyLevel = value; }
        }

        #endregion

        #region Bindable
        
        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty AlwaysTabIntoEditorProperty;
        /// 
        /// Gets or sets whether pressing tab while a value editor is selected will tab into the editor if it has more than one focusable control.
        /// 
        public bool AlwaysTabIntoEditor
        {
            get { return (bool)GetValue(AlwaysTabIntoEditorProperty); }
            // SetCurrentValue changes the effective value while keeping any binding or style
            // setter on the property.
            set { this.SetCurrentValue(AlwaysTabIntoEditorProperty, value); }
        }
        
        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty BrowsableAttributesProperty;
        /// 
        /// Gets or sets an attribute collection which when set is used in call to TypeDescriptor.GetProperties.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("An attribute collection which when set is used in call to TypeDescriptor.GetProperties")]
        public AttributeCollection BrowsableAttributes
        {
            get { return (AttributeCollection)GetValue(BrowsableAttributesProperty); }
            // No change callback is registered for BrowsableAttributes, so a new value is used
            // only on the next load or refresh of the properties.
            set { SetValue(BrowsableAttributesProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty CommitOnValueChangedProperty;
        /// 
        /// Gets or sets whether commit should happen when value changes or LostFocus event occurs on the editor.
        /// 
        public bool CommitOnValueChanged
        {
            get { return (bool)GetValue(CommitOnValueChangedProperty); }
            // Uses SetCurrentValue so a binding placed on CommitOnValueChanged keeps working after
            // a value is set from code.
            set { SetCurrentValue(CommitOnValueChangedProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty CustomPropertyDefinitionsProperty;
        /// 
        /// Gets a bindable list of property definitions whose targeted types are used
        /// instead of those specified by the editors in the property.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("A bindable collection of PropertyDefinitions which are added to the the property grid's PropertyDefinitions list.")]
        public IList<PropertyDefinition> CustomPropertyDefinitions
        {
            get { return (IList<PropertyDefinition>)GetValue(CustomPropertyDefinitionsProperty); }
            // Setting a new list goes through HandleCustomPropertyDefinitionsChanged, which
            // replaces the whole content of PropertyDefinitions with the list's items.
            set { SetValue(CustomPropertyDefinitionsProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ErrorNotificationProperty;
        /// 
        /// Gets or sets how validation errors on the property editor are displayed to the user.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("Determines how validation errors are reported to the user.")]
        public ValidationErrorNotificationType ErrorNotification
        {
            get { return (ValidationErrorNotificationType)GetValue(ErrorNotificationProperty); }
            // The value is shared with PropertyGridEditor through AddOwner, so editors read the
            // same identifier.
            set { SetValue(ErrorNotificationProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ExpanderAlignmentProperty;
        /// 
        /// Gets or sets whether the expanders which indicate sub properties are aligned on the left margin
        /// or indented according to the sub property's levels in the hierarchy.
        /// 
        [Category("PropertyGrid")]
        [Description("Specifies whethehr expander buttons for sub properties are aligned in a single column or indented according to the sub property's level in the hierarchy.")]
        [Browsable(true)]
        public PropertyGridExpanderAlignment ExpanderAlignment
        {
            get { return (PropertyGridExpanderAlignment)GetValue(ExpanderAlignmentProperty); }
            set { SetValue(ExpanderAlignmentProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty FilterProperty;
        /// 
        /// Gets or sets a value that specifies a filter for the property grid. Text that appears in this property
        /// is used in filtering of the properties by displaying only those properties with a display name that 
        /// contains the filter's text.
        /// 
        [Category("PropertyGrid")]
        [Browsable(true)]
        [Description("A string by which to filter properties. If a property's display name contains the filter string, then the property will be displayed.")]
        public string Filter
        {
            // A null, empty or whitespace-only value removes filtering; any other text keeps only
            // properties whose display name contains it, ignoring case.
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty FirstColumnWidthProperty;
        /// 
        /// Gets or sets value in the range [0, 1] representing what percent of the available space the first column should take up.
        /// 
        [TypeConverter(typeof(DoubleWithAutoTypeConverter))]
        public double FirstColumnWidth
        {
            get { return (double)GetValue(FirstColumnWidthProperty); }
            // Written with SetCurrentValue, which is also what AdjustFirstColumnWidth goes through
            // via this setter when the column divider is dragged, so a binding on it survives the
            // drag.
            set { SetCurrentValue(FirstColumnWidthProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty HelpPanelHeightProperty;
        /// 
        /// Gets or sets the help panel's height.
        /// 
        public double HelpPanelHeight
        {
            get { return (double)GetValue(HelpPanelHeightProperty); }
            // Uses SetCurrentValue because the help panel's SizeChanged handler writes here on
            // every resize and must not break a binding the user placed on the property.
            set { SetCurrentValue(HelpPanelHeightProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty IgnoredCategoriesProperty;
        /// 
        /// Gets or sets a list of names of categories to leave out of the property grid.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("A list of names of categories to leave out of the property grid.")]
        public IList<string> IgnoredCategories
        {
            get { return (IList<string>)GetValue(IgnoredCategoriesProperty); }
            // No callback is registered, so a changed list applies on the next load or refresh of
            // the properties.
            set { SetValue(IgnoredCategoriesProperty, value); }
        }
        
        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty IgnoredPropertiesProperty;
        /// 
        /// Gets or sets a list of the the names of properties to leave out of the property grid.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("A list of the the names of properties to leave out of the property grid.")]
        public IList<string> IgnoredProperties
        {
            get { return (IList<string>)GetValue(IgnoredPropertiesProperty); }
            // Like IgnoredCategories, a new list has no effect until the properties are loaded or
            // refreshed again.
            set { SetValue(IgnoredPropertiesProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty InnerLeftMarginProperty;
        /// 
        /// Gets or sets the width of the left-side empty margin (where the sub-property expander buttons are).
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("The width of the space between the property grid's left and the beginning of the item headers. This area is where the expand buttons are located.")]
        public double InnerLeftMargin
        {
            get { return (double)GetValue(InnerLeftMarginProperty); }
            // Default 20 device-independent pixels; no change callback is registered, so only
            // elements that bind to it react.
            set { SetValue(InnerLeftMarginProperty, value); }
        }

        /// 
        /// Identifies the  dependency property key.
        /// 
        public static readonly DependencyPropertyKey IsActivePropertyKey;
        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty IsActiveProperty;
        /// 
        /// Gets whether the property grid has focus.
        /// 
        [Browsable(false)]
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            // Private setter through the read-only key; only OnIsKeyboardFocusWithinChanged
            // assigns it.
            private set { SetValue(IsActivePropertyKey, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty IsSelectionFocusAwareProperty;
        /// 
        /// Gets or sets whether the selected item's highlight color is a different color when the property grid is not focused.
        /// 
        [Category("PropertyGrid")]
        [Browsable(true)]
        [Description("When true, the selected item's highlight color is a different color when the property grid does not have focus.")]
        public bool IsSelectionFocusAware
        {
            get { return (bool)GetValue(IsSelectionFocusAwareProperty); }
            // Default true; only read by the template or items through this property, with no
            // callback here.
            set { SetValue(IsSelectionFocusAwareProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty IsLockedProperty;
        /// 
        /// Gets or sets whether the properties can be edited.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("When true, none of the properties are editable.")]
        public bool IsLocked
        {
            get { return (bool)GetValue(IsLockedProperty); }
            // SetCurrentValue keeps a binding on IsLocked when code sets it.
            set { SetCurrentValue(IsLockedProperty, value); }
        }

        /// 
        /// Identifies the PropertyItemContextMenu dependency property.
        /// 
        public static readonly DependencyProperty PropertyItemContextMenuProperty;
        /// 
        /// Called by PropertyGridItem to get the PropertyGrid's PropertyItemContextMenu.  It attempts to start with
        /// the PropertyGrid's) property of that name, and if that value isn't set, it creates a default context menu and assigns it.
        /// This is done to give each Property its
        /// own context menu because a context menu template's content can only be used in one tree at a time.
        /// 
        [Browsable(false)]
        public ContextMenu PropertyItemContextMenu
        {
            get
            {
                // A null value is returned as is when IsUnsetValue says the property was set on
                // purpose, so explicitly setting null is not replaced by the default menu.
                ContextMenu returnValue = (ContextMenu)GetValue(PropertyItemContextMenuProperty);
                if (returnValue != null || !PropertyItemContextMenuProperty.IsUnsetValue(this, true))
                {
                    return returnValue;
                }
                // Only when nothing has been set is the default menu built; it is stored with
                // SetCurrentValue, which runs the change callback that binds its DataContext to
                // SelectedProperty, and later reads return the same instance.
                returnValue = CreateDefaultPropertyItemContextMenu();
                this.SetCurrentValue(PropertyItemContextMenuProperty, returnValue);
                return returnValue;
            }
            set { this.SetCurrentValue(PropertyItemContextMenuProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty PropertyValidatorProperty;
        /// 
        /// Gets or sets an implementation of IPropertyGridPropertyValidator which is used to validate property values.
        /// 
        [Browsable(false)]
        public IPropertyGridPropertyValidator PropertyValidator
        {
            get { return (IPropertyGridPropertyValidator)GetValue(PropertyValidatorProperty); }
            // No callback is registered; editors read the validator from here when they validate
            // values.
            set { SetValue(PropertyValidatorProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty SelectedObjectProperty;
        /// 
        /// Gets or sets the object to query properties from.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("The object which the property grid is bound to and who's properties are being edited.")]
        public object SelectedObject
        {
            get
            {
                // Setting it triggers HandleSelectedObjectChanged, which reloads the properties
                // and raises SelectedObjectChanged.
                return GetValue(SelectedObjectProperty);
            }
            set { SetValue(SelectedObjectProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty SelectedObjectsProperty;
        /// 
        /// Gets or sets the list of objects to query the properties from.
        /// 
        [Browsable(false)]
        public IList SelectedObjects
        {
            get { return (IList)GetValue(SelectedObjectsProperty); }
            // If the list implements INotifyCollectionChanged, later changes to its content also
            // reload the properties, batched by HandleSelectedObjectsCollectionChanged.
            set { SetValue(SelectedObjectsProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty SelectedPropertyProperty;
        /// 
        /// Gets or sets the property which is selected in the property grid.
        /// 
        [Browsable(false)]
        public PropertyGridProperty SelectedProperty
        {
            get { return (PropertyGridProperty)GetValue(SelectedPropertyProperty); }
            // Setting this also updates IsSelected on both the old and new property and moves the
            // row context menu between their containers.
            set { SetValue(SelectedPropertyProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowAdvancedPropertiesButtonProperty;
        /// 
        /// Gets or sets whether the advanced properties button is shown.
        /// 
        [Category("PropertyGrid")]
        [Description("Specifies whether the built-in advanced properties button is shown.")]
        [Browsable(true)]
        public bool ShowAdvancedPropertiesButton
        {
            get { return (bool)GetValue(ShowAdvancedPropertiesButtonProperty); }
            // Shared with PropertyGridItem through AddOwner, so items and the grid read one
            // identifier.
            set { SetValue(ShowAdvancedPropertiesButtonProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowAttachedDependencyPropertiesProperty;
        /// 
        /// Gets or sets whether attached dependency properties are shown.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("Specifies whether attached dependency properties should be shown.")]
        public bool ShowAttachedDependencyProperties
        {
            get { return (bool)GetValue(ShowAttachedDependencyPropertiesProperty); }
            // Default false; each change reloads the properties with Properties.Load.
            set { SetValue(ShowAttachedDependencyPropertiesProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowCategoriesProperty;
        /// 
        /// Gets or sets whether properties are displayed in categories or not.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("Specifies whether properties are displayed in categories.")]       
        public bool ShowCategories
        {
            get { return (bool)GetValue(ShowCategoriesProperty); }
            // Setting this rebuilds the view's grouping and sort descriptions; the categorized
            // tool bar radio button is bound two-way to it.
            set { SetValue(ShowCategoriesProperty, value); }
        }
        
        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowHelpPanelProperty;
        /// 
        /// Gets or sets whether the help panel is shown.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("Specifies whether the help panel is shown.")]
        public bool ShowHelpPanel
        {
            get { return (bool)GetValue(ShowHelpPanelProperty); }
            // Default true; read by the template, no callback here.
            set { SetValue(ShowHelpPanelProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowReadOnlyPropertiesProperty;
        /// 
        /// Gets or sets whether properties which are read only be shown.
        /// 
        [Description("Specifies whether read-only properties are shown.")]
        [Browsable(true)]
        [Category("PropertyGrid")]
        public bool ShowReadOnlyProperties
        {
            get { return (bool)GetValue(ShowReadOnlyPropertiesProperty); }
            // Default false; each change refreshes the loaded properties through
            // RefreshProperties, which does nothing before the control is loaded.
            set { SetValue(ShowReadOnlyPropertiesProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowSearchBoxProperty;
        /// 
        /// Gets or sets whether the search box in the tool bar is shown.
        /// 
        [Description("Specifies whether the search box is shown.")]
        [Browsable(true)]
        [Category("PropertyGrid")]
        public bool ShowSearchBox
        {
            get { return (bool)GetValue(ShowSearchBoxProperty); }
            // Each change adds or removes the tool bar's separator and search box pair.
            set { SetValue(ShowSearchBoxProperty, value); }
        }
        
        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowSubPropertiesProperty;
        /// 
        /// Gets or sets whether sub properties are shown.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("Specifies whether sub properties are included.")]
        public bool ShowSubProperties
        {
            get { return (bool)GetValue(ShowSubPropertiesProperty); }
            // Default true; each change refreshes the loaded properties, limited in depth by
            // MaxSubPropertyLevel.
            set { SetValue(ShowSubPropertiesProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowToolTipsProperty;
        /// 
        /// Gets or sets whether the tool tips for properties are shown.
        /// 
        [Description("Specifies whether the default tool tips should be shown.")]
        [Browsable(true)]
        [Category("PropertyGrid")]
        public bool ShowToolTips
        {
            get { return (bool)GetValue(ShowToolTipsProperty); }
            // Default true; read by the items, with no callback here.
            set { SetValue(ShowToolTipsProperty, value); }
        }
        
        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty ShowToolBarProperty;
        /// 
        /// Gets or sets whether the tool bar is shown.
        /// 
        [Browsable(true)]
        [Category("PropertyGrid")]
        [Description("Specifies whether to show the tool bar.")]
        public bool ShowToolBar
        {
            get { return (bool)GetValue(ShowToolBarProperty); }
            // Default true; read by the template, with no callback here.
            set { SetValue(ShowToolBarProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty SortPropertiesProperty;
        /// 
        /// Gets or sets whether the properties are sorted by name when ShowCategories is true.
        /// 
        public bool SortProperties
        {
            get { return (bool)GetValue(SortPropertiesProperty); }
            // Default true; like ShowCategories, a change rebuilds the sort descriptions, and
            // SetCurrentValue keeps any binding.
            set { SetCurrentValue(SortPropertiesProperty, value); }
        }

        /// 
        /// Identifies the  dependency property.
        /// 
        public static readonly DependencyProperty VisualStyleProperty;
        /// 
        /// Gets or sets the visual style
        /// 
        [Description("Specifies the Visual Style.")]
        [Browsable(true)]
        [Category("PropertyGrid")]
        public VisualStyle VisualStyle
        {
            get { return (VisualStyle)GetValue(VisualStyleProperty); }
            // The change callback passes each new value to VisualStyleManager.SetVisualStyle for
            // this grid.
            set { SetValue(VisualStyleProperty, value); }
        }

        #endregion // end of region Bindable

        #endregion

        #region Template

        /// 
        /// Called when the control template is applied.
        /// 
        public override void OnApplyTemplate()
        {
            // Calls the base first so template parts exist before they are looked up below.
            base.OnApplyTemplate();

            // The named template part is tried first; if absent, the first
            // PropertyGridItemsControl anywhere below the grid is used, and if neither exists the
            // template cannot be used and an exception is thrown.
            this.PropertyItemsControl = this.GetTemplateChild("PropertyItemsControl") as PropertyGridItemsControl;
            if (this.PropertyItemsControl == null)
                this.PropertyItemsControl = VisualTreeExtensions.GetFirstDescendent<PropertyGridItemsControl>(this, null);
            if (this.PropertyItemsControl == null)
                throw new InvalidOperationException("An instance of PropertyGridItemsControl must be present in the Template.");

            // A default GroupStyle is added only when the template gave none, so a template's own
            // GroupStyle wins; HidesIfEmpty hides category groups whose properties are all
            // filtered out.
            if (this.PropertyItemsControl.GroupStyle.Count == 0)
            {
                this.PropertyItemsControl.GroupStyle.Add(new GroupStyle
                {
                    HidesIfEmpty = true,
                    ContainerStyle = this.TryFindResource(CategoryGroupItemStyleKey) as Style
                });
            }

            // The search box is added here as well as from the ShowSearchBox callback, because the
            // property may already be true from its initial value; AddSearchBoxToToolbar skips
            // adding a second box.
            if (this.ShowSearchBox)
                this.AddSearchBoxToToolbar();

            // The grouping and sorting are set before LoadProperties so the first load is already
            // shown in its final order.
            this.SetGroupAndSortDescriptions();
            this.SetupHelpPanelHeightMonitoring();
            // LoadProperties returns early until PropertyItemsControl is set, so this call, made
            // last, is the first real load for a grid whose SelectedObject was set before the
            // template was applied.
            this.LoadProperties();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Set when a context menu starts opening inside the grid and read once by the next
        /// keyboard-focus change, so the grid stays marked active while the menu is up.
        /// </summary>
        private bool _IsContextMenuOpeningWithin;
        /// 
        /// Handles keyboard focus changes.
        /// 
        /// An  that contains the event data.
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // Example: a context menu opens, the flag becomes true, keyboard focus leaves the grid
            // with NewValue false, and IsActive still comes out true.
            IsActive = (bool)e.NewValue || this._IsContextMenuOpeningWithin;
            // Cleared after each focus change so the flag only covers the single focus change that
            // follows the menu opening.
            this._IsContextMenuOpeningWithin = false; // <-- clear if ContextMenu is opening
        }

        /// 
        /// Called before the ContextMenuOpening event occurs.
        /// 
        /// The c0ntext menu event's data.
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);
            // Only sets the flag; the base handler runs first and the effect appears on the next
            // keyboard focus change.
            this._IsContextMenuOpeningWithin = true;
        }

        #endregion

        #region Extendability members

        /// 
        /// Called when selected object is changed.
        /// 
        protected virtual void OnSelectedObjectChanged()
        {
            // Raised with the grid as the source, so bubbling handlers can tell which grid's
            // selection changed.
            RoutedEventArgs eventArgs = new RoutedEventArgs(SelectedObjectChangedEvent, this);
            RaiseEvent(eventArgs);
        }

        /// 
        /// Called when selected objects list is changed.
        /// 
        protected virtual void OnSelectedObjectsChanged()
        {
            // Virtual so derived grids can react before or instead of raising
            // SelectedObjectsChanged.
            RoutedEventArgs eventArgs = new RoutedEventArgs(SelectedObjectsChangedEvent, this);
            RaiseEvent(eventArgs);
        }

        #endregion

        #region Public methods

        /// 
        /// Finds container associated with specified property.
        /// 
        /// 
        /// 
        /// 
        public PropertyGridItem FindContainer(PropertyGridProperty property, bool waitForContainersToLoad = false)
        {
            // Before the template has been applied there is no items control and so no container
            // to find.
            if (this.PropertyItemsControl == null)
                return null;

            // Counts retries; with waitForContainersToLoad the loop runs at most twice, and each
            // failed pass waits once for the dispatcher to reach ContextIdle.
            int i = 0;
            PropertyGridItem itemContainer;
            do
            {
                // A top-level property has a container straight from the generator; a sub-property
                // does not, so on a miss each top-level item is asked to search its own children.
                itemContainer = this.PropertyItemsControl.ItemContainerGenerator.ContainerFromItem(property) as PropertyGridItem;
                if (itemContainer == null)
                {
                    // GetPropertyGridItems is called without waiting, so only containers already
                    // generated are searched here.
                    foreach (PropertyGridItem item in GetPropertyGridItems())
                    {
                        itemContainer = item.FindContainer(property);
                        if (itemContainer != null)
                            break;
                    }
                }
                if (itemContainer == null)
                {
                    // Waiting for ContextIdle lets pending layout and container generation run,
                    // which is what can make a container appear for the second pass.
                    if (waitForContainersToLoad)
                        DispatcherHelper.WaitForPriority(DispatcherPriority.ContextIdle);
                }
            } while (itemContainer == null && waitForContainersToLoad && i++ == 0);

            return itemContainer;
        }

        /// 
        /// Gets the top-level PropertyGridItem objects in the property grid.
        /// 
        /// 
        public IEnumerable<PropertyGridItem> GetPropertyGridItems(bool waitForContainersToLoad = false)
        {
            // Nothing is yielded before the control is loaded; because this is an iterator, the
            // IsLoaded check runs when enumeration starts, not when the method is called.
            if (this.IsLoaded)
            {
                // At most one wait is spent for the whole enumeration, on the first index with no
                // container; later gaps are just skipped.
                bool waited = false;
                for (int i = 0; i < this.PropertyItemsControl.Items.Count; i++)
                {
                    // Containers are looked up by index in the items control's item order, so the
                    // sequence follows the current sorting, grouping and filtering.
                    PropertyGridItem item = this.PropertyItemsControl.ItemContainerGenerator.ContainerFromIndex(i) as PropertyGridItem;
                    if (item == null)
                    {
                        if (waitForContainersToLoad && !waited)
                        {
                            waited = true;
                            DispatcherHelper.WaitForPriority(DispatcherPriority.ContextIdle);
                            item = this.PropertyItemsControl.ItemContainerGenerator.ContainerFromIndex(i) as PropertyGridItem;
                        }
                    }
                    if (item != null)
                        yield return item;
                }
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Converts a drag of the column divider into a change of FirstColumnWidth, keeping the
        /// unit the current value is in.
        /// </summary>
        internal void AdjustFirstColumnWidth(double changeInPixels)
        {
            double newWidth = changeInPixels;

            double currentWidth = this.FirstColumnWidth;
            // Example for the fraction case: width 0.5, ActualWidth 400 and a drag of 40 pixels
            // give 40 / 400 = 0.1, so the new width is 0.6; for a pixel width of 150 the same drag
            // gives 190.
            if (currentWidth <= 1)
            {
                var actualNonMarginWidth = this.ActualWidth;
                newWidth = changeInPixels / actualNonMarginWidth;
            }
            else
            {
                // Leave current width the same because the user is setting the width in pixels when FirstColumnWidth isn't a percent
            }
            // Writing through the property setter triggers HandleFirstColumnWidthChanged, which
            // moves the grid line to match.
            this.FirstColumnWidth += newWidth;
        }

        /// <summary>
        /// Finds the last row of the same category that follows the given top-level row, stopping
        /// at a category change or at a row with no container.
        /// </summary>
        internal PropertyGridItem GetLastItemInCategory(PropertyGridItem reference)
        {
            // Sub-properties and rows without a property have no place in the top-level category
            // order, so null is returned for them.
            if (reference.Property == null || reference.Property.IsSubProperty)
                return null;
            // The search starts at the reference row's position in the items, so rows of the same
            // category listed before it are not looked at.
            int index = this.PropertyItemsControl.Items.IndexOf(reference.Property);
            PropertyGridItem returnValue = reference;
            // Example: items A, B, C in category Layout then D in Brush, starting from A: B and C
            // match, D stops the walk, and C is returned.
            while (index < this.PropertyItemsControl.Items.Count - 1)
            {
                PropertyGridItem tempPropertyItem = this.PropertyItemsControl.ItemContainerGenerator.ContainerFromIndex(index + 1) as PropertyGridItem;
                // A row with no container stops the walk, so returnValue stays the last generated
                // row reached.
                if (tempPropertyItem == null || tempPropertyItem.Property.Category != reference.Property.Category)
                {
                    break;
                }
                returnValue = tempPropertyItem;
                index++;
            }
            return returnValue;
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Applies a stored HelpPanelHeight to the help panel once, then records every later size
        /// of the panel back into HelpPanelHeight.
        /// </summary>
        void SetupHelpPanelHeightMonitoring()
        {
            // A template without a part named HelpPanel simply gets no height tracking.
            var helpPanel = this.GetTemplateChild("HelpPanel") as Control;
            if (helpPanel == null)
                return;

            // The stored height is forced only when there is a GridSplitter to release it; with no
            // splitter the panel keeps its layout height.
            if (!double.IsNaN(this.HelpPanelHeight))
            {
                var gridSplitter = this.GetTemplateChild("GridSplitter") as GridSplitter;
                if (gridSplitter != null)
                {
                    // The handler is declared before it is assigned so the lambda can remove
                    // itself on the first drag.
                    DragDeltaEventHandler dragHandler = null;
                    dragHandler = (a, b) =>
                    {
                        gridSplitter.DragDelta -= dragHandler;
                        // Clearing the local height on the first drag hands the sizing back to the
                        // splitter; with the explicit height still set the drag would not resize
                        // the panel freely.
                        helpPanel.ClearValue(HeightProperty);
                    };
                    gridSplitter.DragDelta += dragHandler;
                    // Example: HelpPanelHeight 80 makes the panel 80 high until the user first
                    // drags the splitter.
                    helpPanel.Height = this.HelpPanelHeight;
                }
            }

            // Every size change, including the one caused by the line above, is stored, so the
            // property always reflects the panel's last measured height.
            helpPanel.SizeChanged += (s, e) => this.HelpPanelHeight = e.NewSize.Height;
        }

        /// <summary>
        /// Makes PropertyDefinitions mirror the custom list: the old list's notifications are
        /// unhooked, the definitions are emptied, and the new list's items are copied in and its
        /// notifications hooked.
        /// </summary>
        void HandleCustomPropertyDefinitionsChanged(IList<PropertyDefinition> oldCustomDefinitions, IList<PropertyDefinition> newCustomDefinitions)
        {
            if (oldCustomDefinitions != null)
            {
                var tempNotifyCollectionChanged = oldCustomDefinitions as INotifyCollectionChanged;
                if (tempNotifyCollectionChanged != null)
                    tempNotifyCollectionChanged.CollectionChanged -= this.HandleCustomPropertyDefinitionsCollectionChanged;
                // Clear raises a Reset notification, which the PropertyDefinitions handler
                // ignores, so logical children adopted by the grid are detached here first.
                foreach (PropertyDefinition propertyDefinition in this.PropertyDefinitions)
                {
                    if (LogicalTreeHelper.GetParent(propertyDefinition) == this)
                        this.RemoveLogicalChild(propertyDefinition);
                }
                // This also removes the String definition the getter seeded, so once a list has
                // been replaced the definitions hold only the custom items.
                this.PropertyDefinitions.Clear();
            }
            // Items are added one by one so the PropertyDefinitions handler adopts each one as a
            // logical child.
            if (newCustomDefinitions != null)
            {
                foreach (PropertyDefinition propertyDefinition in newCustomDefinitions)
                {
                    this.PropertyDefinitions.Add(propertyDefinition);
                }
                // Only lists that raise INotifyCollectionChanged are tracked for later changes;
                // for a plain list, items added later are not seen until the whole list is set
                // again.
                var tempIncc = newCustomDefinitions as INotifyCollectionChanged;
                if (tempIncc != null)
                    tempIncc.CollectionChanged += this.HandleCustomPropertyDefinitionsCollectionChanged;
            }
        }

        /// <summary>
        /// Passes single adds and removes of the custom list straight on to PropertyDefinitions and
        /// handles any other change by rebuilding from scratch.
        /// </summary>
        void HandleCustomPropertyDefinitionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // OfType skips entries that are not PropertyDefinition objects.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (PropertyDefinition propDef in e.NewItems.OfType<PropertyDefinition>())
                {
                    this.PropertyDefinitions.Add(propDef);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (PropertyDefinition propDef in e.OldItems.OfType<PropertyDefinition>())
                {
                    this.PropertyDefinitions.Remove(propDef);
                }
            }
            else
            {
                // For Replace, Move or Reset, passing the same list as old and new unhooks and
                // rehooks it and rebuilds PropertyDefinitions from its current content; after a
                // Clear of the custom list the definitions end up empty.
                this.HandleCustomPropertyDefinitionsChanged(this.CustomPropertyDefinitions, this.CustomPropertyDefinitions);
            }
        }

        /// <summary>
        /// Before the template is applied there is no items control, so the change is just kept in
        /// the property until the grid is shown.
        /// </summary>
        void HandleFirstColumnWidthChanged()
        {
            if (this.PropertyItemsControl != null)
                this.PropertyItemsControl.RefreshGridLinePosition();
        }

        void HandleFilterChanged(string newFilter)
        {
            // Filtering goes through the default view of the Properties collection, the same view
            // that SetGroupAndSortDescriptions configures.
            ICollectionView myDataView = CollectionViewSource.GetDefaultView(this.Properties);
            // The predicate is installed only once; later non-blank filters reuse it because
            // DoFilter reads the current Filter text each time.
            if (!string.IsNullOrWhiteSpace(newFilter))
            {
                if (myDataView.Filter == null)
                    myDataView.Filter = this.DoFilter;
            }
            else
                myDataView.Filter = null;

            // Refresh is required even when the predicate is unchanged, because the view does not
            // re-run its filter on its own when the Filter text changes.
            myDataView.Refresh();
        }

        /// <summary>
        /// Callable before the template is applied, since ToolBarItems is created on demand.
        /// </summary>
        void HandleShowSearchBoxChanged(bool show)
        {
            if (show)
                this.AddSearchBoxToToolbar();
            else
                this.RemoveSearchBoxFromToolBar();
        }

        /// <summary>
        /// Removes the separator and search box that AddSearchBoxToToolbar added, found by their
        /// names; either one is skipped if missing.
        /// </summary>
        void RemoveSearchBoxFromToolBar()
        {
            var tempToolBarItems = this.ToolBarItems;
            if (tempToolBarItems == null)
                return;
            // The items are found by name rather than kept in fields, so removing works however
            // many times the box was shown and hidden.
            var tempSearchBoxSeparator = tempToolBarItems.OfType<Separator>().FirstOrDefault(t => t.Name == "SearchBoxSeparator");
            if (tempSearchBoxSeparator != null)
                tempToolBarItems.Remove(tempSearchBoxSeparator);
            var tempSearchBox = tempToolBarItems.OfType<TextBox>().FirstOrDefault(t => t.Name == "SearchBox");
            if (tempSearchBox != null)
                tempToolBarItems.Remove(tempSearchBox);
        }

        /// <summary>
        /// Adds a separator and a search box to the tool bar unless a box named SearchBox is
        /// already there.
        /// </summary>
        void AddSearchBoxToToolbar()
        {
            var tempToolBarItems = this.ToolBarItems;
            if (tempToolBarItems == null)
                return;
            // This check makes the method safe to call from both OnApplyTemplate and the
            // ShowSearchBox callback.
            var tempSearchBox = tempToolBarItems.OfType<TextBox>().FirstOrDefault(t => t.Name == "SearchBox");
            if (tempSearchBox != null)
                return; // already added
            // FindResource below throws if the search box style is missing, so the theme must
            // define SearchTextBoxStyleKey.
            tempToolBarItems.Add(new Separator { Name = "SearchBoxSeparator" });
            var newSearchBox = new TextBox { Name = "SearchBox", HorizontalAlignment = HorizontalAlignment.Stretch, Style = this.FindResource(SearchTextBoxStyleKey) as Style } ;
            // Each keystroke copies the box's text into Filter, which re-runs filtering; clearing
            // the text removes the filter.
            newSearchBox.TextChanged += (a, b) => Filter = newSearchBox.Text;
            tempToolBarItems.Add(newSearchBox);
        }

        /// <summary>
        /// Fills the new tool bar with a categorized and an alphabetical radio button sharing one
        /// group.
        /// </summary>
        void CreateDefaultToolBarItems()
        {
            var tempToolBarItems = this.ToolBarItems;
            // The grid's hash code goes into the group name so the radio buttons of two grids
            // under the same root do not act as one group.
            var groupName = "SortBy" + GetHashCode();
            var categorizedRadioButton = new RadioButton
            {
                GroupName = groupName,
                Content = CreateImage("pack://application:,,,/DevComponents.WPF.Controls;component/Themes/Images/CategorySort.png"),
                HorizontalAlignment = HorizontalAlignment.Left
            };
            // The categorized button is bound two-way to ShowCategories; checking the alphabetical
            // button unchecks it through the radio group, which sets ShowCategories to false.
            categorizedRadioButton.Bind(ToggleButton.IsCheckedProperty, this, "ShowCategories", BindingMode.TwoWay);
            var alphabeticalRadioButton = new RadioButton
            {
                GroupName = groupName,
                Content = CreateImage("pack://application:,,,/DevComponents.WPF.Controls;component/Themes/Images/AlphabeticalSort.png"),
                HorizontalAlignment = HorizontalAlignment.Left
            };
            tempToolBarItems.Add(categorizedRadioButton);
            tempToolBarItems.Add(alphabeticalRadioButton);
        }

        /// <summary>
        /// Builds a 16-pixel-wide icon from a pack URI for the tool bar buttons.
        /// </summary>
        static Image CreateImage(string url)
        {
            var tempSource = new BitmapImage();
            tempSource.BeginInit();
            tempSource.UriSource = new Uri(url, UriKind.Absolute);
            // Decoding at 16 pixels wide keeps only a small bitmap in memory, and Stretch.None
            // with the same width shows it without scaling.
            tempSource.DecodePixelWidth = 16;
            tempSource.EndInit();
            var image = new Image
                        {
                            Source = tempSource, Width = 16, Stretch = Stretch.None, SnapsToDevicePixels = true
                        };
            return image;
        }

        /// <summary>
        /// Rebuilds grouping and sorting of the properties view from ShowCategories and
        /// SortProperties.
        /// </summary>
        void SetGroupAndSortDescriptions()
        {
            // The default view is shared by all users of the Properties collection, so grouping
            // and filtering set here apply wherever that view is shown.
            ICollectionView myDataView = CollectionViewSource.GetDefaultView(this.Properties);

            //remove any currently defined sorting
            myDataView.SortDescriptions.Clear();
            // Clearing first keeps repeated calls from stacking up duplicate group or sort
            // descriptions.
            myDataView.GroupDescriptions.Clear();

            // Categories are sorted by CategorySortString before any property sort, so properties
            // are ordered within their category group.
            if (this.ShowCategories)
            {
                myDataView.GroupDescriptions.Add(new PropertyGroupDescription("Category"));
                myDataView.SortDescriptions.Add(new SortDescription("CategorySortString", ListSortDirection.Ascending));
            }
            // Example: with both flags false the view has no sort and shows properties in
            // collection order; with only SortProperties true it is a flat list ordered by
            // SortString.
            if (this.SortProperties)
            {
                myDataView.SortDescriptions.Add(new SortDescription("SortString", ListSortDirection.Ascending));
            }
        }

        /// <summary>
        /// Filter predicate for the properties view; a property passes when the filter is blank,
        /// when it has no display name, or when its display name contains the filter text.
        /// </summary>
        bool DoFilter(object value)
        {
            var prop = (PropertyGridProperty)value;
            string text = this.Filter;

            if (string.IsNullOrWhiteSpace(text))
                return true;

            // Properties without a display name are always kept, since there is no text to match
            // against.
            if (prop.DisplayName == null)
                return true;

            // Ordinal, case-insensitive search: the filter back matches Background and
            // FallbackValue alike.
            return prop.DisplayName.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Loading runs before the event so that event handlers see the new properties.
        /// </summary>
        void HandleSelectedObjectChanged()
        {
            LoadProperties();
            OnSelectedObjectChanged();
        }

        /// <summary>
        /// Moves the collection-change subscription from the old list to the new one so only the
        /// current list can trigger reloads.
        /// </summary>
        void HandleSelectedObjectsChanged(IEnumerable oldList, IEnumerable newList)
        {
            if (oldList != null)
            {
                var tempIncc = oldList as INotifyCollectionChanged;
                if (tempIncc != null)
                    tempIncc.CollectionChanged -= this.HandleSelectedObjectsCollectionChanged;
            }
            // Lists that do not implement INotifyCollectionChanged are still used, but only
            // replacing the whole list reloads the properties.
            if (newList != null)
            {
                var tempIncc = newList as INotifyCollectionChanged;
                if (tempIncc != null)
                    tempIncc.CollectionChanged += this.HandleSelectedObjectsCollectionChanged;
            }

            // Here the reload comes before the event, the reverse of the batched path in
            // HandleSelectedObjectsCollectionChanged.
            LoadProperties();
            OnSelectedObjectsChanged();
        }

        /// <summary>
        /// True while a batched reload is queued on the dispatcher; further list changes in that
        /// window are absorbed by the same reload.
        /// </summary>
        private bool _SelectedObjectsChanging;
        /// <summary>
        /// Collapses a burst of list changes into one reload. Example: five items added in a row
        /// queue a single ContextIdle callback, which raises SelectedObjectsChanged once and
        /// reloads once.
        /// </summary>
        void HandleSelectedObjectsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!this._SelectedObjectsChanging)
            {
                this._SelectedObjectsChanging = true;
                // ContextIdle runs the callback after the current work and layout are done, so
                // every change made in the same burst has already happened.
                this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() =>
                                                                                         {
                                                                                             this._SelectedObjectsChanging = false;
                                                                                             this.OnSelectedObjectsChanged();
                                                                                             this.LoadProperties();
                                                                                         })
                    );
            }
        }

        /// <summary>
        /// Saves any pending edit of the selected property, reloads all properties from the
        /// selection and picks a selected property again.
        /// </summary>
        void LoadProperties()
        {
            // Without the items control the template is not applied yet; OnApplyTemplate calls
            // this again once it is.
            if (this.PropertyItemsControl == null)
                return;

            // The editor's uncommitted value is committed before Load replaces the property
            // objects, otherwise a half-typed edit would be lost.
            if (this.SelectedProperty != null)
            {
                var container = this.FindContainer(this.SelectedProperty);
                if (container != null && container.Editor != null)
                {
                    container.Editor.CommitPendingChanges();
                }
            }
            // Load replaces the contents of Properties; the old SelectedProperty object may no
            // longer be in it, which is why the selection is chosen again next.
            this.Properties.Load();
            this.SetInitialSelectedProperty();
        }

        /// <summary>
        /// Refreshes existing properties after a display switch changes, then scrolls the selected
        /// row back into view.
        /// </summary>
        void RefreshProperties()
        {
            // Before the control is loaded there is nothing shown to refresh; the first load picks
            // the switches up.
            if (this.IsLoaded)
            {
                this.Properties.Refresh();
                this.EnsureSelectedIsInView();
            }
        }

        /// <summary>
        /// Chooses which property is selected after a load, in this order: the property with the
        /// same name as the previous selection, the collection's default property, then the first
        /// visible property.
        /// </summary>
        void SetInitialSelectedProperty()
        {
            PropertyGridProperty newSelectedProperty = null;
            if (this.SelectedProperty != null)
            {
                // Matching is by name, so switching between two objects that both have a Width
                // property keeps Width selected.
                var newProperty = this.Properties[this.SelectedProperty.Name];
                if (newProperty != null)
                    newSelectedProperty = newProperty;
            }
            if (newSelectedProperty == null)
            {
                // Reached when nothing was selected or the new objects lack the old property's
                // name.
                newSelectedProperty = this.Properties.DefaultProperty;
            }
            if (newSelectedProperty == null && this.PropertyItemsControl != null)
            {
                // The last fallback asks the items control; if it has none either,
                // SelectedProperty becomes null.
                newSelectedProperty = this.PropertyItemsControl.FirstVisibleProperty;
            }
            this.SelectedProperty = newSelectedProperty;
        }

        /// <summary>
        /// Handles a row raising Selected: it is scrolled into view even when already selected, and
        /// SelectedProperty is updated only when it changes.
        /// </summary>
        void HandlePropertyGridItemSelected(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the PropertyGridItem that raised the event, which may be a nested
            // sub-property row.
            var item = (PropertyGridItem)e.OriginalSource;
            item.BringIntoView();
            if (this.SelectedProperty == item.Property)
                return;
            // The previous property's flag is cleared before the change so two rows are never
            // shown as selected at once.
            if (this.SelectedProperty != null)
                this.SelectedProperty.IsSelected = false;
            this.SelectedProperty = item.Property;
        }

        /// <summary>
        /// Clears the selection only when the row being unselected is the current one, so a stale
        /// Unselected from another row does not wipe a newer selection.
        /// </summary>
        void HandlePropertyGridItemUnselected(object sender, RoutedEventArgs e)
        {
            var item = (PropertyGridItem)e.OriginalSource;
            if (this.SelectedProperty == item.Property)
                this.SelectedProperty = null;
        }

        /// <summary>
        /// Keeps IsSelected on the property objects in step with SelectedProperty and hands the
        /// shared context menu from the old row to the new row.
        /// </summary>
        void HandleSelectedPropertyChanged(PropertyGridProperty oldSelectedProperty, PropertyGridProperty newSelectedProperty)
        {
            if (oldSelectedProperty != null)
            {
                oldSelectedProperty.IsSelected = false;
                this.SetPropertyItemContextMenu(oldSelectedProperty, true);
            }
            if (newSelectedProperty != null)
            {
                newSelectedProperty.IsSelected = true;
                this.SetPropertyItemContextMenu(newSelectedProperty, false);
            }
        }

        /// <summary>
        /// Puts the grid's row context menu on the header of the property's row, or removes it; a
        /// row with no generated container is skipped.
        /// </summary>
        void SetPropertyItemContextMenu(PropertyGridProperty property, bool clear)
        {
            var tempPropertyGridItem = this.FindContainer(property);
            if (tempPropertyGridItem == null)
                return;
            var headerPresenter = tempPropertyGridItem.HeaderPresenter;
            // The header presenter is preferred so the menu opens over the property name; the
            // whole item is used when the template has no header presenter.
            var element = headerPresenter ?? (FrameworkElement)tempPropertyGridItem;
            if (!clear)
            {
                // A menu already set on the row is left alone, so only rows without their own menu
                // get the shared one; reading PropertyItemContextMenu may create the default menu
                // here.
                if (element.ContextMenu == null)
                    element.ContextMenu = this.PropertyItemContextMenu;
            }
            else if (element.ContextMenu == this.PropertyItemContextMenu)
            {
                // Only the grid's own menu is removed, so a menu that was set on the row in
                // another way survives deselection.
                element.ClearValue(ContextMenuProperty);
            }
        }

        /// <summary>
        /// Scrolls the selected row into view if its container has been generated; otherwise
        /// nothing happens, since the lookup does not wait.
        /// </summary>
        void EnsureSelectedIsInView()
        {
            if (this.SelectedProperty == null)
                return;

            // FindContainer also searches sub-property rows, so a selected sub-property is found
            // as well.
            var selectedPropertyContainer = this.FindContainer(this.SelectedProperty);
            if (selectedPropertyContainer != null)
                selectedPropertyContainer.BringIntoView();
        }

        /// <summary>
        /// Builds the default menu with a single Reset item; its command comes from the menu's
        /// DataContext, which the PropertyItemContextMenu callback binds to SelectedProperty.
        /// </summary>
        ContextMenu CreateDefaultPropertyItemContextMenu()
        {
            var resetMenuItem = new MenuItem { Header = "Reset" };
            // The binding has no source, so it resolves ResetCommand on the DataContext the menu
            // item inherits from its ContextMenu.
            var resetBinding = new Binding("ResetCommand");
            resetMenuItem.SetBinding(MenuItem.CommandProperty, resetBinding);

            return new ContextMenu { Items = { resetMenuItem } };
        }

        #endregion

    }
}
