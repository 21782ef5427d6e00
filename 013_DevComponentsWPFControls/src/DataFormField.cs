using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a single hierarchical field within a <see cref="DataForm"/>.
    /// </summary>
    [DesignTimeVisible(true)]
    public class DataFormField : HeaderedItemsControl
    {
        #region Resource Keys

        /// <summary>
        /// Gets the key used to define the editor border thickness.
        /// </summary>
        public static readonly ComponentResourceKey EditorBorderThicknessKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorBorderThicknessKey");

        /// <summary>
        /// Gets the key used to define the editor background brush.
        /// </summary>
        public static readonly ComponentResourceKey EditorBackgroundKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorBackgroundKey");

        /// <summary>
        /// Gets the key used to define the editor border brush.
        /// </summary>
        public static readonly ComponentResourceKey EditorBorderBrushKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorBorderBrushKey");

        /// <summary>
        /// Gets the key used to define the editor background brush when in edit mode.
        /// </summary>
        public static readonly ComponentResourceKey EditorEditingBackgroundKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorEditingBackgroundKey");

        /// <summary>
        /// Gets the key used to define the editor border brush when in edit mode.
        /// </summary>
        public static readonly ComponentResourceKey EditorEditingBorderBrushKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorEditingBorderBrushKey");

        /// <summary>
        /// Gets the key used to define the editor foreground brush when in read only mode.
        /// </summary>
        public static readonly ComponentResourceKey EditorReadOnlyForegroundKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorReadOnlyForegroundKey");

        /// <summary>
        /// Gets the key used to define the editor border brush when highlighted.
        /// </summary>
        public static readonly ComponentResourceKey EditorHighlightBorderBrushKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorHighlightBorderBrushKey");

        /// <summary>
        /// Gets the key used to define the editor background brush when highlighted.
        /// </summary>
        public static readonly ComponentResourceKey EditorHighlightBackgroundKey =
            new ComponentResourceKey(typeof(DataFormField), "EditorHighlightBackgroundKey");

        /// <summary>
        /// Gets the key used to define the toggle button style.
        /// </summary>
        public static readonly ComponentResourceKey ToggleButtonStyleKey =
            new ComponentResourceKey(typeof(DataFormField), "ToggleButtonStyleKey");

        /// <summary>
        /// Gets the key used to define the expand button background brush.
        /// </summary>
        public static readonly ComponentResourceKey ExpandButtonBackgroundKey =
            new ComponentResourceKey(typeof(DataFormField), "ExpandButtonBackgroundKey");

        /// <summary>
        /// Gets the key used to define the expand button foreground brush when the expand button is in a mouse over state.
        /// </summary>
        public static readonly ComponentResourceKey ExpandButtonMouseOverForegroundKey =
            new ComponentResourceKey(typeof(DataFormField), "ExpandButtonMouseOverForegroundKey");

        /// <summary>
        /// Gets the key used to define the expand button background brush when the expand button is in a mouse over state.
        /// </summary>
        public static readonly ComponentResourceKey ExpandButtonMouseOverBackgroundKey =
            new ComponentResourceKey(typeof(DataFormField), "ExpandButtonMouseOverBackgroundKey");

        /// <summary>
        /// Gets the key used to define the expand button border brush when the expand button is in a mouse over state.
        /// </summary>
        public static readonly ComponentResourceKey ExpandButtonMouseOverBorderBrushKey =
            new ComponentResourceKey(typeof(DataFormField), "ExpandButtonMouseOverBorderBrushKey");

        /// <summary>
        /// Gets the key used to define the expand button foreground brush when the expand button is in a checked state.
        /// </summary>
        public static readonly ComponentResourceKey ExpandButtonCheckedForegroundKey =
            new ComponentResourceKey(typeof(DataFormField), "ExpandButtonCheckedForegroundKey");

        /// <summary>
        /// Gets the key used to define the expand button background brush when the expand button is in a checked state.
        /// </summary>
        public static readonly ComponentResourceKey ExpandButtonCheckedBackgroundKey =
            new ComponentResourceKey(typeof(DataFormField), "ExpandButtonCheckedBackgroundKey");

        /// <summary>
        /// Gets the key used to define the expand button border brush when the expand button is in a checked state.
        /// </summary>
        public static readonly ComponentResourceKey ExpandButtonCheckedBorderBrushKey =
            new ComponentResourceKey(typeof(DataFormField), "ExpandButtonCheckedBorderBrushKey");

        #endregion // Resource Keys

        /// <summary>
        /// Identifies the <see cref="ValueChanged"/> event.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DataFormField));

        /// <summary>
        /// Identifies the <see cref="IsExpandedChanged"/> event.
        /// </summary>
        public static readonly RoutedEvent IsExpandedChangedEvent =
            EventManager.RegisterRoutedEvent("IsExpandedChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DataFormField));

        /// <summary>
        /// Invoked when the <see cref="Value"/> property is changed.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// Invoked when the <see cref="IsExpanded"/> property is changed.
        /// </summary>
        public event RoutedEventHandler IsExpandedChanged
        {
            add { AddHandler(IsExpandedChangedEvent, value); }
            remove { RemoveHandler(IsExpandedChangedEvent, value); }
        }

        #region Private Fields

        private PropertyDescriptor _PropertyDescriptor;

        #endregion // Private Fields

        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="BeginEditTrigger"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BeginEditTriggerProperty =
            DataForm.BeginEditTriggerProperty.AddOwner(typeof(DataFormField));

        /// <summary>
        /// Identifies the <see cref="EditorBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditorBackgroundProperty =
            DependencyProperty.Register("EditorBackground", typeof(Brush), typeof(DataFormField),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="EditorBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditorBorderBrushProperty =
            DependencyProperty.Register("EditorBorderBrush", typeof(Brush), typeof(DataFormField),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="EditorBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditorBorderThicknessProperty =
            DependencyProperty.Register("EditorBorderThickness", typeof(Thickness), typeof(DataFormField),
                new PropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="EditorSettings"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditorSettingsProperty =
            DependencyProperty.Register("EditorSettings", typeof(EditorSettings), typeof(DataFormField),
                new UIPropertyMetadata(null, (s, e) => ((DataFormField)s).HandleEditorSettingsChanged((EditorSettings)e.NewValue)));

        /// <summary>
        /// Identifies the <see cref="EditingEnterKeyAction"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EditingEnterKeyActionProperty =
            DataForm.EditingEnterKeyActionProperty.AddOwner(typeof(DataFormField));

        private static readonly DependencyPropertyKey _HasEditorPropertyKey =
            DependencyProperty.RegisterReadOnly("HasEditor", typeof(bool), typeof(DataFormField),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="HasEditor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HasEditorProperty = _HasEditorPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="HeaderColumnWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderColumnWidthProperty =
            DependencyProperty.Register("HeaderColumnWidth", typeof(double), typeof(DataFormField),
                new UIPropertyMetadata(double.NaN, (s, e) => ((DataFormField)s).HandleHeaderColumnWidthChanged((double)e.NewValue)));

        /// <summary>
        /// Identifies the <see cref="HorizontalHeaderAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty =
            DependencyProperty.Register("HorizontalHeaderAlignment", typeof(HorizontalAlignment), typeof(DataFormField),
                new PropertyMetadata(HorizontalAlignment.Right));

        private static readonly DependencyPropertyKey _IsDirtyPropertyKey =
            DependencyProperty.RegisterReadOnly("IsDirty", typeof(bool), typeof(DataFormField),
                new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsDirty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDirtyProperty = _IsDirtyPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsEditing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty =
            DependencyProperty.Register("IsEditing", typeof(bool), typeof(DataFormField),
                new PropertyMetadata(false, (s, e) => ((DataFormField)s).HandleIsEditingChanged((bool)e.NewValue)));

        /// <summary>
        /// Identifies the <see cref="IsExpanded"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(DataFormField),
                new UIPropertyMetadata(false, (s, e) => ((DataFormField)s).HandleIsExpandedChanged((bool)e.NewValue)));

        /// <summary>
        /// Identifies the <see cref="IsHighlighted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsHighlightedProperty =
            DependencyProperty.Register("IsHighlighted", typeof(bool), typeof(DataFormField),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DataFormField),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="PropertyName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.Register("PropertyName", typeof(string), typeof(DataFormField),
                new PropertyMetadata(null, (s, e) => ((DataFormField)s).HandlePropertyNameChanged()));

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(DataFormField),
                new PropertyMetadata(null, (s, e) => ((DataFormField)s).HandleValueChanged(e.OldValue, e.NewValue)));

        /// <summary>
        /// Identifies the <see cref="ValueStringFormat"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueStringFormatProperty =
            DependencyProperty.Register("ValueStringFormat", typeof(string), typeof(DataFormField),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ValueTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueTemplateProperty =
            DependencyProperty.Register("ValueTemplate", typeof(DataTemplate), typeof(DataFormField),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="VerticalHeaderAlignment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalHeaderAlignmentProperty =
            DependencyProperty.Register("VerticalHeaderAlignment", typeof(VerticalAlignment), typeof(DataFormField),
                new PropertyMetadata(VerticalAlignment.Top));

        #endregion // Dependency Properties

        #region Constructors

        static DataFormField()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataFormField),
                new FrameworkPropertyMetadata(typeof(DataFormField)));
        }

        /// <summary>
        /// Creates an instance of the <see cref="DataFormField"/> class.
        /// </summary>
        public DataFormField()
        {
            // Registered with handledEventsToo, so arrow, Tab and Enter keys are still seen after
            // the editor marks them handled. The handlers below check e.Handled themselves.
            AddHandler(KeyDownEvent, new KeyEventHandler(HandleKeyDown), true);
            Loaded += (a, b) => EnsureDataDependencies();
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets the editing content control.
        /// </summary>
        protected EditingContentControl Editor { get; set; }

        /// <summary>
        /// Gets the <see cref="DataFormFieldDescriptor"/> that is providing data for this instance (if applicable).
        /// </summary>
        public DataFormFieldDescriptor Descriptor { get; private set; }

        /// <summary>
        /// Gets whether this instance has a validation error.
        /// </summary>
        public virtual bool HasError
        {
            // Errors come from validation on the editor, so a field without an editor never
            // reports one.
            get { return Editor != null && Validation.GetHasError(Editor); }
        }

        /// <summary>
        /// Gets the hierarchy level of this instance.
        /// </summary>
        public int HierarchyLevel
        {
            // Top-level fields are level 0, their children are level 1, and so on.
            get { return ParentField != null ? ParentField.HierarchyLevel + 1 : 0; }
        }

        /// <summary>
        /// Gets the <see cref="DataFormField"/> that is the parent item of this
        /// instance (if any). This value will be null for non-child items.
        /// </summary>
        public DataFormField ParentField { get; private set; }

        /// <summary>
        /// Gets the <see cref="DataForm"/> that owns this instance.
        /// </summary>
        public DataForm ParentForm { get; internal set; }

        /// <summary>
        /// Gets the full property path including any ancestor field properties.
        /// </summary>
        internal string FullPropertyPath
        {
            get
            {
                string path = PropertyName;
                // For example, "Street" under a parent "Address" gives "Address.Street".
                if (ParentField != null)
                    path = string.Format("{0}.{1}", ParentField.FullPropertyPath, path);
                return path;
            }
        }

        /// <summary>
        /// Gets the type of the data value this instance represents.
        /// </summary>
        public Type PropertyType
        {
            get
            {
                var descriptor = PropertyDescriptor;
                return descriptor != null
                    ? descriptor.PropertyType
                    : null;
            }
        }

        internal PropertyDescriptor PropertyDescriptor
        {
            get
            {
                // The descriptor is resolved lazily and cached. When a Descriptor is present the
                // cache lives on the descriptor, so fields built from the same descriptor share
                // one lookup; otherwise it lives in the private field.
                return Descriptor != null
                    ? Descriptor.PropertyDescriptor ?? (Descriptor.PropertyDescriptor = GetPropertyDescriptor())
                    : _PropertyDescriptor ?? (_PropertyDescriptor = GetPropertyDescriptor());
            }
            set { _PropertyDescriptor = value; }
        }


        #endregion // Properties

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="DataFormFieldBeginEditTrigger"/> that indicates how this field begins an edit operation.
        /// This is a dependency property.
        /// </summary>
        public DataFormFieldBeginEditTrigger BeginEditTrigger
        {
            get { return (DataFormFieldBeginEditTrigger)GetValue(BeginEditTriggerProperty); }
            set { SetCurrentValue(BeginEditTriggerProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background brush used for the editor.
        /// This is a dependency property.
        /// </summary>
        public object EditorBackground
        {
            get { return GetValue(EditorBackgroundProperty); }
            set { SetCurrentValue(EditorBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border brush used for the editor.
        /// This is a dependency property.
        /// </summary>
        public Brush EditorBorderBrush
        {
            get { return (Brush)GetValue(EditorBorderBrushProperty); }
            set { SetCurrentValue(EditorBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border thickness used for the editor.
        /// This is a dependency property.
        /// </summary>
        public Thickness EditorBorderThickness
        {
            get { return (Thickness)GetValue(EditorBorderThicknessProperty); }
            set { SetCurrentValue(EditorBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="EditorSettings"/> used to populate an editor within this instance.
        /// This is a dependency property.
        /// </summary>
        public EditorSettings EditorSettings
        {
            get { return (EditorSettings)GetValue(EditorSettingsProperty); }
            set { SetCurrentValue(EditorSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the action to take when the Enter key is pressed while editing.
        /// This is a dependency property.
        /// </summary>
        public DataFormFieldEnterKeyAction EditingEnterKeyAction
        {
            get { return (DataFormFieldEnterKeyAction)GetValue(EditingEnterKeyActionProperty); }
            set { SetCurrentValue(EditingEnterKeyActionProperty, value); }
        }

        /// <summary>
        /// Gets whether this field has an editor.
        /// This is a dependency property.
        /// </summary>
        public bool HasEditor
        {
            get { return (bool)GetValue(HasEditorProperty); }
            private set { SetValue(_HasEditorPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the width of the left column.
        /// This is a dependency property.
        /// </summary>
        [Description("The width of the left column.")]
        [Category("Behavior")]
        [Browsable(true)]
        public double HeaderColumnWidth
        {
            get { return (double)GetValue(HeaderColumnWidthProperty); }
            set { SetCurrentValue(HeaderColumnWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the header.
        /// This is a dependency property.
        /// </summary>
        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty); }
            set { SetCurrentValue(HorizontalHeaderAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets whether the field contains changes that have not been committed.
        /// This is a dependency property.
        /// </summary>
        public bool IsDirty
        {
            get { return (bool)GetValue(IsDirtyProperty); }
            private set { SetValue(_IsDirtyPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets whether the field is currently in edit mode.
        /// This is a dependency property.
        /// </summary>
        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            set { SetCurrentValue(IsEditingProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether this instance is expanded.
        /// This is a dependency property.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetCurrentValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether this field is highlighted.
        /// This is a dependency property.
        /// </summary>
        public bool IsHighlighted
        {
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetCurrentValue(IsHighlightedProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether this field is read-only.
        /// This is a dependency property.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetCurrentValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the name of the data property this field is bound to.
        /// This is a dependency property.
        /// </summary>
        public string PropertyName
        {
            get { return (string)GetValue(PropertyNameProperty); }
            set { SetCurrentValue(PropertyNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value this field represents.
        /// This is a dependency property.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets a string format used when converting <see cref="Value"/> to a string representation for display.
        /// This is a dependency property.
        /// </summary>
        public string ValueStringFormat
        {
            get { return (string)GetValue(ValueStringFormatProperty); }
            set { SetCurrentValue(ValueStringFormatProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data template used to display the <see cref="Value"/> of this field.
        /// This is a dependency property.
        /// </summary>
        public DataTemplate ValueTemplate
        {
            get { return (DataTemplate)GetValue(ValueTemplateProperty); }
            set { SetCurrentValue(ValueTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the header.
        /// This is a dependency property.
        /// </summary>
        public VerticalAlignment VerticalHeaderAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalHeaderAlignmentProperty); }
            set { SetCurrentValue(VerticalHeaderAlignmentProperty, value); }
        }

        #endregion // Public Properties


        #region Methods

        /// <summary>
        /// Invoked whenever template processing is taking place.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A field that has no value of its own falls back to the form's trigger and Enter
            // action through a binding.
            if (BeginEditTriggerProperty.IsUnsetValue(this))
                this.Bind(BeginEditTriggerProperty, ParentForm, "BeginEditTrigger");
            if (EditingEnterKeyActionProperty.IsUnsetValue(this))
                this.Bind(EditingEnterKeyActionProperty, ParentForm, "EditingEnterKeyAction");

            // A template part named "Editor" is preferred; otherwise the first
            // EditingContentControl found among the descendants is used.
            Editor = GetTemplateChild("Editor") as EditingContentControl ?? this.GetFirstDescendent<EditingContentControl>();
            if (Editor != null)
            {
                // The editor's state flows back into IsEditing. HandleIsEditingChanged then sees
                // that the editor already matches and does not call it back.
                Editor.IsEditingChanged += (a, b) => IsEditing = Editor.IsEditing;
                EnsureEditorProperties();
            }
        }

        /// <summary>
        /// Computes the desired size of the item.
        /// </summary>
        /// <param name="constraint">Size constraint.</param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // A plain field measures normally. With items, the children are measured first so
            // their header desired widths exist before the widths are aligned.
            if (!HasItems)
                return base.MeasureOverride(constraint);

            var size = base.MeasureOverride(constraint);
            EnsureHeaderColumnWidths(GetSubFields(false).ToList(), this);
            return size;
        }

        /// <summary>
        /// Determines if the specified item is its own container.
        /// </summary>
        /// <param name="item">Item to check.</param>
        /// <returns>Returns true if the item is its own container, otherwise returns false.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is DataFormField;
        }

        /// <summary>
        /// Creates or identifies the element that is used to display the given item.
        /// </summary>
        /// <returns>A new <see cref="DataFormField"/> instance.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataFormField();
        }

        /// <summary>
        /// Prepares the child container for a given item.
        /// </summary>
        /// <param name="element">Child element.</param>
        /// <param name="item">Item the element represents.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            var field = element as DataFormField;
            if (field == null)
                return;

            field.ParentForm = ParentForm;
            // ParentField is set before any descriptor is applied, because the path, hierarchy
            // level and property lookup all depend on it.
            field.ParentField = this;

            // Bind the data context to this instance's Value property so access to
            // the value that the subfields represent is accessible in XAML
            field.Bind(DataContextProperty, this, "Value");

            var descriptor = item as DataFormFieldDescriptor;
            if (descriptor != null)
                PrepareFieldFromDescriptor(field, descriptor);
        }

        /// <summary>
        /// Called when the element has the provides notification of a <see cref="E:System.Windows.UIElement.GotKeyboardFocus"/> attached event to this element.
        /// </summary>
        /// <param name="e">Event data for this event.</param>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            // Update the active field
            ParentForm.ActiveField = (ParentField ?? (ItemsControl)ParentForm).ItemContainerGenerator.ItemFromContainer(this);

            if (IsEditing)
                return;
            // For an expanded field, focus that arrives from inside a subfield belongs to that
            // subfield, so this field does not react to it.
            if (HasItems && IsExpanded && e.OriginalSource != this)
                if (((DependencyObject)e.OriginalSource).GetVisualParent<DataFormField>() != this)
                    return;

            if (!HasEditor)
            {
                // If the field has no editor, focus the expand toggle (if present)
                var expandButton = GetTemplateChild("ExpandButton") as UIElement;
                if (expandButton != null)
                {
                    expandButton.Focus();
                    return;
                }
            }

            if (IsReadOnly)
                return;

            // GotFocus means the field is always editing, so focus starts the edit. Any other trigger
            // only highlights and waits for that trigger.
            if (BeginEditTrigger == DataFormFieldBeginEditTrigger.GotFocus)
                BeginEdit();
            else
                IsHighlighted = true;
            e.Handled = true;
        }

        /// <summary>
        /// Called when the element has the provides notification of a <see cref="E:System.Windows.UIElement.LostKeyboardFocus"/> attached event to this element.
        /// </summary>
        /// <param name="e">Event data for this event.</param>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);

            // A null NewFocus while an Application exists means focus left the window rather than
            // going to another element, so editing and highlight are kept.
            if (e.NewFocus == null && Application.Current != null)
                return;

            // Keep the current state while focus remains within the editor (or this field if there is no editor)
            if (Editor != null ? Editor.IsKeyboardFocusWithin : IsKeyboardFocusWithin)
                return;

            if (IsEditing)
                EndEdit(true);

            IsHighlighted = false;
        }

        /// <summary>
        /// Invoked when the mouse moves over this element.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // This calls OnMouseEnter, not OnMouseMove, so the base move handler is skipped.
            base.OnMouseEnter(e);

            if (ParentForm.IsLocked || IsReadOnly)
                return;

            // The field is highlighted while the form's headers are active or the pointer is over
            // the editor. The same value sets e.Handled so ancestor fields do not also highlight.
            IsHighlighted = e.Handled = ParentForm.AreFieldHeadersActive || (Editor != null && Editor.IsMouseOver);
        }

        /// <summary>
        /// Gives notification that the mouse is no longer over this element.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            if (!IsFocused && !IsKeyboardFocusWithin)
                IsHighlighted = false;
        }

        /// <summary>
        /// Invoked when an unhandled MouseDown attached event reaches an element in its route that is derived from this class.
        /// Implement this method to add class handling for this event. 
        /// </summary>
        /// <param name="e">The MouseButtonEventArgs that contains the event data. This event data reports details about the mouse button that was pressed and the handled state.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (!IsFocused && !IsKeyboardFocusWithin)
                Focus();
        }

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.PreviewMouseDownEvent"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event. 
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> that contains the event data. This event data reports details about the mouse button that was pressed and the handled state. </param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);

            if (IsEditing || ParentForm.IsLocked)
                return;

            // Clicks inside an expanded field's subfields are left to those subfields.
            if (HasItems && IsExpanded && e.OriginalSource != this)
                if (((DependencyObject)e.OriginalSource).GetVisualParent<DataFormField>() != this)
                    return;

            if (IsFocused || IsKeyboardFocusWithin)
            {
                // The first click only focuses the field. A later click on the focused field
                // begins editing when MouseDownFocused is set or the trigger is GotFocus.
                if ((BeginEditTrigger & DataFormFieldBeginEditTrigger.MouseDownFocused) == DataFormFieldBeginEditTrigger.MouseDownFocused ||
                    BeginEditTrigger == DataFormFieldBeginEditTrigger.GotFocus)
                    BeginEdit();
            }
            else
                Focus();
        }

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.TextCompositionManager.PreviewTextInput"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event. 
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.TextCompositionEventArgs"/> that contains the event data. </param>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);

            if (IsEditing || IsReadOnly)
                return;

            if ((BeginEditTrigger & DataFormFieldBeginEditTrigger.TextInput) != DataFormFieldBeginEditTrigger.TextInput)
                return;

            // Only letters, digits and punctuation start an edit, and the typed text is given to
            // the editor as its starting text. Whitespace and control characters do not.
            if (e.Text.All(c => char.IsLetterOrDigit(c) || char.IsPunctuation(c)))
                BeginEdit(e.Text);
        }

        /// <summary>
        /// Clears the pending edit changes and resets the underlying editor value to its data bound value instead.
        /// </summary>
        public void ClearPendingChanges()
        {
            var expression = GetBindingExpression(ValueProperty);
            if (expression != null)
                expression.UpdateTarget();
            IsDirty = false;
        }

        /// <summary>
        /// Commits any pending edit value changes and writes them back to the data this instance is bound to, if applicable.
        /// </summary>
        public void CommitPendingChanges()
        {
            var expression = GetBindingExpression(ValueProperty);
            if (expression != null)
                expression.UpdateSource();
            IsDirty = false;

            // If the owning value is a value type, the updated copy has to be written back
            // through the owner's own binding. This is deferred until the current values
            // have been updated.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var valueType = ParentField != null
                    ? ParentField.PropertyType
                    : ParentForm.DataType;

                // valueType is read from ParentField.PropertyType or ParentForm.DataType without a
                // null check, so the owner's type is expected to be resolvable by the time this
                // deferred work runs.
                if (valueType.IsValueType)
                {
                    var binding = ParentField != null
                        ? ParentField.GetBindingExpression(ValueProperty)
                        : ParentForm.GetBindingExpression(DataForm.DataProperty);
                    if (binding != null)
                        binding.UpdateSource();
                }
            }), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Returns the immediate <see cref="DataFormField"/> instances contained within this instance.
        /// </summary>
        /// <param name="deep">If true, will traverse the entire hierarchical tree.</param>
        /// <returns>An enumerable collection of <see cref="DataFormField"/> instances.</returns>
        public IEnumerable<DataFormField> GetSubFields(bool deep)
        {
            foreach (var item in Items)
            {
                // Items without a generated container, such as those not yet realised, are
                // skipped.
                var field = ItemContainerGenerator.ContainerFromItem(item) as DataFormField;
                if (field != null)
                {
                    // In a deep walk, a field's descendants are yielded before the field itself.
                    if (deep && field.HasItems)
                    {
                        // Get the items sub fields
                        foreach (var subfield in field.GetSubFields(true))
                            yield return subfield;
                    }
                    yield return field;
                }
            }
        }

        /// <summary>
        /// Ends the edit action of this field.
        /// </summary>
        /// <param name="action">The edit action to perform.</param>
        public void EndEdit(EditEndingAction action)
        {
            if (Editor != null)
                Editor.EndEdit(action);
            else
                IsEditing = false;
        }

        /// <summary>
        /// Raises the routed <see cref="ValueChangedEvent"/> event.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnValueChanged(object oldValue, object newValue)
        {
            this.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, ValueChangedEvent));
        }

        /// <summary>
        /// Raises the routed <see cref="IsExpandedChangedEvent"/> event.
        /// </summary>
        protected virtual void OnIsExpandedChanged()
        {
            this.RaiseEvent(new RoutedEventArgs(IsExpandedChangedEvent, this));
        }

        internal void ClearValueBinding()
        {
            BindingOperations.ClearBinding(Editor, ContentControl.ContentProperty);
            BindingOperations.ClearBinding(this, ValueProperty);
        }

        internal static void EnsureHeaderColumnWidths(IList<DataFormField> fields, DataFormField parentField = null)
        {
            // Give all fields the same header column width, the largest desired header width
            // (or the parent's current width, if larger).

            var width = parentField != null ? parentField.HeaderColumnWidth : 0;
            if (double.IsNaN(width))
                width = 0;

            // Calculate max first as each column needs to consider all other columns in the context container before setting it's width
            foreach (var f in fields)
            {
                var desiredWidth = f.GetHeaderDesiredWidth();
                // A field with no header, or with no template applied yet, reports NaN and is
                // skipped.
                if (!double.IsNaN(desiredWidth))
                    width = Math.Max(desiredWidth, width);
            }

            // Now that we've found largest value for the context container, set it to the columns
            foreach (var f in fields)
            {
                f.HeaderColumnWidth = width;
            }
        }

        internal void EnsureDataDependencies()
        {
            // The first call before Loaded is ignored. The Loaded handler in the constructor calls
            // this again once the parent form and template are in place.
            if (!IsLoaded)
                return;

            EnsureHeader();
            EnsureEditorSettings();

            if (GetBindingExpression(ValueProperty) == null)
                SetupValueBinding();

            var settings = EditorSettings;
            // A field with no subfields always has an editor. A field with subfields has one only
            // when its settings allow in-cell editing or always showing a text box.
            HasEditor = !HasItems || (settings != null && (settings.IsInCellEditingEnabled || settings.AlwaysShowTextBox));
        }

        internal static void PrepareFieldFromDescriptor(DataFormField field, DataFormFieldDescriptor descriptor)
        {
            field.Descriptor = descriptor;

            // Clear local values and use bindings to descriptor

            field.Bind(PropertyNameProperty, descriptor, "PropertyName");

            // Each descriptor property clears the field's local value first. Where the descriptor
            // has no value, it takes the field's current value, and then the field is bound to the
            // descriptor, which holds the value from then on.
            field.ClearValue(EditorSettingsProperty);
            if (descriptor.EditorSettings != null || EditorSettingsProperty.IsUnsetValue(field))
                field.Bind(EditorSettingsProperty, descriptor, "EditorSettings", BindingMode.TwoWay);

            field.ClearValue(HeaderProperty);
            // The header is copied into the descriptor when it has no DisplayName, or when the
            // field's header came from something other than defaults or styles. In other words, an
            // explicitly set header wins over the descriptor's name.
            if (descriptor.DisplayName == null || !HeaderProperty.IsUnsetValue(field, BaseValueSource.Default,
                BaseValueSource.DefaultStyle, BaseValueSource.DefaultStyleTrigger, BaseValueSource.ImplicitStyleReference))
                descriptor.DisplayName = field.Header;
            field.Bind(HeaderProperty, descriptor, "DisplayName", BindingMode.TwoWay);

            field.ClearValue(IsExpandedProperty);
            if (descriptor.IsExpanded == null)
                descriptor.IsExpanded = field.IsExpanded;
            field.Bind(IsExpandedProperty, descriptor, "IsExpanded", BindingMode.TwoWay);

            field.ClearValue(ValueStringFormatProperty);
            if (descriptor.StringFormat == null)
                descriptor.StringFormat = field.ValueStringFormat;
            field.Bind(ValueStringFormatProperty, descriptor, "StringFormat");

            field.ClearValue(BeginEditTriggerProperty);
            if (descriptor.BeginEditTrigger == null)
                descriptor.BeginEditTrigger = field.BeginEditTrigger;
            field.Bind(BeginEditTriggerProperty, descriptor, "BeginEditTrigger");

            field.ClearValue(IsReadOnlyProperty);
            if (descriptor.IsReadOnly == null)
                descriptor.IsReadOnly = field.IsReadOnly;
            field.Bind(IsReadOnlyProperty, descriptor, "IsReadOnly");

            field.ClearValue(VisibilityProperty);
            if (descriptor.IsVisible == null)
                descriptor.IsVisible = field.Visibility == Visibility.Visible;
            // IsVisible is two-way through a converter, so hiding the field also updates the
            // descriptor.
            field.Bind(VisibilityProperty, descriptor, "IsVisible", BindingMode.TwoWay, BooleanToVisibilityConverter.Default);

            field.ClearValue(ValueTemplateProperty);
            if (descriptor.ValueTemplate != null)
                field.ValueTemplate = descriptor.ValueTemplate;

            field.ClearValue(ItemsSourceProperty);
            // Subfields come only from the descriptor; any ItemsSource set earlier is discarded.
            if (descriptor.HasSubFields)
                field.ItemsSource = descriptor.SubFields;

            if (descriptor.FieldStyle != null)
                field.Bind(StyleProperty, descriptor, "FieldStyle");
        }

        #endregion // Methods

        #region Event Handlers

        private void HandleEditorSettingsChanged(EditorSettings settings)
        {
            // Before Loaded, HasEditor is computed by EnsureDataDependencies instead.
            if (!IsLoaded)
                return;

            HasEditor = !HasItems || (settings != null && (settings.IsInCellEditingEnabled || settings.AlwaysShowTextBox));
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Handle down navigation
            if (e.Key == Key.Down && !e.Handled)
            {
                e.Handled = FocusNext(false);
                return;
            }

            // Handle up navigation
            if (e.Key == Key.Up && !e.Handled)
            {
                e.Handled = FocusPrevious(false);
                return;
            }

            // Handle tab navigation
            if (e.Key == Key.Tab && !e.Handled)
            {
                // Only Shift counts as reverse. Any other modifier combination moves forward.
                e.Handled = Keyboard.Modifiers == ModifierKeys.Shift
                    ? FocusPrevious(true)
                    : FocusNext(true);
                return;
            }

            if (IsEditing)
            {
                HandleKeyDownEditing(e);
                return;
            }

            if (e.Key == Key.Return && !e.Handled && (BeginEditTrigger & DataFormFieldBeginEditTrigger.EnterKeyDown) == DataFormFieldBeginEditTrigger.EnterKeyDown)
            {
                BeginEdit();
                e.Handled = true;
            }
        }

        private bool FocusNext(bool isTab)
        {
            if (isTab)
            {
                // Use WPF tab navigation
                var focusedElement = (UIElement)Keyboard.FocusedElement;
                // Tab and Shift+Tab go through WPF's own traversal from the focused element rather
                // than through this field order.
                return focusedElement != null && focusedElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }

            var field = GetAdjacentField(1);
            if (field == null)
                return false;
            // Read-only fields are skipped by recursing from them in the same direction.
            if (field.IsReadOnly)
                return field.FocusNext(false);

            field.Focus();
            return true;
        }

        private bool FocusPrevious(bool isTab)
        {
            if (isTab)
            {
                // Use WPF tab navigation
                var focusedElement = (UIElement)Keyboard.FocusedElement;
                return focusedElement != null && focusedElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }

            var field = GetAdjacentField(-1);
            if (field == null)
                return false;
            if (field.IsReadOnly)
                return field.FocusPrevious(false);

            field.Focus();
            return true;
        }

        private DataFormField GetAdjacentField(int direction)
        {
            // Moving down into an expanded field goes to its first child before its siblings.
            if (direction > 0 && HasItems && IsExpanded)
                return ItemContainerGenerator.ContainerFromIndex(0) as DataFormField;

            var parent = ParentField ?? (ItemsControl)ParentForm;
            // The index comes from the generator of the field's own owner, which is the parent
            // field or, at top level, the form.
            int index = parent.ItemContainerGenerator.IndexFromContainer(this);
            int newIndex = index + direction;

            // Sibling field
            if (newIndex >= 0 && newIndex < parent.Items.Count)
                return parent.ItemContainerGenerator.ContainerFromIndex(newIndex) as DataFormField;

            // Moving up from the first child lands on the parent field itself.
            if (newIndex == -1 && ParentField != null)
                return ParentField;

            // Parent's next sibling
            return ParentField != null ? ParentField.GetNextFieldAfter() : null;
        }

        private DataFormField GetNextFieldAfter()
        {
            var parent = ParentField ?? (ItemsControl)ParentForm;
            int newIndex = parent.ItemContainerGenerator.IndexFromContainer(this) + 1;
            if (newIndex > 0 && newIndex < parent.Items.Count)
                return parent.ItemContainerGenerator.ContainerFromIndex(newIndex) as DataFormField;
            return ParentField != null ? ParentField.GetNextFieldAfter() : null;
        }

        private void HandleKeyDownEditing(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (Editor == null)
                    return;

                // Outside of a popup the edit is handled right away; within a popup (like a color picker) it is deferred
                var popup = ((DependencyObject)e.OriginalSource).GetVisualParent<System.Windows.Controls.Primitives.Popup>();
                if (popup == null)
                {
                    // With the GotFocus trigger the field is always in edit mode, so Escape only
                    // reverts the pending value instead of leaving the edit.
                    if (BeginEditTrigger == DataFormFieldBeginEditTrigger.GotFocus)
                        Editor.ClearPendingChanges();
                    else
                        Editor.EndEdit(EditEndingAction.Cancel);
                }
                else
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (BeginEditTrigger == DataFormFieldBeginEditTrigger.GotFocus)
                        {
                            Editor.ClearPendingChanges();
                            // Reverting can move focus out of the editor; focus is restored while
                            // it is still editing.
                            if (Editor.IsEditing)
                                Editor.EnsureFocusInternal();
                        }
                        else
                            Editor.EndEdit(EditEndingAction.Cancel);
                    }), DispatcherPriority.ContextIdle);
                }

                e.Handled = true;
                return;
            }

            if (e.Key == Key.Return)
            {
                // Note that this event will bubble through the entire visual tree,
                // so we need to know that the event has been handled already, as its
                // then possible that the parent fields may handle it as well!
                if (e.Handled)
                    return;

                switch (EditingEnterKeyAction)
                {
                    case DataFormFieldEnterKeyAction.CommitAndMoveNext:
                        if (Editor != null)
                            Editor.CommitPendingChanges();
                        // The move uses WPF directional navigation (Down), not the field order
                        // used by the arrow keys.
                        MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
                        break;
                    case DataFormFieldEnterKeyAction.CommitAndEndEdit:
                        EndEdit(true);
                        break;
                    case DataFormFieldEnterKeyAction.CommitEdit:
                        if (Editor != null)
                            Editor.CommitPendingChanges();
                        break;
                    case DataFormFieldEnterKeyAction.None:
                        break;
                }

                e.Handled = true;
            }
        }

        private void BeginEdit(string initialText = null)
        {
            if (IsReadOnly || !HasEditor)
                return;

            if (Editor != null)
                Editor.BeginEdit(initialText);
        }

        private void EndEdit(bool commit)
        {
            // The editor is told only when it is actually editing. Committing to the data source
            // still happens whenever the form auto-commits.
            if (Editor != null && Editor.IsEditing)
                Editor.EndEdit(commit ? EditEndingAction.Commit : EditEndingAction.Cancel);

            // Automatically commit the changes if the parent form is set up to do so
            if (commit && ParentForm.CommitChanges)
                CommitPendingChanges();
        }

        private void HandleIsEditingChanged(bool isEditing)
        {
            // We may not have a value editor...
            if (Editor == null)
                return;

            if (isEditing)
            {
                if (!Editor.IsEditing)
                    Editor.BeginEdit();
                // The editing visuals replace the highlight while the edit is in progress.
                IsHighlighted = false;
            }
            else
            {
                // Setting IsEditing to false from outside cancels the edit and does not commit it.
                if (Editor.IsEditing)
                    Editor.EndEdit(EditEndingAction.Cancel);

                // If focus remains within this field, keep it highlighted
                if (IsFocused || IsKeyboardFocusWithin)
                    IsHighlighted = true;
            }
        }

        private void HandleIsExpandedChanged(bool isExpanded)
        {
            // A field's own editor and its expanded subfields are not edited at the same time, so
            // an active edit is committed when the field expands.
            if (isExpanded)
            {
                EnsureSubFieldParentValue();

                if (IsEditing)
                    EndEdit(true);
            }

            OnIsExpandedChanged();
        }

        private void HandlePropertyNameChanged()
        {
            // The binding is rebuilt first so the property descriptor that the settings lookup
            // uses matches the new name.
            SetupValueBinding();
            EnsureEditorSettings();
        }

        private void HandleValueChanged(object oldValue, object newValue)
        {
            // Equal old and new values raise nothing, so re-applying the same value through
            // UpdateTarget does not commit or raise ValueChanged.
            if (Equals(oldValue, newValue))
                return;

            // While editing, a valid change is written back at once when the form commits
            // automatically. Otherwise the field is marked dirty until its pending changes are
            // committed or cleared.
            if (IsEditing)
            {
                if (!HasError && ParentForm.CommitChanges)
                    CommitPendingChanges();
                else
                    IsDirty = true;
            }

            // At level 2 or deeper, the parent field's editor shows a string built from this
            // value. That string is rebuilt at ContextIdle so it reflects the committed child
            // value.
            if (HierarchyLevel > 1 && ParentField.Editor != null)
                Dispatcher.BeginInvoke(new Action(ParentField.Editor.InvalidateContentString), DispatcherPriority.ContextIdle);

            // Update sibling binding sources
            var dataType = ParentField != null ? ParentField.PropertyType : ParentForm.DataType;
            // When the owner type does not raise INotifyPropertyChanged, sibling fields are never
            // told that this write changed the object. Each sibling's target is refreshed
            // explicitly, and deferred so the refresh reads the value after the write.
            if (dataType.GetInterface("INotifyPropertyChanged") == null)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    var fields = ParentField != null
                        ? ParentField.GetSubFields(false)
                        : ParentForm.GetFields(false);
                    foreach (var f in fields)
                    {
                        var binding = f.GetBindingExpression(ValueProperty);
                        if (binding != null)
                            binding.UpdateTarget();
                    }
                }));
            }

            OnValueChanged(oldValue, newValue);
        }

        private void HandleHeaderColumnWidthChanged(double newWidth)
        {
            // Only fields with subfields propagate, and only for a real width. The propagation is
            // deferred so it runs outside the property-change callback.
            if (!HasItems || newWidth == 0 || double.IsNaN(newWidth))
                return;

            // Ensure headers widths are synchronized if this one has changed
            Dispatcher.BeginInvoke(new Action(() => EnsureHeaderColumnWidths(GetSubFields(false).ToList(), this)));
        }

        #endregion // Event Handlers

        #region Implementation

        private void EnsureHeader()
        {
            if (!HeaderProperty.IsUnsetValue(this))
                return;

            // Fall back on the descriptor's name or the property name (if still applicable).
            if (Descriptor != null)
                Header = Descriptor.DisplayName ?? Descriptor.PropertyName;
        }

        private void EnsureEditorSettings()
        {
            var settings = EditorSettings;
            if (settings == null && Descriptor != null)
                settings = Descriptor.EditorSettings;
            // The settings lookup falls through in order: the field's own value, the descriptor's,
            // an attribute on the property, then a factory default for the property. A field with
            // no subfields finally gets the settings for object.
            if (settings == null && PropertyDescriptor != null)
                settings = PropertyDescriptor.GetAttribute<EditorSettings>() ?? EditorSettingsFactory.GetSettings(PropertyDescriptor);
            if (settings == null && !HasItems)
                settings = EditorSettingsFactory.GetSettings(typeof(object));

            // The settings object is shared and is changed in place here, so the first field to
            // resolve a type fills in PropertyType.
            if (settings != null && settings.PropertyType == null && PropertyDescriptor != null)
                settings.PropertyType = PropertyDescriptor.PropertyType;

            EditorSettings = settings;
        }

        private void SetupValueBinding()
        {
            // A binding is created TwoWay only when neither the field nor the underlying property
            // descriptor is read-only, because writing back to a read-only property throws at run
            // time.
            var isWritable = !IsReadOnly;

            if (isWritable)
            {
                // If the property descriptor is read-only, the binding should be read-only to avoid exceptions at run-time
                var pd = PropertyDescriptor;
                isWritable = pd == null || !pd.IsReadOnly;
                // IsReadOnly is set only when the user has not set it. A field with subfields, or
                // one whose type is a list, stays editable even over a read-only property, since
                // its contents can still change.
                if (!isWritable && IsReadOnlyProperty.IsUnsetValue(this))
                    IsReadOnly = !HasItems && !PropertyType.IsList();
            }

            SetupValueBinding(PropertyName, isWritable);
        }

        private void SetupValueBinding(string propertyName, bool isWritable)
        {
            string expression;
            object source;
            if (ParentField != null)
            {
                source = ParentField;
                expression = "Value." + propertyName;
            }
            else
            {
                source = ParentForm;
                expression = "Data." + propertyName;
            }

            // The binding runs against the parent field's Value (or the form's Data) with a dotted
            // path, so nested fields follow their parent's current object. For example,
            // PropertyName "City" under a parent yields "Value.City" sourced from the parent
            // field.
            var binding = new Binding(expression)
            {
                Source = source,
                Mode = isWritable ? BindingMode.TwoWay : BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                NotifyOnValidationError = true,
                ValidatesOnExceptions = true,
                ValidatesOnDataErrors = true,
                NotifyOnSourceUpdated = true
            };
            // Any local value is removed first so the new binding is not shadowed.
            ClearValue(ValueProperty);
            try
            {
                BindingOperations.SetBinding(this, ValueProperty, binding);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private double GetHeaderDesiredWidth()
        {
            if (Header == null)
                return double.NaN;

            // Measure the header element without constraints and return its desired width
            var header = GetTemplateChild("Header") as UIElement;
            if (header == null)
                return double.NaN;

            // The header is measured with an infinite size so the result is its natural width, not
            // one clipped by the current column.
            header.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return header.DesiredSize.Width;
        }

        private void EnsureEditorProperties()
        {
            if (Editor == null)
                return;

            Editor.ValidateOnContentChange = true;

            var settings = EditorSettings;
            if (settings != null)
            {
                if (settings.EditorStyle != null)
                    Editor.Style = settings.EditorStyle;
                if (!settings.IsInCellEditingEnabled)
                    Editor.IsInCellEditingEnabled = false;
            }

            // Each editor property is taken from the field only when neither the editor's style
            // nor a default sets it, so editor styles keep priority.
            if (Control.VerticalContentAlignmentProperty.IsUnsetValue(Editor, BaseValueSource.Default, BaseValueSource.DefaultStyle))
                Editor.Bind(Control.VerticalContentAlignmentProperty, this, "VerticalContentAlignment");
            if (Control.HorizontalContentAlignmentProperty.IsUnsetValue(Editor, BaseValueSource.Default, BaseValueSource.DefaultStyle))
                Editor.Bind(Control.HorizontalContentAlignmentProperty, this, "HorizontalContentAlignment");
            if (ContentControl.ContentTemplateProperty.IsUnsetValue(Editor, BaseValueSource.Default, BaseValueSource.DefaultStyle))
                Editor.Bind(ContentControl.ContentTemplateProperty, this, "ValueTemplate");
            if (ContentControl.ContentStringFormatProperty.IsUnsetValue(Editor, BaseValueSource.Default, BaseValueSource.DefaultStyle))
                Editor.Bind(ContentControl.ContentStringFormatProperty, this, "ValueStringFormat");

            // Use resource references for the editing brushes
            if (EditingContentControl.EditingBackgroundProperty.IsUnsetValue(Editor, BaseValueSource.Default, BaseValueSource.DefaultStyle))
                Editor.SetResourceReference(EditingContentControl.EditingBackgroundProperty, EditorEditingBackgroundKey);
            if (EditingContentControl.EditingBorderBrushProperty.IsUnsetValue(Editor, BaseValueSource.Default, BaseValueSource.DefaultStyle))
                Editor.SetResourceReference(EditingContentControl.EditingBorderBrushProperty, EditorEditingBorderBrushKey);

            // Set up two-way binding to the value property
            var binding = new Binding("Value")
            {
                Mode = BindingMode.TwoWay,
                Source = this,
                ValidatesOnExceptions = true,
                NotifyOnValidationError = true,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
            };
            Editor.SetBinding(ContentControl.ContentProperty, binding);
        }

        private PropertyDescriptor GetPropertyDescriptor()
        {
            var name = PropertyName;
            if (name == null || ParentForm == null || ParentForm.DataType == null)
                return null;

            Type type;
            object instance;
            if (ParentField != null)
            {
                type = ParentField.PropertyType;
                instance = ParentField.Value;
            }
            else
            {
                type = ParentForm.DataType;
                instance = ParentForm.Data;
            }
            // The property descriptor is looked up on the parent field's declared type with the
            // parent's current value as the instance, so a nested field resolves against the
            // object it edits rather than against the form's root data.
            return type != null ? DataForm.GetPropertyDescriptors(type, instance)[name] : null;
        }

        private void EnsureSubFieldParentValue()
        {
            // If this expandable field is showing subfields but the parent value is null, then
            // create an instance of the property type so that the subfields have a value to edit.
            if (Value != null)
                return;

            var type = PropertyType;
            if (type == null)
                return;

            // This needs a public parameterless constructor for the property type. Without one,
            // CreateInstance throws during the expand.
            Value = Activator.CreateInstance(type);

            // Commit the new instance or mark the field as dirty
            if (!IsEditing)
            {
                if (ParentForm.CommitChanges)
                    CommitPendingChanges();
                else
                    IsDirty = true;
            }
        }

        #endregion // Implementation
    }
}
