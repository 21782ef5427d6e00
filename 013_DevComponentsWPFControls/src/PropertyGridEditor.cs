/*
 * A property grid uses this control to edit one property row. Value is bound two-way to the row's
 * PropertyGridProperty.Value. ValueString is bound to Value through the editor descriptor's string
 * converter. Both bindings use explicit update triggers, so typed text and picked values stay
 * pending until CommitPendingChanges pushes them or ClearPendingChanges reloads them, and the
 * _ValueDirty and _ValueStringDirty flags track which side holds the edit. Which of
 * DropDownTemplate, InRowTemplate and DialogWindowType are set decides what the toggle button
 * does: open a popup, show in-row content in a host owned by a PropertyGridItem, or show a modal
 * window. That mode and the open state are mirrored into three visual state groups. Nearly all
 * state and binding work waits until OnApplyTemplate has run and ParentItem is set.
 */
namespace DevComponents.WPF.Controls {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.ComponentModel;

    /// <summary>
    /// Used to generate editors for the properties of a <see cref="PropertyGrid"/>. This class is
    /// intended for framework use.
    /// </summary>
    [DesignTimeVisible(false)]
    [TemplateVisualState(GroupName = "CommonStates", Name = "MouseOver")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "ParentSelected")]
    [TemplateVisualState(GroupName = "EditorModeStates", Name = "EditBoxWithToggleButton")]
    [TemplateVisualState(GroupName = "EditorModeStates", Name = "FullEditBox")]
    [TemplateVisualState(GroupName = "EditorModeStates", Name = "FullToggleButton")]
    [TemplateVisualState(GroupName = "EditorStates", Name = "DroppedDown")]
    [TemplateVisualState(GroupName = "EditorStates", Name = "DroppedDownUnpinned")]
    [TemplateVisualState(GroupName = "EditorStates", Name = "InRow")]
    [TemplateVisualState(GroupName = "EditorStates", Name = "InRowPinned")]
    [TemplateVisualState(GroupName = "EditorStates", Name = "InCategory")]
    [TemplateVisualState(GroupName = "EditorStates", Name = "NormalState")]
    [TemplatePart(Name = "ToggleButton", Type = typeof(System.Windows.Controls.Primitives.ToggleButton))]
    [TemplatePart(Name = "Popup", Type = typeof(System.Windows.Controls.Primitives.Popup))]
    public class PropertyGridEditor : Control {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridEditor"/> class.
        /// </summary>
        public PropertyGridEditor() {
            // EnsureInRowContent runs at ApplicationIdle priority, after pending layout and
            // binding work queued at higher priorities, so the template parts, ParentItem and the
            // bindings already exist when it decides whether to show in-row content.
            this.Loaded += (a, b) => this.Dispatcher.BeginInvoke(new Action(EnsureInRowContent), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            // Validation.Error bubbles. This handler therefore sees errors raised by the editor's
            // own bindings, which all set NotifyOnValidationError, as well as errors from elements
            // inside its template.
            AddHandler(Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleValidationErrorEvent));
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the <see cref="PropertyGridProperty"/> has changed.
        /// </summary>
        public event RoutedEventHandler PropertyValueChanged {
            // The three CLR events only forward to the routed event store, so handlers can equally
            // be attached on any ancestor, such as the grid, because all three events bubble.
            add { AddHandler(PropertyValueChangedEvent, value); }
            remove { RemoveHandler(PropertyValueChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when the <see cref="PropertyGridProperty"/> value is changing.
        /// </summary>
        public event RoutedEventHandler PropertyValueChanging {
            add { AddHandler(PropertyValueChangingEvent, value); }
            remove { RemoveHandler(PropertyValueChangingEvent, value); }
        }

        /// <summary>
        /// Occurs when the user pressed ESC to cancel the edit operation.
        /// </summary>
        public event RoutedEventHandler EditEscaped {
            add { AddHandler(EditEscapedEvent, value); }
            remove { RemoveHandler(EditEscapedEvent, value); }
        }

        /// <summary>
        /// Identifies the <see cref="PropertyValueChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyValueChangedEvent = EventManager.RegisterRoutedEvent("PropertyValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGridEditor));
        /// <summary>
        /// Identifies the <see cref="PropertyValueChanging"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyValueChangingEvent = EventManager.RegisterRoutedEvent("PropertyValueChanging", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGridEditor));
        /// <summary>
        /// Identifies the <see cref="EditEscaped"/> routed event.
        /// </summary>
        public static readonly RoutedEvent EditEscapedEvent = EventManager.RegisterRoutedEvent("EditEscaped", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGridEditor));
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the property associated with the editor.
        /// </summary>
        public PropertyGridProperty Property {
            // Returns null until the grid assigns ParentItem through the internal setter, so any
            // member that reads Property before that point gets null.
            get {
                // Without a parent item there is no property row to edit, so the editor reports no
                // property rather than throwing.
                if (ParentItem == null) {
                    return null;
                }

                return ParentItem.Property;
            }
        }

        /// <summary>
        /// Gets the item that contains this editor.
        /// </summary>
        internal PropertyGridItem ParentItem { get; set; }

        #region AlwaysShowInCellTemplate
        /// <summary>
        /// Identifies the <see cref="AlwaysShowInCellTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AlwaysShowInCellTemplateProperty = DependencyProperty.Register("AlwaysShowInCellTemplate",
                   typeof(bool), typeof(PropertyGridEditor), new UIPropertyMetadata(false));
        #endregion

        #region CommitOnValueChanged
        /// <summary>
        /// Identifies the <see cref="CommitOnValueChanged"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CommitOnValueChangedProperty = DependencyProperty.Register("CommitOnValueChanged",
                   typeof(bool), typeof(PropertyGridEditor), new FrameworkPropertyMetadata(false));
        #endregion

        #region EnableButtonForReadOnly
        /// <summary>
        /// Identifies the <see cref="EnableButtonForReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EnableButtonForReadOnlyProperty = DependencyProperty.Register("EnableButtonForReadOnly",
                   typeof(bool), typeof(PropertyGridEditor), new FrameworkPropertyMetadata(false));
        #endregion

        #region ErrorNotification
        /// <summary>
        /// Identifies the <see cref="ErrorNotification"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ErrorNotificationProperty = DependencyProperty.Register("ErrorNotification",
                   typeof(ValidationErrorNotificationType), typeof(PropertyGridEditor),
                   new PropertyMetadata(ValidationErrorNotificationType.None, (s, e) => ((PropertyGridEditor)s).HandleErrorHandlingChanged()));
        #endregion

        #region ClickMode
        /// <summary>
        /// Identifies the <see cref="ClickMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ClickModeProperty = ButtonBase.ClickModeProperty.AddOwner(typeof(PropertyGridEditor), new UIPropertyMetadata(ClickMode.Press));
        #endregion

        #region DropDownClosesOnClick
        /// <summary>
        /// Identifies the <see cref="DropDownClosesOnClick"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownClosesOnClickProperty = DependencyProperty.Register("DropDownClosesOnClick",
                   typeof(bool), typeof(PropertyGridEditor), new PropertyMetadata(false));
        #endregion

        #region DropDownTemplate
        /// <summary>
        /// Identifies the <see cref="DropDownTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropDownTemplateProperty = DependencyProperty.Register("DropDownTemplate",
                   typeof(ControlTemplate), typeof(PropertyGridEditor), new PropertyMetadata(null, (s, e) => ((PropertyGridEditor)s).SetToggleButtonIsThreeState()));
        #endregion

        #region InCellTemplate
        /// <summary>
        /// Identifies the <see cref="InCellTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InCellTemplateProperty = DependencyProperty.Register("InCellTemplate",
                   typeof(ControlTemplate), typeof(PropertyGridEditor), new PropertyMetadata(null));
        #endregion

        #region InRowTemplate
        /// <summary>
        /// Identifies the <see cref="InRowTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InRowTemplateProperty = DependencyProperty.Register("InRowTemplate",
                   typeof(ControlTemplate), typeof(PropertyGridEditor), new PropertyMetadata(null, (s, e) => ((PropertyGridEditor)s).SetToggleButtonIsThreeState()));
        #endregion

        #region InRowRelativePosition
        /// <summary>
        /// Identifies the <see cref="InRowRelativePosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InRowRelativePositionProperty = DependencyProperty.Register("InRowRelativePosition",
                   typeof(InRowContentRelativePosition), typeof(PropertyGridEditor), new PropertyMetadata(InRowContentRelativePosition.BelowProperty));
        #endregion

        #region IsInCellEditingEnabled
        /// <summary>
        /// Identifies the <see cref="IsInCellEditingEnabled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInCellEditingEnabledProperty = DependencyProperty.Register("IsInCellEditingEnabled",
                   typeof(bool), typeof(PropertyGridEditor), new PropertyMetadata(true));
        #endregion

        #region IsDialogWindowOpen
        /// <summary>
        /// Identifies the <see cref="IsDialogWindowOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDialogWindowOpenProperty = DependencyProperty.Register("IsDialogWindowOpen",
                   typeof(bool), typeof(PropertyGridEditor), new PropertyMetadata(false, (s, e) => ((PropertyGridEditor)s).HandleIsDialogWindowOpenChanged((bool)e.NewValue)));
        #endregion

        #region DialogWindowType
        /// <summary>
        /// Identifies the <see cref="DialogWindowType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DialogWindowTypeProperty = DependencyProperty.Register("DialogWindowType",
                   typeof(Type), typeof(PropertyGridEditor), new PropertyMetadata(null));
        #endregion

        #region IsDropDownOpen
        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register("IsDropDownOpen",
                   typeof(bool), typeof(PropertyGridEditor), new PropertyMetadata(false));
        #endregion

        #region IsInRowContentVisible
        /// <summary>
        /// Identifies the <see cref="IsInRowContentVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInRowContentVisibleProperty = DependencyProperty.Register("IsInRowContentVisible",
                   typeof(bool), typeof(PropertyGridEditor), new PropertyMetadata(false, (s, e) => ((PropertyGridEditor)s).HandleIsInRowContentVisibleChanged((bool)e.NewValue)));
        #endregion

        #region IsReadOnly
        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly",
                   typeof(bool), typeof(PropertyGridEditor), new FrameworkPropertyMetadata(false));
        #endregion

        #region ToggleButtonVisibility
        /// <summary>
        /// Identifies the <see cref="ToggleButtonVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ToggleButtonVisibilityProperty = DependencyProperty.Register("ToggleButtonVisibility",
                   typeof(Visibility), typeof(PropertyGridEditor), new UIPropertyMetadata(Visibility.Visible));
        #endregion

        #region ToggleButtonIsChecked
        /// <summary>
        /// Identifies the <see cref="ToggleButtonIsChecked"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ToggleButtonIsCheckedProperty = DependencyProperty.Register("ToggleButtonIsChecked",
                   typeof(bool?), typeof(PropertyGridEditor), new UIPropertyMetadata(false, (s, e) => ((PropertyGridEditor)s).HandleToggleButtonIsCheckedChanged((bool?)e.NewValue)));
        #endregion

        #region Value
        /// <summary>
        /// Set by HandleValueChanged once a loaded editor's Value changes. Cleared by a successful
        /// path through CommitPendingChanges or by ClearPendingChanges, and it decides whether
        /// Value is pushed to the property.
        /// </summary>
        private bool _ValueDirty;

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
                   typeof(object), typeof(PropertyGridEditor),
                   new PropertyMetadata(null, (s, e) => ((PropertyGridEditor)s).HandleValueChanged(e.OldValue, e.NewValue), (s, v) => {
                       var editor = (PropertyGridEditor)s;
                       // Coercion of Value keeps the current value whenever the editor is
                       // read-only and its Value still equals the underlying Property.Value. When
                       // IsReadOnly is false, any proposed value passes through unchanged.
                       if (editor.IsReadOnly && object.Equals(editor.Value, editor.Property.Value)) {
                           return editor.Value;
                       }
                       return v;
                   }));

        #endregion

        #region ValueString
        /// <summary>
        /// True while the user's text differs from the text the converter produces for Value and
        /// has not been pushed yet. The ValueString coercion below goes through CoerceValueString,
        /// so text written back during a push can be held off.
        /// </summary>
        private bool _ValueStringDirty;

        /// <summary>
        /// Identifies the <see cref="ValueString"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueStringProperty = DependencyProperty.Register("ValueString",
                   typeof(string), typeof(PropertyGridEditor),
                   new PropertyMetadata(null, (s, e) => ((PropertyGridEditor)s).HandleValueStringChanged((string)e.OldValue, (string)e.NewValue),
                       (s, v) => ((PropertyGridEditor)s).CoerceValueString((string)v)));

        #endregion

        #region AlwaysShowInCellTemplate
        /// <summary>
        /// Gets or sets the AlwaysShowInCellTemplate property. This dependency property
        /// indicates whether to always show the InCellTemplate even in string edit mode.
        /// </summary>
        public bool AlwaysShowInCellTemplate {
            get { return (bool)GetValue(AlwaysShowInCellTemplateProperty); }
            // Most wrappers set through SetCurrentValue, so code that assigns them keeps any
            // binding, style or template value already on the property instead of replacing it
            // with a local value.
            set { SetCurrentValue(AlwaysShowInCellTemplateProperty, value); }
        }

        #endregion

        #region CommitOnValueChanged
        /// <summary>
        /// Gets or sets the CommitOnValueChanged property. This dependency property
        /// indicates whether the <see cref="Value"/> will be auto-committed.
        /// </summary>
        public bool CommitOnValueChanged {
            get { return (bool)GetValue(CommitOnValueChangedProperty); }
            set { SetCurrentValue(CommitOnValueChangedProperty, value); }
        }

        #endregion

        #region EnableButtonForReadOnly
        /// <summary>
        /// Gets or sets the EnableButtonForReadOnly property. This dependency property
        /// indicates whether the button is enabled when readonly is true.
        /// </summary>
        public bool EnableButtonForReadOnly {
            get { return (bool)GetValue(EnableButtonForReadOnlyProperty); }
            // Unlike most wrappers here, this setter uses SetValue, so assigning from code
            // replaces any binding on EnableButtonForReadOnly with a local value.
            set { SetValue(EnableButtonForReadOnlyProperty, value); }
        }

        #endregion

        #region ErrorNotification
        /// <summary>
        /// Gets or sets the ErrorNotification property. This dependency property
        /// indicates the <see cref="ValidationErrorNotificationType"/> used to display validation errors.
        /// </summary>
        public ValidationErrorNotificationType ErrorNotification {
            get { return (ValidationErrorNotificationType)GetValue(ErrorNotificationProperty); }
            set { SetCurrentValue(ErrorNotificationProperty, value); }
        }

        #endregion

        #region ClickMode
        /// <summary>
        /// Gets or sets the ClickMode property.  This dependency property indicates when a ButtonBase.Click event will occur.
        /// </summary>
        public ClickMode ClickMode {
            get { return (ClickMode)GetValue(ClickModeProperty); }
            set { SetCurrentValue(ClickModeProperty, value); }
        }

        #endregion

        #region DialogWindowType
        /// <summary>
        /// Gets or sets the DialogWindowType property. This dependency property
        /// indicates the <see cref="Type"/> of <see cref="Window"/> object displayed when the toggle button is pressed.
        /// </summary>
        public Type DialogWindowType {
            get { return (Type)GetValue(DialogWindowTypeProperty); }
            // SetValue is used here, so an assignment replaces a binding on DialogWindowType.
            // OpenDialogWindow later creates an instance of this type with Activator.
            set { SetValue(DialogWindowTypeProperty, value); }
        }

        #endregion

        #region DropDownClosesOnClick
        /// <summary>
        /// Gets or sets the DropDownClosesOnClick property. This dependency property
        /// indicates whether the drop-down control should close the popup when an item is clicked.
        /// </summary>
        public bool DropDownClosesOnClick {
            get { return (bool)GetValue(DropDownClosesOnClickProperty); }
            set { SetCurrentValue(DropDownClosesOnClickProperty, value); }
        }

        #endregion

        #region DropDownTemplate
        /// <summary>
        /// Gets or sets the DropDownTemplate property. This dependency property
        /// indicates the drop-down control.
        /// </summary>
        public ControlTemplate DropDownTemplate {
            get { return (ControlTemplate)GetValue(DropDownTemplateProperty); }
            set { SetCurrentValue(DropDownTemplateProperty, value); }
        }

        #endregion

        #region InCellTemplate
        /// <summary>
        /// Gets or sets the InCellTemplate property. This dependency property
        /// indicates the template used to display the <see cref="Value"/> when the editor is not in edit mode.
        /// </summary>
        public ControlTemplate InCellTemplate {
            get { return (ControlTemplate)GetValue(InCellTemplateProperty); }
            set { SetCurrentValue(InCellTemplateProperty, value); }
        }

        #endregion

        #region InRowTemplate
        /// <summary>
        /// Gets or sets the InRowTemplate property. This dependency property
        /// indicates the control used to edit the <see cref="Value"/>.
        /// </summary>
        public ControlTemplate InRowTemplate {
            get { return (ControlTemplate)GetValue(InRowTemplateProperty); }
            set { SetCurrentValue(InRowTemplateProperty, value); }
        }

        #endregion

        #region InRowRelativePosition
        /// <summary>
        /// Gets or sets the InRowRelativePosition property. This dependency property
        /// indicates the position of the row content relative to the property row.
        /// </summary>
        public InRowContentRelativePosition InRowRelativePosition {
            get { return (InRowContentRelativePosition)GetValue(InRowRelativePositionProperty); }
            set { SetCurrentValue(InRowRelativePositionProperty, value); }
        }

        #endregion

        #region IsInCellEditingEnabled
        /// <summary>
        /// Gets or sets the IsInCellEditingEnabled property. This dependency property
        /// indicates whether the textbox content of the cell is focus-editable.
        /// </summary>
        public bool IsInCellEditingEnabled {
            get { return (bool)GetValue(IsInCellEditingEnabledProperty); }
            set { SetCurrentValue(IsInCellEditingEnabledProperty, value); }
        }

        #endregion

        #region IsDialogWindowOpen
        /// <summary>
        /// Gets or sets the IsDialogWindowOpen property. This dependency property
        /// indicates whether the dialog window is open.
        /// </summary>
        public bool IsDialogWindowOpen {
            get { return (bool)GetValue(IsDialogWindowOpenProperty); }
            // Setting this to true runs HandleIsDialogWindowOpenChanged, which opens the dialog
            // modally inside the property-change callback. OpenDialogWindow resets the value to
            // false afterwards on a deferred dispatcher call.
            set { SetValue(IsDialogWindowOpenProperty, value); }
        }

        #endregion

        #region IsDropDownOpen
        /// <summary>
        /// Gets or sets the IsDropDownOpen property. This dependency property
        /// indicates whether the drop-down popup control is open.
        /// </summary>
        public bool IsDropDownOpen {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            // IsDropDownOpen has no change callback. GetEditorState reads it, and the popup's
            // Opened and Closed handlers and HandleToggleButtonIsCheckedChanged refresh the editor
            // visual state around changes to it.
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        #endregion

        #region IsInRowContentVisible
        /// <summary>
        /// Gets or sets the IsInRowContentVisible property. This dependency property
        /// indicates whether the row content is visible.
        /// </summary>
        public bool IsInRowContentVisible {
            get { return (bool)GetValue(IsInRowContentVisibleProperty); }
            // Setting this runs HandleIsInRowContentVisibleChanged, which moves InRowTemplate into
            // or out of a row host and keeps the toggle button's checked state in step.
            set { SetCurrentValue(IsInRowContentVisibleProperty, value); }
        }

        #endregion

        #region IsReadOnly
        /// <summary>
        /// Gets or sets the IsReadOnly property. This dependency property
        /// indicates whether the user can change the value of the editor.
        /// </summary>
        public bool IsReadOnly {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            // SetValue is used, so an assignment replaces any binding on IsReadOnly. The Value
            // coercion callback reads this flag on every Value change.
            set { SetValue(IsReadOnlyProperty, value); }
        }

        #endregion

        #region ToggleButtonIsChecked
        /// <summary>
        /// Gets or sets the ToggleButtonIsChecked property. This dependency property
        /// indicates whether the ToggleButton is checked.
        /// </summary>
        public bool? ToggleButtonIsChecked {
            get { return (bool?)GetValue(ToggleButtonIsCheckedProperty); }
            // In three-state mode, null means the in-row content is pinned, true means the
            // drop-down is open and false means both are closed. In two-state mode, true opens
            // whichever of drop-down, in-row content or dialog is configured.
            set { SetCurrentValue(ToggleButtonIsCheckedProperty, value); }
        }

        #endregion

        #region ToggleButtonVisibility
        /// <summary>
        /// Gets or sets the ToggleButtonVisibility property. This dependency property
        /// indicates whether the drop-down toggle button is visible.
        /// </summary>
        public Visibility ToggleButtonVisibility {
            get { return (Visibility)GetValue(ToggleButtonVisibilityProperty); }
            set { SetCurrentValue(ToggleButtonVisibilityProperty, value); }
        }

        #endregion

        #region Value
        /// <summary>
        /// Gets or sets the Value property. This dependency property
        /// indicates the editor's property value.
        /// </summary>
        public object Value {
            get { return GetValue(ValueProperty); }
            // SetCurrentValue keeps the two-way binding to Property.Value that SetupValueBinding
            // installs. A plain SetValue would drop that binding and cut the editor off from its
            // property.
            set { SetCurrentValue(ValueProperty, value); }
        }
        #endregion

        #region ValueString
        /// <summary>
        /// Gets or sets the ValueString property. This dependency property
        /// indicates the string representation of the editor's property value.
        /// </summary>
        public string ValueString {
            get { return (string)GetValue(ValueStringProperty); }
            // The ValueString binding to Value stays in place when this is assigned. The new text
            // then goes through CoerceValueString and HandleValueStringChanged, which decide
            // whether it becomes a pending edit.
            set { SetCurrentValue(ValueStringProperty, value); }
        }
        #endregion
        #endregion

        #region Public Methods
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // This flag gates every visual-state method, SetupInRowContent, SetupValueBinding and
            // the toggle and selection handlers, so it must be set before the calls further down
            // in this method.
            _IsTemplateApplied = true;
            // Both parts are fetched with "as", so a template without them yields null. Every
            // later use checks for null first.
            _ToggleButton = GetTemplateChild("ToggleButton") as ToggleButton;
            _Popup = GetTemplateChild("Popup") as Popup;
            if (_Popup != null) {
                // PlacePopup is attached only when the template itself asks for custom placement.
                // Other placement modes are left to the popup.
                if (_Popup.Placement == PlacementMode.Custom) {
                    _Popup.CustomPopupPlacementCallback = PlacePopup;
                }
                _Popup.Opened += (a, b) => {
                    // Focus is moved at ContextIdle priority so the popup content is laid out
                    // before PredictFocus looks for the first focusable element below its root.
                    Dispatcher.BeginInvoke(new Action(() => {
                        var popupContentElement = _Popup.Child as FrameworkElement;
                        if (popupContentElement != null && !popupContentElement.IsKeyboardFocusWithin) {
                            var uiElement = popupContentElement.PredictFocus(FocusNavigationDirection.Down) as UIElement;
                            if (uiElement != null) {
                                // StaysOpen is forced to true while focus moves into the popup, so
                                // the focus change cannot close it. It is set back to false only
                                // if it was false before, and a true value is left as it was.
                                var staysOpen = _Popup.StaysOpen;
                                _Popup.StaysOpen = true;
                                uiElement.Focus();
                                if (!staysOpen) {
                                    _Popup.StaysOpen = false;
                                }
                            }
                        }
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);

                    if (ParentItem != null) {
                        // A scroll of the grid closes the open popup through
                        // HandleParentGridScrollChanged. The Closed handler removes this
                        // subscription; a new delegate for the same target and method compares
                        // equal, so the removal matches.
                        ParentItem.ParentPropertyGrid.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(HandleParentGridScrollChanged));
                    }
                    GoToEditorState();
                };
                _Popup.Closed += (a, b) => {
                    if (ParentItem != null) {
                        ParentItem.ParentPropertyGrid.RemoveHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(HandleParentGridScrollChanged));
                        // After the popup closes, focus goes back to the row item, so keyboard
                        // handling continues on the grid row rather than on the vanished popup
                        // content.
                        ParentItem.Focus();
                    }
                    GoToEditorState();
                };
            }

            // this needs to be done on the control level instead of the EditorDescriptor since the visibility here is UI specific
            SetupValueBinding();

            // The initial visual states are set once the template parts exist.
            // SetToggleButtonIsThreeState needs _ToggleButton, which was only just fetched.
            GoToCommonState();
            GoToEditorModeState();
            GoToEditorState();
            SetToggleButtonIsThreeState();

            // The common state shows Disabled whenever IsEnabled is false, so each change of
            // IsEnabled re-evaluates it.
            IsEnabledChanged += (a, b) => GoToCommonState();
            if (ParentItem != null) {
                // The same handler serves both selection and deselection. It reads
                // ParentItem.IsSelected to tell them apart.
                ParentItem.Selected += HandleParentIsSelectedChanaged;
                ParentItem.Unselected += HandleParentIsSelectedChanaged;
                // CommitOnValueChanged is inherited only when the editor has no value of its own,
                // as IsUnsetValue reports. If the grid has a value set, the editor follows it
                // one-way. Otherwise it binds to EditorDescriptor.CommitOnValueChanged, a path
                // resolved against the editor's DataContext.
                if (CommitOnValueChangedProperty.IsUnsetValue(this)) {
                    if (!PropertyGrid.CommitOnValueChangedProperty.IsUnsetValue(ParentItem.ParentPropertyGrid)) {
                        this.Bind(CommitOnValueChangedProperty, ParentItem.ParentPropertyGrid, "CommitOnValueChanged", BindingMode.OneWay);
                    } else {
                        var binding = new Binding("EditorDescriptor.CommitOnValueChanged");
                        this.SetBinding(CommitOnValueChangedProperty, binding);
                    }
                }
            }
        }

        /// <summary>
        /// Is invoked whenever an unhandled <see cref="E:System.Windows.UIElement.KeyDown"/> event reaches this element in its route.
        /// </summary>
        /// <param name="e">The event data for the <see cref="E:System.Windows.Input.Keyboard.KeyDown"/> event.</param>
        protected override void OnKeyDown(KeyEventArgs e) {
            // Return closes an open popup, commits and leaves edit mode. Escape closes the popup,
            // discards pending edits and raises EditEscaped. Tab moves to the next or previous row
            // through ParentItem; only Shift alone counts as backward, so any other modifier
            // combination with Tab moves forward.
            base.OnKeyDown(e);
            if (e.Key == Key.Return || e.Key == Key.Return) {
                if (_Popup != null && _Popup.IsOpen) {
                    _Popup.IsOpen = false;
                }
                CommitPendingChanges(true);
                e.Handled = true;
                return;
            }
            if (e.Key == Key.Escape) {
                if (_Popup != null && _Popup.IsOpen) {
                    _Popup.IsOpen = false;
                }
                ClearPendingChanges();
                OnEditEscaped();
                e.Handled = true;
                return;
            }
            // Tab is marked handled before focus moves, so the default tab navigation does not
            // also run after FocusNext or FocusPrevious.
            if (e.Key == Key.Tab && ParentItem != null) {
                e.Handled = true;
                if (Keyboard.Modifiers == ModifierKeys.Shift) {
                    ParentItem.FocusPrevious(ParentItem.ParentPropertyGrid.AlwaysTabIntoEditor);
                    return;
                }
                ParentItem.FocusNext(ParentItem.ParentPropertyGrid.AlwaysTabIntoEditor);
            }
        }

        /// <summary>
        /// Is invoked whenever the mouse pointer enters this element. 
        /// </summary>
        /// <param name="e">The event data for the <see cref="E:System.Windows.UIElement.MouseEnter"/> event.</param>
        protected override void OnMouseEnter(MouseEventArgs e) {
            base.OnMouseEnter(e);
            // In GoToCommonState, ParentSelected takes priority over MouseOver, so entering or
            // leaving a selected row's editor does not change its look.
            GoToCommonState();
        }

        /// <summary>
        /// Is invoked whenever the mouse leaves this element. 
        /// </summary>
        /// <param name="e">The event data for the <see cref="E:System.Windows.UIElement.MouseLeave"/> event.</param>
        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e) {
            base.OnMouseLeave(e);
            GoToCommonState();
        }

        /// <summary>Is invoked when an unhandled <see cref="E:System.Windows.Input.KeyboardFocusChangedEventArgs"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event. </summary>
        /// <param name="e">The event data for the <see cref="E:System.Windows.UIElement.LostKeyboardFocus"/> event.</param>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
            base.OnGotKeyboardFocus(e);
            // Focus inside the editor selects its row, so clicking directly into an editor also
            // selects the property.
            if (ParentItem != null && !ParentItem.IsSelected) {
                ParentItem.IsSelected = true;
            }
            if (Property.EditorDescriptor == null) {
                return;
            }
            // When the text shows the descriptor's null placeholder, focusing clears it, so the
            // user starts typing into an empty box. HandleValueStringChanged does not mark that
            // clearing as a user edit.
            if (ValueString == Property.EditorDescriptor.NullValueDisplayString) {
                ValueString = null;
            }
        }

        /// <summary>Is invoked when an unhandled <see cref="E:System.Windows.Input.KeyboardFocusChangedEventArgs"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event. </summary>
        /// <param name="e">The event data for the <see cref="E:System.Windows.UIElement.LostKeyboardFocus"/> event.</param>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e) {
            base.OnLostKeyboardFocus(e);
            // If focus moved to another element inside this editor, such as the popup content, the
            // edit is still in progress. Only pending text is pushed, without leaving edit mode,
            // and only while the drop-down is open.
            if (e.Handled) {
                return;
            }
            if (this.IsKeyboardFocusWithin) {
                if (IsDropDownOpen && _ValueStringDirty) {
                    CommitPendingChanges(false);
                }
                return;
            }
            // Commit or discard is deferred to ApplicationIdle so focus has settled.
            // _ClearPendingChangesOnLostFocus, set by ClearPendingChanges before it moved focus
            // away, turns the commit into a discard.
            Dispatcher.BeginInvoke(new Action(() => {
                if (_ClearPendingChangesOnLostFocus) {
                    ClearPendingChanges();
                } else {
                    CommitPendingChanges();
                }
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Indicates that any modified value is committed.
        /// </summary>
        public void CommitPendingChanges() {
            // The public overload always leaves edit mode after committing, which moves keyboard
            // focus out of the editor onto its row.
            CommitPendingChanges(true);
        }

        private void CommitPendingChanges(bool exitEditMode) {
            // Pending text goes first. A text binding already in error aborts the whole commit, so
            // no Value is pushed to the property while the text is invalid.
            var pendingValueStringBinding = this.GetBindingExpression(ValueStringProperty);
            if (pendingValueStringBinding != null) {
                if (pendingValueStringBinding.HasError) {
                    return;
                }
                // Dirty text is converted and pushed into Value. Clean text is refreshed from
                // Value instead, so text the user changed back to the current value is reformatted
                // rather than re-pushed.
                if (_ValueStringDirty) {
                    pendingValueStringBinding.UpdateSource();
                } else {
                    pendingValueStringBinding.UpdateTarget();
                }

                // Pushing the text changes Value. HandleValueChanged then marks _ValueDirty, so
                // the block below forwards that value to the property. If the push failed
                // validation, the commit stops here.
                _ValueStringDirty = false;
                if (pendingValueStringBinding.HasError) {
                    return;
                }
            }
            if (_ValueDirty) {
                // A PropertyValueChanging handler that marks the event handled cancels the commit.
                // _ValueDirty then stays true, so a later commit tries again.
                if (FirePropertyValueChanging()) {
                    return;
                }
                _ValueDirty = false;
                var pendingValueBinding = this.GetBindingExpression(ValueProperty);
                if (pendingValueBinding != null) {
                    // The push writes Value into Property.Value through the explicit two-way
                    // binding. A validation error keeps focus in the editor instead of leaving
                    // edit mode.
                    pendingValueBinding.UpdateSource();
                    if (pendingValueBinding.HasError) {
                        exitEditMode = false;
                    }
                }
            }
            // Leaving edit mode moves focus to the row item. If focus is still inside the editor
            // afterwards, because the item did not take it, the grid itself receives focus.
            if (exitEditMode && this.IsKeyboardFocusWithin && ParentItem != null) {
                // Return focus to property since remaining focused on sub property editor triggers the CommitPendingChanges logic numerous times
                Keyboard.Focus(ParentItem);
                if (this.IsKeyboardFocusWithin) {
                    Keyboard.Focus(ParentItem.ParentPropertyGrid);
                }
            }
        }

        /// <summary>
        /// Undoes any modifications and dismisses any pending in-place edits.
        /// </summary>
        public void ClearPendingChanges() {
            // Reset on every call, so the discard request from a previous call does not carry over
            // to a later lost focus.
            _ClearPendingChangesOnLostFocus = false;
            if (_ValueDirty || _ValueStringDirty) {
                // Both flags are cleared before the targets are refreshed. Value is reloaded from
                // Property.Value and then the text from Value, in that order, so the text reflects
                // the restored value.
                _ValueDirty = false;
                _ValueStringDirty = false;
                var valueBinding = this.GetBindingExpression(ValueProperty);
                if (valueBinding != null) {
                    valueBinding.UpdateTarget();
                }
                valueBinding = this.GetBindingExpression(ValueStringProperty);
                if (valueBinding != null) {
                    valueBinding.UpdateTarget();
                }
                if (this.IsKeyboardFocusWithin && ParentItem != null) {
                    // Return focus to property since remaining focused on sub property editor triggers the CommitPendingChanges logic numerous times
                    Keyboard.Focus(ParentItem);
                }
            } else if (this.IsKeyboardFocusWithin && ParentItem != null) {
                // With nothing dirty, the edit can still be in progress inside a focused child.
                // The flag makes the deferred OnLostKeyboardFocus work discard rather than commit
                // when focus now leaves. It is set before the focus moves that trigger that
                // handler.
                _ClearPendingChangesOnLostFocus = true;
                Keyboard.Focus(ParentItem);
                if (this.IsKeyboardFocusWithin) {
                    Keyboard.Focus(ParentItem.ParentPropertyGrid);
                }
            }
        }
        #endregion

        #region Internal Implementation

        #region Events
        #region PropertyValueChanged

        /// <summary>
        /// Raises the <see cref="PropertyValueChanged"/> event.
        /// </summary>
        protected virtual void OnPropertyValueChanged() {
            RaiseEvent(new RoutedEventArgs(PropertyValueChangedEvent, this));
        }

        #endregion
        #region EditEscaped

        /// <summary>
        /// Raises the <see cref="EditEscaped"/> event.
        /// </summary>
        protected virtual void OnEditEscaped() {
            RaiseEvent(new RoutedEventArgs(EditEscapedEvent, this));
        }

        #endregion
        #region PropertyValueChanging

        /// <summary>
        /// Raises the <see cref="PropertyValueChanging"/> event.
        /// </summary>
        protected virtual void OnPropertyValueChanging(RoutedEventArgs args) {
            // The caller's args object is raised as it is, so FirePropertyValueChanging can read
            // Handled afterwards.
            RaiseEvent(args);
        }
        #endregion

        /// <summary>
        /// Called from outside the editor when the underlying property value changes. The text is
        /// refreshed only while its binding is active, so a binding that is not yet attached is
        /// left alone, and then PropertyValueChanged is raised.
        /// </summary>
        internal void HandlePropertyValueChanged() {
            var e = this.GetBindingExpression(ValueStringProperty);
            if (e != null && e.Status == BindingStatus.Active) {
                e.UpdateTarget();
            }
            OnPropertyValueChanged();
        }

        #endregion

        #region PopupPlacement

        private CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset) {
            // The popup's right edge is aligned with the target's right edge, directly below the
            // target. For example, a 200-wide popup under a 150-wide, 20-high target gets offset
            // (-50, 20).
            var customPopupPlacement = new CustomPopupPlacement(new Point(-(popupSize.Width - targetSize.Width), targetSize.Height), PopupPrimaryAxis.None);

            return new[] { customPopupPlacement };
        }

        #endregion

        private void HandleParentGridScrollChanged(object sender, ScrollChangedEventArgs e) {
            // Only vertical scrolling closes the popup, and only when the scroll source has no
            // PropertyGridEditor above it, as GetVisualParent reports. Scrolling a viewer inside
            // an editor therefore leaves the popup open.
            if (_Popup != null && _Popup.IsOpen && e.VerticalChange != 0 && ((DependencyObject)e.OriginalSource).GetVisualParent<PropertyGridEditor>() == null) {
                _Popup.IsOpen = false;
            }
        }

        private bool _IsTemplateApplied;
        private void HandleParentIsSelectedChanaged(object sender, RoutedEventArgs e) {
            // Selection can change before the template exists. The states set in OnApplyTemplate
            // cover that case, so nothing is done here yet.
            if (!_IsTemplateApplied) {
                return;
            }
            GoToCommonState();
            // In the modes listed, the in-row or in-category content has no toggle button driving
            // it. Its visibility therefore follows the row's selection. All other modes leave
            // visibility to the toggle button.
            switch (GetEditorMode()) {
                case EditorMode.InRowContentOnly:
                case EditorMode.InCategoryContentOnly:
                case EditorMode.StringEditWithInCategoryContent:
                    if (ParentItem.IsSelected)
                        IsInRowContentVisible = true;
                    else {
                        IsInRowContentVisible = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// The ContentControl currently showing InRowTemplate. It belongs to a PropertyGridItem,
        /// which may be the last item of the category rather than this editor's own row.
        /// </summary>
        private ContentControl _InRowContentControlHost;
        private void HandleIsInRowContentVisibleChanged(bool newIsVisible) {
            SetupInRowContent(newIsVisible);
            // Keeps the toggle in step without undoing a drop-down. In three-state mode, showing
            // the content means null (pinned) and hiding resets only a null state to false, so a
            // checked drop-down stays checked. The resulting toggle callback sets
            // IsInRowContentVisible to the value it already has, which raises no second change.
            if (ToggleButtonIsThreeState) {
                if (newIsVisible) {
                    ToggleButtonIsChecked = null;
                } else if (ToggleButtonIsChecked == null) {
                    ToggleButtonIsChecked = false;
                }
            } else {
                if (newIsVisible) {
                    ToggleButtonIsChecked = true;
                } else if (ToggleButtonIsChecked ?? false) {
                    ToggleButtonIsChecked = false;
                }
            }
        }

        private void HandleToggleButtonIsCheckedChanged(bool? isChecked) {
            // Toggle changes that arrive before the template exists are ignored.
            // EnsureInRowContent replays the current toggle state later, once the editor is
            // loaded.
            if (!_IsTemplateApplied) {
                return;
            }
            // Null is the pinned in-row state: the drop-down closes and the content shows. False
            // closes both.
            if (isChecked == null) {
                IsDropDownOpen = false;
                IsInRowContentVisible = true;
            } else if (isChecked == false) {
                IsDropDownOpen = false;
                IsInRowContentVisible = false;
            } else {
                // A checked toggle picks the first configured target in this order: drop-down,
                // in-row content, dialog window. Pending text is pushed before the drop-down
                // opens, but only when it is free of validation errors.
                if (DropDownTemplate != null) {
                    if (_ValueStringDirty) {
                        UpdateValueStringSource(false);
                    }
                    IsDropDownOpen = true;
                    IsInRowContentVisible = false;
                } else if (InRowTemplate != null) {
                    IsInRowContentVisible = true;
                } else if (DialogWindowType != null) {
                    IsDialogWindowOpen = true;
                }
            }
        }

        private void EnsureInRowContent() {
            // Without an in-row template there is nothing to host, and without ParentItem there is
            // no host to put it in.
            if (InRowTemplate == null || ParentItem == null) {
                return;
            }
            // A toggle that is null or true may have been set before the template existed, when
            // its handler returned early. Replaying the handler applies that state now.
            if (ToggleButtonIsChecked ?? true) {
                HandleToggleButtonIsCheckedChanged(ToggleButtonIsChecked);
            }

            var isSelected = ParentItem.IsSelected;
            var show = IsInRowContentVisible;
            // Selected rows also show the content when it belongs at the category end with
            // categories visible, or when there is neither a drop-down nor in-cell editing to
            // reach it otherwise.
            if (!show) {
                if (isSelected) {
                    show = InRowRelativePosition == InRowContentRelativePosition.CategoryEnd && ParentItem.ParentPropertyGrid.ShowCategories ||
                        (DropDownTemplate == null && !IsInCellEditingEnabled);
                }
            }
            if (show) {
                SetupInRowContent(true);
            }
        }
        private void SetupInRowContent(bool show) {
            if (!_IsTemplateApplied || ParentItem == null) {
                return;
            }

            // Setting IsInRowContentVisible calls back into this method with the same show value;
            // the second pass gets past this check and does the work. Returning here avoids doing
            // it twice. For example, show true while the flag is false sets the flag, which
            // re-enters and then hosts the template.
            if (IsInRowContentVisible != show) {
                IsInRowContentVisible = show;
                return;
            }

            PropertyGridItem templateOwner = null;
            if (show) {
                // For category-end content, the host belongs to the last item of the category, so
                // one shared host under the category carries the template. Otherwise the editor's
                // own row hosts it. Hiding leaves no owner.
                if (InRowRelativePosition == InRowContentRelativePosition.CategoryEnd && ParentItem.ParentPropertyGrid.ShowCategories) {
                    templateOwner = ParentItem.ParentPropertyGrid.GetLastItemInCategory(ParentItem);
                } else {
                    templateOwner = ParentItem;
                }
            }
            var oldContentControlHost = _InRowContentControlHost;
            _InRowContentControlHost = templateOwner != null ? templateOwner.InRowEditControlHost : null;

            if (oldContentControlHost != null) {
                // The old host is emptied and collapsed only when hiding or when the owner
                // changed. Re-showing on the same host keeps it as it is.
                if (!show || oldContentControlHost != _InRowContentControlHost) {
                    // clear bindings
                    oldContentControlHost.ClearValue(ContentControl.ContentProperty);
                    oldContentControlHost.ClearValue(TemplateProperty);
                    oldContentControlHost.Visibility = Visibility.Collapsed;
                }
            }
            if (_InRowContentControlHost != null) {
                _InRowContentControlHost.Template = InRowTemplate;
                // Host content is bound two-way to Value. Edits made in the in-row template change
                // Value, and HandleValueChanged commits them at once because the in-row content is
                // visible.
                _InRowContentControlHost.Bind(ContentControl.ContentProperty, this, ValueProperty, BindingMode.TwoWay);
                _InRowContentControlHost.Visibility = Visibility.Visible;
                // Mouse presses inside the hosted content are marked handled, so they do not
                // bubble to the row item.
                _InRowContentControlHost.MouseDown += (s, e) => e.Handled = true;
            }
            GoToEditorState();
        }

        private ToggleButton _ToggleButton;
        private Popup _Popup;

        private void SetToggleButtonIsThreeState() {
            if (_ToggleButton != null) {
                // Three states are needed only when both a drop-down and an in-row template exist:
                // unchecked, checked for the drop-down, and indeterminate for pinned in-row
                // content. Without a template button nothing is changed.
                _ToggleButton.IsThreeState = DropDownTemplate != null && InRowTemplate != null;
            }
        }
        private bool ToggleButtonIsThreeState {
            get {
                // False when the template has no toggle button, so all state logic then treats the
                // editor as two-state.
                return _ToggleButton != null && _ToggleButton.IsThreeState;
            }
        }

        /// <summary>
        /// Every combination of templates, dialog type and in-cell editing that GetEditorMode can
        /// return. GoToEditorModeState and HandleParentIsSelectedChanaged switch on these values.
        /// </summary>
        private enum EditorMode {
            ReadOnly,
            StringEdit,
            StringEditWithDropDown,
            StringEditWithInRowContent,
            StringEditWithDropDownAndInRowContent,
            StringEditWithInCategoryContent,
            DropDownOnly,
            InRowContentOnly,
            DropDownAndInRowContent,
            InCategoryContentOnly,
            DialogWindowOnly,
        }

        private EditorMode GetEditorMode() {
            EditorMode editorMode;
            // Checks run in priority order. Category-end in-row content wins over everything, even
            // when DropDownTemplate is also set, but only when categories are shown.
            // IsInCellEditingEnabled picks the string-edit variant of each mode.
            if (InRowTemplate != null && InRowRelativePosition == InRowContentRelativePosition.CategoryEnd && ParentItem != null && ParentItem.ParentPropertyGrid.ShowCategories) {
                editorMode = IsInCellEditingEnabled ? EditorMode.StringEditWithInCategoryContent : EditorMode.InCategoryContentOnly;
            } else if (InRowTemplate != null && DropDownTemplate == null) {
                editorMode = IsInCellEditingEnabled ? EditorMode.StringEditWithInRowContent : EditorMode.InRowContentOnly;
            } else if (DropDownTemplate != null && InRowTemplate == null) {
                editorMode = IsInCellEditingEnabled ? EditorMode.StringEditWithDropDown : EditorMode.DropDownOnly;
            } else if (DropDownTemplate != null && InRowTemplate != null) {
                editorMode = IsInCellEditingEnabled ? EditorMode.StringEditWithDropDownAndInRowContent : EditorMode.DropDownAndInRowContent;
            } else if (this.DialogWindowType != null) {
                editorMode = EditorMode.DialogWindowOnly;
            } else {
                // With nothing to open, the mode depends only on in-cell editing. ReadOnly still
                // maps to the FullEditBox state below.
                editorMode = IsInCellEditingEnabled ? EditorMode.StringEdit : EditorMode.ReadOnly;
            }
            return editorMode;
        }

        private void GoToEditorModeState() {
            if (!_IsTemplateApplied) {
                return;
            }

            string stateName;
            switch (GetEditorMode()) {
                case EditorMode.ReadOnly:
                case EditorMode.StringEdit:
                    stateName = "FullEditBox";
                    break;
                case EditorMode.StringEditWithDropDown:
                case EditorMode.DialogWindowOnly:
                    stateName = "EditBoxWithToggleButton";
                    break;
                case EditorMode.StringEditWithInRowContent:
                    stateName = "EditBoxWithToggleButton";
                    break;
                case EditorMode.StringEditWithDropDownAndInRowContent:
                    stateName = "EditBoxWithToggleButton";
                    break;
                case EditorMode.StringEditWithInCategoryContent:
                    stateName = "FullEditBox";
                    break;
                case EditorMode.DropDownOnly:
                    // Drop-down modes without in-cell editing fill the cell with the toggle
                    // button, unless AlwaysShowInCellTemplate keeps the edit box next to it.
                    stateName = AlwaysShowInCellTemplate ? "EditBoxWithToggleButton" : "FullToggleButton";
                    break;
                case EditorMode.InRowContentOnly:
                    stateName = "FullEditBox";
                    break;
                case EditorMode.DropDownAndInRowContent:
                    stateName = AlwaysShowInCellTemplate ? "EditBoxWithToggleButton" : "FullToggleButton";
                    break;
                case EditorMode.InCategoryContentOnly:
                    stateName = "FullEditBox";
                    break;
                default:
                    stateName = "FullEditBox";
                    break;
            }
            VisualStateManager.GoToState(this, stateName, true);
        }

        /// <summary>
        /// Member names must match the visual state names declared on the class, because
        /// GoToEditorState passes ToString() straight to the VisualStateManager.
        /// </summary>
        private enum EditorState {
            NormalState,
            DroppedDownUnpinned,
            DroppedDown,
            InCategory,
            InRowPinned,
            InRow,
        }
        private EditorState GetEditorState() {
            EditorState editorState = EditorState.NormalState;
            // An open drop-down takes priority over visible in-row content. With a three-state
            // toggle it is the unpinned variant.
            if (IsDropDownOpen) {
                editorState = ToggleButtonIsThreeState ? EditorState.DroppedDownUnpinned : EditorState.DroppedDown;
            } else if (IsInRowContentVisible) {
                if (InRowRelativePosition == InRowContentRelativePosition.CategoryEnd && ParentItem != null &&
                    ParentItem.ParentPropertyGrid.ShowCategories) {
                    editorState = EditorState.InCategory;
                } else if (ToggleButtonIsChecked == null || IsInCellEditingEnabled) {
                    editorState = EditorState.InRowPinned;
                } else {
                    editorState = EditorState.InRow;
                }
            }
            return editorState;
        }
        private void GoToEditorState() {
            if (!_IsTemplateApplied) {
                return;
            }
            VisualStateManager.GoToState(this, GetEditorState().ToString(), true);
        }

        private void GoToCommonState() {
            if (!_IsTemplateApplied) {
                return;
            }

            string stateName;
            // The first match wins: disabled, then parent selected, then mouse over, then normal.
            if (!IsEnabled) {
                stateName = "Disabled";
            } else if (ParentItem != null && ParentItem.IsSelected) {
                stateName = "ParentSelected";
            } else if (IsMouseOver) {
                stateName = "MouseOver";
            } else {
                stateName = "Normal";
            }
            VisualStateManager.GoToState(this, stateName, true);
        }

        /// <summary>
        /// Set by ClearPendingChanges when nothing was dirty but focus still sat in the editor.
        /// Read by the deferred work in OnLostKeyboardFocus to discard instead of commit.
        /// </summary>
        private bool _ClearPendingChangesOnLostFocus;
        private void UpdateValueStringSource(bool updateIfErrorState) {
            var bindingExpression = this.GetBindingExpression(ValueStringProperty);
            // Text is pushed only through an active binding. With updateIfErrorState false, a
            // binding in error is skipped, so invalid text is not written on the way to opening
            // the drop-down. The dirty flag is cleared only after a push.
            if (bindingExpression != null && bindingExpression.Status == BindingStatus.Active) {
                if (updateIfErrorState || !bindingExpression.HasError) {
                    bindingExpression.UpdateSource();
                    _ValueStringDirty = false;
                }
            }
        }

        private bool _ValueStringChanged;
        private object CoerceValueString(string proposedValue) {
            // While HandleValueStringChanged pushes text, Value changes and the binding writes
            // converted text back into ValueString. Coercion keeps the user's own text during that
            // window, so a differently formatted string does not replace what they typed.
            if (_ValueStringChanged) {
                return ValueString;
            }
            return proposedValue;
        }

        private void HandleValueStringChanged(string oldValue, string newValue) {
            // Text changes before load, with in-cell editing off, or with identical strings are
            // ignored, so the initial binding transfer never counts as an edit.
            if (!IsLoaded || !IsInCellEditingEnabled || oldValue == newValue) {
                return;
            }
            // Auto-commit, or an existing validation error, pushes the text at once, even if it is
            // in error, so correcting the text can clear the error immediately. The try/finally
            // makes sure coercion is released even if the push throws.
            if (CommitOnValueChanged || Validation.GetHasError(this)) {
                _ValueStringChanged = true;
                try {
                    UpdateValueStringSource(true);
                } finally {
                    _ValueStringChanged = false;
                }
            } else {
                var property = this.Property;
                if (property != null) {
                    // Otherwise the text is only marked dirty, and never for a read-only property.
                    // The second condition is false only when an empty text replaces the null
                    // placeholder, which is the clearing done in OnGotKeyboardFocus.
                    _ValueStringDirty = !property.IsReadOnly;
                    _ValueStringDirty &= !string.IsNullOrEmpty(newValue) || property.EditorDescriptor == null || oldValue != property.EditorDescriptor.NullValueDisplayString;
                    if (_ValueStringDirty && property.EditorDescriptor != null && property.EditorDescriptor.ToStringValueConverter != null) {
                        // Text equal to the converter's rendering of the current Value is not
                        // dirty. Retyping the original value therefore leaves nothing to commit.
                        _ValueStringDirty = newValue != (Property.EditorDescriptor.ToStringValueConverter.Convert(Value, typeof(string), Property, System.Globalization.CultureInfo.CurrentUICulture) as string);
                    }
                }
            }
        }

        private void HandleValueChanged(object oldValue, object newValue) {
            if (!IsLoaded) {
                return;
            }
            // The == on object compares references, so only the same instance or two nulls are
            // filtered here. Two equal boxed values still count as a change.
            if (oldValue == newValue) {
                return;
            }
            _ValueDirty = true;
            // Value now holds the edit, and the text will follow Value through its binding, so the
            // text flag is cleared.
            _ValueStringDirty = false;
            // With auto-commit or visible in-row content, a new value that differs from the
            // property's value is committed at once, without leaving edit mode.
            if (CommitOnValueChanged || IsInRowContentVisible) {
                if (!EqualsUnderlyingProperty(newValue)) {
                    CommitPendingChanges(false);
                    return;
                }
            }
            // While in error, the Value binding is revalidated without writing to the source, so a
            // corrected value can remove the error.
            if (Validation.GetHasError(this)) {
                var valueBinding = this.GetBindingExpression(ValueProperty);
                if (valueBinding != null) {
                    valueBinding.ValidateWithoutUpdate();
                }
            }
        }

        private bool EqualsUnderlyingProperty(object valueToTest) {
            var parentProperty = this.Property;
            // Without a property there is nothing to match, so false is returned and
            // HandleValueChanged goes on to commit.
            if (parentProperty == null) {
                return false;
            }

            if (valueToTest == null) {
                return parentProperty.Value == null;
            }

            // The tested value's own Equals decides the result, so a boxed 5 matches a property
            // value of 5.
            return valueToTest.Equals(parentProperty.Value);
        }

        private void HandleValidationErrorEvent(object sender, ValidationErrorEventArgs e) {
            // In MessageBox mode, each added error is shown in a modal box and all pending edits
            // are then discarded, reloading the property's value.
            if (ErrorNotification == ValidationErrorNotificationType.MessageBox) {
                if (e.Action == ValidationErrorEventAction.Added) {
                    MessageBox.Show(e.Error.ErrorContent.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    ClearPendingChanges();
                }
            }
            if (this.Property != null) {
                // Runs for added and removed errors in every mode, so IsEditorInErrorState always
                // mirrors the editor's current HasError.
                this.Property.IsEditorInErrorState = Validation.GetHasError(this);
            }
        }

        private bool FirePropertyValueChanging() {
            var args = new RoutedEventArgs(PropertyValueChangingEvent, this);
            OnPropertyValueChanging(args);
            // True means a handler cancelled the change. CommitPendingChanges then returns without
            // pushing Value.
            return args.Handled;
        }

        private void HandleErrorHandlingChanged() {
            // Before load, OnApplyTemplate builds the bindings with the current ErrorNotification,
            // so only later changes need a rebuild.
            if (IsLoaded) {
                SetupValueBinding();
            }
        }

        private void SetupValueBinding() {
            if (ParentItem == null || !_IsTemplateApplied) {
                return;
            }
            var property = ParentItem.Property;
            if (property == null) {
                return;
            }

            var errorHandling = this.ErrorNotification;

            Binding valueStringBinding = null;
            // A text binding is built when in-cell editing is on, or when ValueString has no value
            // of its own. Without editing it is one-way, so the text only displays Value.
            if (IsInCellEditingEnabled || ValueStringProperty.IsUnsetValue(this)) {
                valueStringBinding = new Binding("Value") {
                    Source = this,
                    Mode = IsInCellEditingEnabled ? BindingMode.TwoWay : BindingMode.OneWay,
                    Converter = property.EditorDescriptor != null ? property.EditorDescriptor.ToStringValueConverter : null,
                    ConverterParameter = property,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                    ValidatesOnDataErrors = errorHandling != ValidationErrorNotificationType.None,
                    ValidatesOnExceptions = errorHandling != ValidationErrorNotificationType.None,
                    NotifyOnValidationError = true,
                    NotifyOnSourceUpdated = true,
                    NotifyOnTargetUpdated = true
                };
                // This rule runs on the raw text before conversion, so a string that cannot be
                // converted back is reported as a validation error instead of reaching Value.
                valueStringBinding.ValidationRules.Add(new ValueStringValidationRule(this));
            }

            // Explicit triggering means the property only changes on UpdateSource in
            // CommitPendingChanges or the dialog path. The data-error and exception checks are
            // turned on for any notification type other than None.
            var valueBinding = new Binding("Value") {
                Source = property,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                ValidatesOnDataErrors = errorHandling != ValidationErrorNotificationType.None,
                ValidatesOnExceptions = errorHandling != ValidationErrorNotificationType.None,
                NotifyOnValidationError = true,
                NotifyOnSourceUpdated = true,
                NotifyOnTargetUpdated = true,
            };
            // Rules from the property definition are appended to the Value binding, so they check
            // the converted value rather than the raw text.
            if (property.PropertyDefinition != null && property.PropertyDefinition.ValidationRules != null) {
                foreach (var rule in property.PropertyDefinition.ValidationRules) {
                    valueBinding.ValidationRules.Add(rule);
                }
            }

            // Value is bound before ValueString, so the text binding starts from the freshly bound
            // property value.
            this.SetBinding(ValueProperty, valueBinding);
            if (valueStringBinding != null) {
                this.SetBinding(ValueStringProperty, valueStringBinding);
            }
            SetupErrorHandling();
        }

        private void SetupErrorHandling() {
            // The message box already reports the error, so the adorner template is removed.
            if (ErrorNotification == ValidationErrorNotificationType.MessageBox) {
                Validation.SetErrorTemplate(this, null);
                return;
            }
            // The local template is cleared first, so a value left from MessageBox mode does not
            // stay. A template set on the property definition then takes precedence; otherwise the
            // inherited or default one shows.
            this.ClearValue(Validation.ErrorTemplateProperty);

            if (this.DataContext is PropertyGridProperty property) {
                if (property.PropertyDefinition != null) {
                    if (!PropertyDefinition.ValidationErrorTemplateProperty.IsUnsetValue(property.PropertyDefinition)) {
                        Validation.SetErrorTemplate(this, property.PropertyDefinition.ValidationErrorTemplate);
                    }
                }
            }
        }

        #region IsDialogWindowOpen
        private void HandleIsDialogWindowOpenChanged(bool isDialogOpen) {
            // Only the change to true with a dialog type opens a window. Resetting to false does
            // nothing.
            if (!isDialogOpen || DialogWindowType == null) {
                return;
            }
            OpenDialogWindow();
        }
        private void OpenDialogWindow() {
            // The type needs a public parameterless constructor, as Activator.CreateInstance
            // requires. An instance that is not a Window is dropped.
            var window = Activator.CreateInstance(DialogWindowType) as Window;
            if (window == null) {
                return;
            }
            // A non-default visual style of the editor is copied onto the window, which is its own
            // root and does not inherit it from the editor's tree.
            var editorVisualStyle = VisualStyleManager.GetEffectiveVisualStyle(this);
            if (editorVisualStyle != VisualStyle.Default) {
                VisualStyleManager.SetVisualStyle(window, editorVisualStyle);
            }
            // The window edits the PropertyGridProperty through its DataContext and takes its
            // owner, and if it has none, its icon, from the editor's window.
            window.DataContext = this.Property;
            window.Owner = Window.GetWindow(this);
            window.ShowActivated = true;
            if (window.Icon == null && window.Owner != null) {
                window.Icon = window.Owner.Icon;
            }
            var descriptor = Property.EditorDescriptor as DialogWindowEditorDescriptor;
            if (descriptor != null) {
                if (descriptor.DialogWindowStyle != null) {
                    window.Style = descriptor.DialogWindowStyle;
                }
                if (descriptor.WindowIcon != null) {
                    window.Icon = descriptor.WindowIcon;
                }
                // A fixed width leaves height sizing to content. A fixed height turns that into
                // Manual, or into Width sizing when the width was not fixed and the window was not
                // already sizing to height.
                if (!double.IsNaN(descriptor.WindowWidth)) {
                    window.Width = descriptor.WindowWidth;
                    window.SizeToContent = SizeToContent.Height;
                }
                if (!double.IsNaN(descriptor.WindowHeight)) {
                    window.Height = descriptor.WindowHeight;
                    window.SizeToContent = window.SizeToContent == SizeToContent.Height ? SizeToContent.Manual : SizeToContent.Width;
                }
                if (!string.IsNullOrEmpty(descriptor.Title)) {
                    window.Title = descriptor.Title;
                }
            }
            bool tempBinding = false;
            // Only a window with no content of its own gets its Content bound to the editor's
            // Value. Being explicit, that binding writes back only on confirmation.
            if (ContentControl.ContentProperty.IsUnsetValue(window)) {
                window.Bind(ContentControl.ContentProperty, this, "Value", BindingMode.TwoWay, null, null, UpdateSourceTrigger.Explicit);
                tempBinding = true;
            }
            // ShowDialog blocks here until the window closes, inside the IsDialogWindowOpen change
            // callback.
            window.ShowDialog();
            // Only a DialogResult of true commits: the temporary binding's content is pushed into
            // Value, then on to the property. False or null discards pending edits.
            if (window.DialogResult ?? false) {
                if (tempBinding) {
                    var b = window.GetBindingExpression(ContentControl.ContentProperty);
                    if (b != null && b.ParentBinding.Source == this) {
                        b.UpdateSource();
                    }
                }
                CommitPendingChanges(true);
            } else {
                ClearPendingChanges();
            }
            // The open flag and toggle are reset at ContextIdle, after the IsDialogWindowOpen
            // callback has returned, so the dialog can be opened again with the next click.
            Dispatcher.BeginInvoke(new Action(() => {
                IsDialogWindowOpen = false;
                if (ToggleButtonIsChecked ?? false) {
                    ToggleButtonIsChecked = false;
                }
            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }
        #endregion
        #region ValueString

        /// <summary>
        /// Validates the raw text of the ValueString binding by running the descriptor's converter
        /// in reverse and checking the result against the property type.
        /// </summary>
        private class ValueStringValidationRule : ValidationRule {
            readonly PropertyGridEditor _Editor;
            public ValueStringValidationRule(PropertyGridEditor editor) {
                // RawProposedValue validates the user's string before any conversion.
                // ValidatesOnTargetUpdated false keeps text that arrives from Value from being
                // validated.
                ValidationStep = ValidationStep.RawProposedValue;
                ValidatesOnTargetUpdated = false;
                _Editor = editor;
            }

            public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo) {
                // Without an editor descriptor there is no converter to test with, so every text
                // passes.
                if (_Editor.Property == null || _Editor.Property.EditorDescriptor == null) {
                    return ValidationResult.ValidResult;
                }
                string valueAsString = value as string;
                // Only string input is converted. Any other value passes unchecked.
                if (valueAsString != null) {
                    return ValidateConversion(valueAsString, cultureInfo);
                }
                return ValidationResult.ValidResult;
            }

            private ValidationResult ValidateConversion(string value, System.Globalization.CultureInfo cultureInfo) {
                var propertyBaseType = _Editor.Property.PropertyType;
                if (propertyBaseType == null) {
                    return ValidationResult.ValidResult;
                }

                var descriptor = _Editor.Property.EditorDescriptor;
                if (descriptor == null || descriptor.ToStringValueConverter == null) {
                    return ValidationResult.ValidResult;
                }

                object convertedValue;
                try {
                    // A converter exception becomes the validation message, so bad text shows the
                    // converter's own error instead of propagating.
                    convertedValue = descriptor.ToStringValueConverter.ConvertBack(value, propertyBaseType, _Editor.Property, cultureInfo);
                } catch (Exception ex) {
                    return new ValidationResult(false, ex.Message);
                }
                // A null result, or one of the property's type, is valid. Any other type fails.
                // For example, a string returned for an int property fails, and empty text is
                // shown as "(Empty)" in the message.
                if (convertedValue == null || propertyBaseType.IsInstanceOfType(convertedValue)) {
                    return ValidationResult.ValidResult;
                }
                if (string.IsNullOrEmpty(value)) {
                    value = "(Empty)";
                }
                return new ValidationResult(false, string.Format("{0} is not a valid value", value));
            }
        }
        #endregion
        #endregion

        #region Resource Keys
        /// <summary>
        /// Theme resources are looked up by these keys, each made from this type plus its id string
        /// in the static constructor.
        /// </summary>
        public static readonly ComponentResourceKey DefaultValueTypeEditorStyleKey;
        public static readonly ComponentResourceKey DefaultEnumEditorStyleKey;
        public static readonly ComponentResourceKey DefaultBooleanEditorStyleKey;
        public static readonly ComponentResourceKey DefaultSelectorEditorStyleKey;
        public static readonly ComponentResourceKey DefaultNumericEditorStyleKey;
        public static readonly ComponentResourceKey DefaultStaticMemberEditorStyleKey;
        public static readonly ComponentResourceKey DefaultPrimitiveTypeCollectionEditorStyleKey;
        public static readonly ComponentResourceKey DefaultDialogWindowEditorStyleKey;
        public static readonly ComponentResourceKey DefaultCollectionEditorStyleKey;
        public static readonly ComponentResourceKey DefaultBrushEditorStyleKey;
        public static readonly ComponentResourceKey DefaultColorEditorStyleKey;
        public static readonly ComponentResourceKey ButtonCornerRadiusKey;
        public static readonly ComponentResourceKey TextBoxStyleKey;
        public static readonly ComponentResourceKey TextBoxMouseOverBorderBrushKey;
        public static readonly ComponentResourceKey TextBoxFocusedBorderBrushKey;
        public static readonly ComponentResourceKey TextBoxBackgroundKey;
        public static readonly ComponentResourceKey ToggleButtonUncheckedGlyphStyleKey;
        public static readonly ComponentResourceKey ToggleButtonIndeterminantGlyphStyleKey;
        public static readonly ComponentResourceKey ToggleButtonCheckedGlyphStyleKey;
        public static readonly ComponentResourceKey ToggleButtonGlyphBrushKey;
        public static readonly ComponentResourceKey ToggleButtonStyleKey;
        public static readonly ComponentResourceKey RepeatButtonStyleKey;
        #endregion

        static PropertyGridEditor() {
            // The default style key is this type, so the theme dictionary must provide a style
            // keyed by PropertyGridEditor for a template to apply.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridEditor), new FrameworkPropertyMetadata(typeof(PropertyGridEditor)));
            DefaultValueTypeEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultValueTypeEditorStyleKey");
            DefaultEnumEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultEnumEditorStyleKey");
            DefaultBooleanEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultBooleanEditorStyleKey");
            DefaultSelectorEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultSelectorEditorStyleKey");
            DefaultNumericEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultNumericEditorStyleKey");
            DefaultStaticMemberEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultStaticMemberEditorStyleKey");
            DefaultPrimitiveTypeCollectionEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultPrimitiveTypeCollectionEditorStyleKey");
            DefaultDialogWindowEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultDialogWindowEditorStyleKey");
            DefaultCollectionEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultCollectionEditorStyleKey");
            DefaultBrushEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultBrushEditorStyleKey");
            DefaultColorEditorStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DefaultColorEditorStyleKey");

            // resource keys
            ButtonCornerRadiusKey = new ComponentResourceKey(typeof(PropertyGridEditor), "ButtonCornerRadiusKey");
            TextBoxStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "TextBoxStyleKey");
            TextBoxMouseOverBorderBrushKey = new ComponentResourceKey(typeof(PropertyGridEditor), "TextBoxMouseOverBorderBrushKey");
            TextBoxFocusedBorderBrushKey = new ComponentResourceKey(typeof(PropertyGridEditor), "TextBoxFocusedBorderBrushKey");
            TextBoxBackgroundKey = new ComponentResourceKey(typeof(PropertyGridEditor), "TextBoxBackgroundKey");

            ToggleButtonUncheckedGlyphStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "ToggleButtonUncheckedGlyphStyleKey");
            // These two ids differ from their field names, so resource dictionaries must use
            // "InRowPinnedGlyphStyleKey" and "DroppedDownUnpinnedGlyphStyleKey" to supply these
            // glyph styles.
            ToggleButtonIndeterminantGlyphStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "InRowPinnedGlyphStyleKey");
            ToggleButtonCheckedGlyphStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "DroppedDownUnpinnedGlyphStyleKey");

            ToggleButtonGlyphBrushKey = new ComponentResourceKey(typeof(PropertyGridEditor), "ToggleButtonGlyphBrushKey");
            ToggleButtonStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "ToggleButtonStyleKey");
            RepeatButtonStyleKey = new ComponentResourceKey(typeof(PropertyGridEditor), "RepeatButtonStyleKey");
        }
    }
}
