using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// It is a visualization for editing properties of an object.
    /// </summary>
    [DesignTimeVisible(true)]
    public class DataForm : ItemsControl
    {
        #region Public Fields
        /// <summary>
        /// The resource key for the Background brush.
        /// </summary>
        public static readonly ComponentResourceKey BackgroundKey = new ComponentResourceKey(typeof(DataForm), "BackgroundKey");

        /// <summary>
        /// The resource key for the BorderBrush brush.
        /// </summary>
        public static readonly ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof(DataForm), "BorderBrushKey");

        /// <summary>
        /// Identifies the AutoGeneratingField routed event.
        /// </summary>
        public static readonly RoutedEvent AutoGeneratingFieldEvent = EventManager.RegisterRoutedEvent("AutoGeneratingField", RoutingStrategy.Bubble, typeof(AutoGeneratingFieldEventHandler), typeof(DataForm));

        /// <summary>
        /// Identifies the DataChanged routed event.
        /// </summary>
        public static readonly RoutedEvent DataChangedEvent = EventManager.RegisterRoutedEvent("DataChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DataForm));

        /// <summary>
        /// Identifies the ActiveFieldChanged routed event.
        /// </summary>
        public static readonly RoutedEvent ActiveFieldChangedEvent = EventManager.RegisterRoutedEvent("ActiveFieldChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DataForm));

        private static readonly DependencyPropertyKey _ActiveFieldPropertyKey =
            DependencyProperty.RegisterReadOnly("ActiveField",
            typeof(object), typeof(DataForm), new PropertyMetadata(null, (s, e) => { ((DataForm)s).OnActiveFieldChanged(e.OldValue, e.NewValue); }));

        /// <summary>
        /// Identifies the ActiveField dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveFieldProperty = _ActiveFieldPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the AreFieldHeadersActive dependency property.
        /// </summary>
        public static readonly DependencyProperty AreFieldHeadersActiveProperty =
            DependencyProperty.Register("AreFieldHeadersActive", typeof(bool), typeof(DataForm), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the BeginEditTrigger dependency property.
        /// </summary>
        public static readonly DependencyProperty BeginEditTriggerProperty =
            DependencyProperty.Register("BeginEditTrigger", typeof(DataFormFieldBeginEditTrigger), typeof(DataForm),
            new FrameworkPropertyMetadata(DataFormFieldBeginEditTrigger.GotFocus, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the CommitChanges dependency property.
        /// </summary>
        public static readonly DependencyProperty CommitChangesProperty =
            DependencyProperty.Register("CommitChanges", typeof(bool), typeof(DataForm),
            new PropertyMetadata(false, (s, e) => { ((DataForm)s).HandleCommitChangesChanged((bool)e.NewValue); }));

        /// <summary>
        /// Identifies the Data dependency property.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(DataForm),
            new UIPropertyMetadata(null, (s, e) => { ((DataForm)s).HandleDataChanged(e.OldValue, e.NewValue); }));

        /// <summary>
        /// Identifies the DataType dependency property.
        /// </summary>
        public static readonly DependencyProperty DataTypeProperty =
            DependencyProperty.Register("DataType", typeof(Type), typeof(DataForm), new UIPropertyMetadata(null, null));

        /// <summary>
        /// Identifies the EditingEnterKeyAction dependency property.
        /// </summary>
        public static readonly DependencyProperty EditingEnterKeyActionProperty =
            DependencyProperty.Register("EditingEnterKeyAction", typeof(DataFormFieldEnterKeyAction), typeof(DataForm),
            new FrameworkPropertyMetadata(DataFormFieldEnterKeyAction.CommitAndMoveNext, FrameworkPropertyMetadataOptions.Inherits));

        private static readonly DependencyPropertyKey _HasErrorPropertyKey =
            DependencyProperty.RegisterReadOnly("HasError", typeof(bool), typeof(DataForm), new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the HasError dependency property.
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty = _HasErrorPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the IsLocked dependency property.
        /// </summary>
        public static readonly DependencyProperty IsLockedProperty =
            DependencyProperty.Register("IsLocked", typeof(bool), typeof(DataForm),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the ShowReadOnlyFields dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowReadOnlyFieldsProperty =
            DependencyProperty.Register("ShowReadOnlyFields", typeof(bool), typeof(DataForm),
            new PropertyMetadata(false, (s, e) => { ((DataForm)s).HandleShowReadOnlyFieldsChanged((bool)e.NewValue); }));

        /// <summary>
        /// Identifies the ShowSubFields dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowSubFieldsProperty =
            DependencyProperty.Register("ShowSubFields", typeof(bool), typeof(DataForm),
            new PropertyMetadata(false, (s, e) => { ((DataForm)s).HandleShowSubFieldsChanged((bool)e.NewValue); }));

        /// <summary>
        /// Identifies the Sorting dependency property.
        /// </summary>
        public static readonly DependencyProperty SortingProperty =
            DependencyProperty.Register("Sorting", typeof(PropertySorting), typeof(DataForm),
            new PropertyMetadata(PropertySorting.Unsorted, (s, e) => { ((DataForm)s).HandleSortingChanged((PropertySorting)e.NewValue); }));

        /// <summary>
        /// Identifies the ValidationRules dependency property.
        /// </summary>
        public static readonly DependencyProperty ValidationRulesProperty =
            DependencyProperty.Register("ValidationRules", typeof(IEnumerable<ValidationRule>), typeof(DataForm),
            new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        #endregion

        #region Public Events
        /// <summary>
        /// Occurs when a data form field is auto generated
        /// </summary>
        public event AutoGeneratingFieldEventHandler AutoGeneratingField
        {
            add { AddHandler(AutoGeneratingFieldEvent, value); }
            remove { RemoveHandler(AutoGeneratingFieldEvent, value); }
        }

        /// <summary>
        /// Occurs when the Data property is changed.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> DataChanged
        {
            add { AddHandler(DataChangedEvent, value); }
            remove { RemoveHandler(DataChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when the ActiveField is changed.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<object> ActiveFieldChanged
        {
            add { AddHandler(ActiveFieldChangedEvent, value); }
            remove { RemoveHandler(ActiveFieldChangedEvent, value); }
        }
        #endregion

        #region Static Constructor
        static DataForm()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DataForm), new FrameworkPropertyMetadata(typeof(DataForm)));
        }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Creates a new instance of the DataForm class.
        /// </summary>
        public DataForm()
        {
            MaxSubFieldDepth = 1;
            AddHandler(DataFormField.ValueChangedEvent, new RoutedPropertyChangedEventHandler<object>(HandleDataFieldValueChanged));
            AddHandler(Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleValidationErrorEvent));

            // One-shot Loaded handler: it removes itself so reloading the control does not
            // regenerate fields or recreate the data.
            RoutedEventHandler initializationHandler = null;
            initializationHandler =
            (a, b) =>
            {
                Loaded -= initializationHandler;

                if (Data != null)
                {
                    // Fields are generated only when none were supplied; supplied fields just get
                    // their header column widths aligned.
                    if (!HasItems)
                        AutoGenerateFields(true);
                    else
                    {
                        // Apply field column widths in case we have set the fields already.
                        DataFormField.EnsureHeaderColumnWidths(GetFields(false).ToList());
                    }

                    Dispatcher.BeginInvoke(new Action<bool>(Validate), DispatcherPriority.ContextIdle, false);
                }
                else if (DataType != null)
                {
                    // With only a DataType, an instance is created through a parameterless
                    // constructor; setting Data reruns the change handler. Types without one leave
                    // Data null.
                    var ctor = DataType.GetConstructor(Type.EmptyTypes);
                    if (ctor != null)
                    {
                        Data = ctor.Invoke(null);
                    }
                }
            };

            Loaded += initializationHandler;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the maximum number of sub field levels to create.
        /// </summary>
        public int MaxSubFieldDepth { get; set; }

        /// <summary>
        /// Gets a value indicating if the fields are auto generated.
        /// </summary>
        protected bool AreFieldsAutoGenerated
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the currently active field.
        /// </summary>
        public object ActiveField
        {
            get { return GetValue(ActiveFieldProperty); }
            internal set { SetValue(_ActiveFieldPropertyKey, value); }
        }

        /// <summary>
        /// Gets and sets a value indicating if the field headers are considered active for updates.
        /// </summary>
        public bool AreFieldHeadersActive
        {
            get { return (bool)GetValue(AreFieldHeadersActiveProperty); }
            set { SetCurrentValue(AreFieldHeadersActiveProperty, value); }
        }

        /// <summary>
        /// Gets or sets the edit trigger to use inside DataFormFields.
        /// </summary>
        public DataFormFieldBeginEditTrigger BeginEditTrigger
        {
            get { return (DataFormFieldBeginEditTrigger)GetValue(BeginEditTriggerProperty); }
            set { SetCurrentValue(BeginEditTriggerProperty, value); }
        }

        /// <summary>
        /// Gets and sets if the control should commit pending changes in the fields to the data.
        /// </summary>
        public bool CommitChanges
        {
            get { return (bool)GetValue(CommitChangesProperty); }
            set { SetValue(CommitChangesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the object who's properties are to be edited.
        /// </summary>
        [Description("The object who's properties are to be edited.")]
        [Category("Common")]
        [Browsable(true)]
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetCurrentValue(DataProperty, value); }
        }

        /// <summary>
        /// Gets and sets the Type of the Data to be edited. May be specified to show the
        /// form's fields if the Data itself is null.
        /// </summary>
        [Browsable(true)]
        [Description("The Type of the data to edit.")]
        [Category("Common")]
        public Type DataType
        {
            get { return (Type)GetValue(DataTypeProperty); }
            set { SetCurrentValue(DataTypeProperty, value); }
        }

        /// <summary>
        /// Gets and sets the action to take when the Enter key is pressed while a 
        /// DataFormField is in edit mode.
        /// </summary>
        public DataFormFieldEnterKeyAction EditingEnterKeyAction
        {
            get { return (DataFormFieldEnterKeyAction)GetValue(EditingEnterKeyActionProperty); }
            set { SetCurrentValue(EditingEnterKeyActionProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating if the form currently has validation errors.
        /// </summary>
        [Browsable(false)]
        public bool HasError
        {
            get { return (bool)GetValue(HasErrorProperty); }
            private set { SetValue(_HasErrorPropertyKey, value); }
        }

        /// <summary>
        /// Gets and sets if the form is locked and changes should not be accepted.
        /// </summary>
        public bool IsLocked
        {
            get { return (bool)GetValue(IsLockedProperty); }
            set { SetValue(IsLockedProperty, value); }
        }

        /// <summary>
        /// Gets and sets if fields from properties marked IsReadOnly should be shown.
        /// </summary>
        /// <remarks>This only applies to the default fields that are created when the ItemsSource is null (auto-generation).</remarks>
        public bool ShowReadOnlyFields
        {
            get { return (bool)GetValue(ShowReadOnlyFieldsProperty); }
            set { SetValue(ShowReadOnlyFieldsProperty, value); }
        }

        /// <summary>
        /// Gets and sets if sub fields should be shown for those that support it.
        /// </summary>
        /// <remarks>
        /// Sub fields may be added programmatically with the SubFields collection and can also be generated automatically from the 
        /// value of the field.
        /// This only applies to the default fields that are created when the ItemsSource is null (auto-generation).</remarks>
        public bool ShowSubFields
        {
            get { return (bool)GetValue(ShowSubFieldsProperty); }
            set { SetValue(ShowSubFieldsProperty, value); }
        }

        /// <summary>
        /// Gets and sets the sorting to use for the fields.
        /// </summary>
        public PropertySorting Sorting
        {
            get { return (PropertySorting)GetValue(SortingProperty); }
            set { SetValue(SortingProperty, value); }
        }

        /// <summary>
        /// Gets and sets an object based collection of validation rules
        /// that are applied to the overall form when changes are applied to the 
        /// underlying object.
        /// </summary>
        public IEnumerable<ValidationRule> ValidationRules
        {
            get { return (IEnumerable<ValidationRule>)GetValue(ValidationRulesProperty); }
            set { SetValue(ValidationRulesProperty, value); }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Called when the size of the control is measured.
        /// </summary>
        /// <param name="constraint"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size constraint)
        {
            Size result = base.MeasureOverride(constraint);

            // Header column widths are aligned on every measure so fields added later still line
            // up.
            DataFormField.EnsureHeaderColumnWidths(GetFields(false).ToList());

            return result;
        }

        /// <summary>
        /// Called to determine if an object is its own container.
        /// </summary>
        /// <param name="item">The object.</param>
        /// <returns>A value indicating if it is its own container</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // UIElement items, such as DataFormFields declared directly, are used as they are;
            // other items are wrapped in a new DataFormField.
            return item is UIElement;
        }

        /// <summary>
        /// Called to get a new container for an item.
        /// </summary>
        /// <returns>A DependencyObject of an acceptable container type for the control.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataFormField();
        }

        /// <summary>
        /// Prepares a container for an item to display by setting the container data to the item 
        /// and by setting any necessary container properties.
        /// </summary>
        /// <param name="element">The container.</param>
        /// <param name="item">The item being placed inside.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            DataFormField formField = element as DataFormField;
            if (formField == null)
                return;

            formField.ParentForm = this;

            // Each field's DataContext follows Data one way so fields rebind when the object is
            // replaced.
            formField.Bind(FrameworkElement.DataContextProperty, this, "Data", BindingMode.OneWay);

            DataFormFieldDescriptor descriptor = item as DataFormFieldDescriptor;
            if (descriptor != null)
            {
                DataFormField.PrepareFieldFromDescriptor(formField, descriptor);
            }
        }

        /// <summary>
        /// Sets the focus the first available field.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            // Only focus landing on the form itself is forwarded to the first field; focus coming
            // from a child is left alone.
            if (e.OriginalSource != this || !HasItems)
                return;

            DataFormField field = ItemContainerGenerator.ContainerFromIndex(0) as DataFormField;
            if (field != null)
                field.Focus();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Resets the form back to the original values.
        /// </summary>
        /// <remarks>
        /// This rejects all changes pending on fields since the last time the changes
        /// were committed.
        /// </remarks>
        public void Reset()
        {
            foreach (DataFormField field in GetFields(true))
            {
                field.ClearPendingChanges();
            }
        }

        /// <summary>
        /// Gets the fields created by this form.
        /// </summary>
        /// <param name="deep">Indicates if an object graph search should be performed to get all sub fields.</param>
        /// <returns>A collection of fields.</returns>
        /// <remarks>This only gets fields that we currently created in the container.</remarks>
        public IEnumerable<DataFormField> GetFields(bool deep)
        {
            foreach (object item in Items)
            {
                DataFormField field = ItemContainerGenerator.ContainerFromItem(item) as DataFormField;
                if (field != null)
                {
                    // In deep mode sub fields are yielded before their parent. Only realized
                    // containers are returned.
                    if (deep && field.HasItems)
                    {
                        foreach (DataFormField subField in field.GetSubFields(true))
                        {
                            yield return subField;
                        }
                    }
                    yield return field;
                }
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Called when an auto generated field is created that will be added.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnAutoGeneratingField(AutoGeneratingFieldEventArgs args)
        {
            RaiseEvent(args);
        }

        /// <summary>
        /// Called when the Data property value is changed.
        /// </summary>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        protected virtual void OnDataChanged(object oldData, object newData)
        {
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldData, newData, DataChangedEvent));
        }

        /// <summary>
        /// Called when the ActiveField property changes.
        /// </summary>
        /// <param name="oldField"></param>
        /// <param name="newField"></param>
        protected virtual void OnActiveFieldChanged(object oldField, object newField)
        {
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldField, newField, ActiveFieldChangedEvent));
        }

        internal static PropertyDescriptorCollection GetPropertyDescriptors(Type targetType, object target)
        {
            TypeConverter converter;
            PropertyDescriptorCollection properties;
            if (target != null && (converter = TypeDescriptor.GetConverter(target)).GetPropertiesSupported())
                properties = converter.GetProperties(target);
            else
                properties = TypeDescriptor.GetProperties(targetType);

            return properties;
        }

        private static void EnsureSort(PropertySorting sorting, ItemCollection items)
        {
            // Clearing first means PropertySorting.Unsorted removes any earlier sort rather than
            // leaving it in place.
            items.SortDescriptions.Clear();

            string propertyName;
            // Descriptors are sorted by SortString; containers placed directly as items are sorted
            // by their Header.
            if (items.Count > 0 && items[0] is DataFormFieldDescriptor)
                propertyName = "SortString";
            else
                propertyName = "Header";

            SortDescription? sortDescription;
            switch (sorting)
            {
                case PropertySorting.Ascending:
                    sortDescription = new SortDescription(propertyName, ListSortDirection.Ascending);
                    break;
                case PropertySorting.Descending:
                    sortDescription = new SortDescription(propertyName, ListSortDirection.Descending);
                    break;
                default:
                    sortDescription = null;
                    break;
            }

            if (sortDescription != null)
                items.SortDescriptions.Add(sortDescription.Value);
        }

        private void HandleDataChanged(object oldData, object newData)
        {
            Type currentType = DataType;
            Type newType = newData != null ? newData.GetType() : null;

            bool shouldRegenerate = newType != null
                && (currentType == null || !currentType.IsAssignableFrom(newType));

            if (shouldRegenerate)
                DataType = newType;

            if (IsLoaded)
            {
                // Finish any editing we have active
                if (ActiveField != null)
                {
                    DataFormField field = ItemContainerGenerator.ContainerFromItem(ActiveField) as DataFormField;
                    if (field != null)
                    {
                        if (field.IsEditing || field.IsDirty)
                            field.EndEdit(EditEndingAction.Commit);
                    }
                }

                // Regenerate fields
                if (shouldRegenerate)
                {
                    if (!HasItems)
                    {
                        // Deferred so the ItemsSource set by generation happens after the current
                        // change; the second HasItems check avoids generating twice if fields
                        // appeared meanwhile.
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (!HasItems)
                                AutoGenerateFields(true);
                        }));
                    }
                    else if (AreFieldsAutoGenerated)
                    {
                        // Clear the field value bindings
                        foreach (DataFormField field in GetFields(true))
                        {
                            field.ClearValueBinding();
                        }

                        // Regenerate
                        AutoGenerateFields(true);
                    }
                    else if (currentType == null)
                    {
                        // All fields are custom, just refresh the underlying metadata on each property descriptor
                        foreach (DataFormField field in GetFields(false))
                        {
                            field.EnsureDataDependencies();
                        }
                    }
                }

                // Deferred to ContextIdle so field bindings to the new data settle before form
                // rules run.
                Dispatcher.BeginInvoke(new Action<bool>(Validate), DispatcherPriority.ContextIdle, false);
            }

            // DataChanged is raised even before the control is loaded.
            OnDataChanged(oldData, newData);
        }

        private void HandleSortingChanged(PropertySorting newSorting)
        {
            if (!IsLoaded)
                return;

            EnsureSort(newSorting, Items);

            foreach (DataFormField field in GetFields(true))
            {
                if (field.HasItems)
                {
                    EnsureSort(newSorting, field.Items);
                }
            }
        }

        private void HandleShowSubFieldsChanged(bool showSubFields)
        {
            if (!IsLoaded)
                return;

            if (AreFieldsAutoGenerated)
            {
                if (showSubFields)
                {
                    // If true, we create new sub fields so do that first.
                    AutoGenerateFields(false);
                }
            }

            // Adjust visibility
            foreach (DataFormField field in GetFields(true))
            {
                if (field.HasItems)
                {
                    field.Visibility = ShouldShowFieldWithSubFields(field, showSubFields) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        private void HandleShowReadOnlyFieldsChanged(bool showReadOnlyFields)
        {
            if (!IsLoaded)
                return;

            if (AreFieldsAutoGenerated)
            {
                if (showReadOnlyFields)
                {
                    // If true, we create/enable new read only fields so do that first.
                    AutoGenerateFields(false);
                }
            }

            foreach (DataFormField field in GetFields(true))
            {
                if (field.IsReadOnly)
                {
                    field.Visibility = showReadOnlyFields ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        private void HandleCommitChangesChanged(bool commitChanges)
        {
            if (!IsLoaded)
                return;

            // Only the change to true commits pending edits; setting it back to false does
            // nothing.
            if (commitChanges)
            {
                foreach (DataFormField field in GetFields(true))
                {
                    field.CommitPendingChanges();
                }
            }
        }

        private void HandleDataFieldValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Validate();
        }

        private void HandleValidationErrorEvent(object sender, ValidationErrorEventArgs e)
        {
            // Errors this form marked on its own Data binding are ignored so form validation does
            // not react to itself.
            if (e.OriginalSource == this)
                return;

            Validate(e.Action == ValidationErrorEventAction.Added);
        }

        private void Validate(bool fieldErrorAdded = false)
        {
            // A field error being added sets HasError directly with no need to run the form rules.
            if (fieldErrorAdded)
            {
                HasError = true;
                return;
            }

            // Validate form
            if (!ValidateDataForm())
            {
                HasError = true;
                return;
            }

            // Only run more than once if we have an error and need to check if we can clear it
            if (HasError)
            {
                HasError = GetFields(true).Any(f => f.HasError);
            }
        }

        private bool ValidateDataForm()
        {
            IEnumerable<ValidationRule> rules = ValidationRules;
            if (rules == null || !rules.Any())
                return true;

            // Create collection of proposed values.
            ProposedValueCollection changes = new ProposedValueCollection(Data);
            foreach (var field in GetFields(true))
            {
                if (field.IsDirty)
                {
                    changes.Add(new ProposedPropertyValue(field.Value, field.FullPropertyPath));
                }
            }

            bool hasError = false;
            BindingExpression expression = GetBindingExpression(DataProperty);
            // Errors are reported on the Data binding; without a binding on Data the rules are
            // never run and the form counts as valid.
            if (expression != null)
            {
                foreach (ValidationRule rule in ValidationRules)
                {
                    ValidationResult result = rule.Validate(changes, System.Globalization.CultureInfo.CurrentUICulture);
                    if (!result.IsValid)
                    {
                        Validation.MarkInvalid(expression, new ValidationError(rule, expression) { ErrorContent = result.ErrorContent });
                        hasError = true;
                    }
                }

                // A previous form error is cleared only when every rule passes.
                if (!hasError && expression.HasError)
                    Validation.ClearInvalid(expression);
            }
            return !hasError;
        }

        private void AutoGenerateFields(bool reset)
        {
            // Generation would replace the ItemsSource, so it is refused when fields were supplied
            // by the user.
            if (HasItems && !AreFieldsAutoGenerated)
            {
                throw new InvalidOperationException("Cannot auto generate fields when existing fields are not auto generated.");
            }

            // An existing generated collection is reused; with reset false it is kept so only
            // missing descriptors are inserted.
            var descriptors = ItemsSource as ObservableCollection<DataFormFieldDescriptor>;
            if (descriptors == null)
            {
                descriptors = new ObservableCollection<DataFormFieldDescriptor>();
                SetCurrentValue(ItemsSourceProperty, descriptors);
            }
            else if (reset && descriptors.Count > 0)
            {
                descriptors.Clear();
            }

            GetDefaultFieldDescriptors(descriptors, Data, DataType, 0);

            // Track auto generated field state
            AreFieldsAutoGenerated = true;
        }

        private void GetDefaultFieldDescriptors(
            IList collection,
            object propertyValue,
            Type propertyType,
            int subFieldDepth,
            string dataPath = null)
        {
            // Setup result
            bool allowSubFields = ShowSubFields && MaxSubFieldDepth > subFieldDepth;
            // insertAt tracks where the next kept descriptor belongs, so on a non-reset
            // regeneration new descriptors land in property order among the existing ones.
            int insertAt = 0;
            foreach (PropertyDescriptor pd in GetPropertyDescriptors(propertyType, propertyValue))
            {
                if (!pd.IsBrowsable)
                    continue;
                // Attached dependency properties reported by the type descriptor are not fields of
                // the object itself and are skipped.
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(pd);
                if (dpd != null && dpd.IsAttached)
                    continue;

                var descriptor = GetDefaultFieldDescriptor(pd, allowSubFields, ShowReadOnlyFields);
                if (descriptor == null)
                    continue;

                string path = dataPath + pd.Name;
                // Sub fields are generated before the event is raised, so handlers of
                // AutoGeneratingField see the descriptor with its SubFields already filled.
                if (descriptor.HasSubFields && allowSubFields)
                {
                    // Get sub fields.
                    object value = propertyValue != null ? pd.GetValue(propertyValue) : null;
                    GetDefaultFieldDescriptors(descriptor.SubFields, value, pd.PropertyType, subFieldDepth + 1, path + ".");
                }

                var args = new AutoGeneratingFieldEventArgs(descriptor, path);
                OnAutoGeneratingField(args);
                // A handler that marks the event handled suppresses the field; its sub field
                // descriptors were already built but are dropped with it.
                if (!args.Handled)
                {
                    // Past the end of the existing list, descriptors are appended without a
                    // duplicate check, so on a reset run every kept descriptor is added.
                    if (insertAt >= collection.Count)
                    {
                        collection.Add(descriptor);
                    }
                    else
                    {
                        // Inside the existing range, a descriptor whose PropertyName is already
                        // present is skipped, so regenerating with reset false adds only fields
                        // that were previously filtered out, such as read-only or sub fields.
                        IEnumerable<DataFormFieldDescriptor> existing = collection.Cast<DataFormFieldDescriptor>();
                        if (!existing.Where(f => f.PropertyName == descriptor.PropertyName).HasItems())
                        {
                            collection.Insert(insertAt, descriptor);
                        }
                    }
                    // insertAt advances even when the duplicate was skipped, keeping it aligned
                    // with the position of the matching existing descriptor.
                    insertAt++;
                }
            }
        }

        private static DataFormFieldDescriptor GetDefaultFieldDescriptor(PropertyDescriptor property, bool showSubFields, bool showReadOnlyFields)
        {
            EditorSettings settings = EditorSettingsFactory.GetSettings(property);

            // Determine if we create a sub field for this property
            bool createField = false;
            // List-typed properties count as editable even without a setter, since their contents
            // can still change.
            bool isReadOnly = property.IsReadOnly && !property.PropertyType.IsList();
            bool hasSubFields = false;

            bool canHaveSubFields = ShouldHaveSubFieldsByDefault(property.PropertyType);
            if (canHaveSubFields)
            {
                // Check if we should show sub fields.
                if (showSubFields)
                {
                    // Yes, create a sub field instead of this field.
                    createField = true;
                    hasSubFields = true;
                    isReadOnly = false;
                    // When showing sub fields, default-for-type settings have in-cell editing
                    // turned off so the value is edited through the sub fields.
                    if (settings.IsDefaultForType)
                    {
                        settings.IsInCellEditingEnabled = false;
                    }
                }
            }

            // If we still don't have a field, let's see if we should create
            // a string based converted field.
            if (!createField && property.Converter != null)
            {
                // A converter-based field is made for writable properties, and for read-only ones
                // only when ShowReadOnlyFields is set.
                createField = !isReadOnly ? true : showReadOnlyFields;
                if (createField)
                {
                    // For complex types shown as text, a read-only property needs conversion to
                    // string for display and a writable one needs conversion from string for
                    // editing.
                    if (canHaveSubFields)
                        createField = property.IsReadOnly ? property.Converter.CanConvertTo(typeof(string)) : property.Converter.CanConvertFrom(typeof(string));
                }
            }

            // Create our field
            if (createField)
            {
                return new DataFormFieldDescriptor
                {
                    HasSubFields = hasSubFields,
                    IsReadOnly = isReadOnly,
                    EditorSettings = settings,
                    DisplayName = property.DisplayName,
                    PropertyName = property.Name,
                    PropertyDescriptor = property
                };
            }
            return null;
        }

        /// <summary>
        /// Primitives, strings and lists are excluded; a type with no public properties has nothing
        /// to expand into.
        /// </summary>
        private static bool CanHaveSubFields(Type type)
        {
            bool canHaveSubFields = !type.IsPrimitive && type != typeof(string) && !type.IsList();
            if (canHaveSubFields)
                canHaveSubFields = type.GetProperties().Length > 0;
            return canHaveSubFields;
        }

        /// <summary>
        /// A complex type gets sub fields by default when it has a writable property, or, when all
        /// are read-only, when its converter cannot round-trip through string.
        /// </summary>
        private static bool ShouldHaveSubFieldsByDefault(Type type)
        {
            if (!CanHaveSubFields(type))
                return false;

            bool result = type.GetProperties().Any(p => p.CanWrite);
            if (!result)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(type);
                result = !converter.CanConvertTo(typeof(string)) || !converter.CanConvertFrom(typeof(string));
            }
            return result;
        }

        /// <summary>
        /// Collapses a parent field when sub fields are hidden unless its editor can still show the
        /// value as text or edit it in the cell. Null settings keep it visible.
        /// </summary>
        private static bool ShouldShowFieldWithSubFields(DataFormField field, bool showSubFields)
        {
            if (!showSubFields)
            {
                EditorSettings settings = field.EditorSettings;
                if (settings != null && !(settings.AlwaysShowTextBox || settings.IsInCellEditingEnabled))
                    return false;
            }
            return true;
        }
        #endregion

        #region DataFormAutoGeneratingFieldEvent Class
        /// <summary>
        /// A delegate for the DataFormAutoGeneratingField routed event.
        /// </summary>
        /// <param name="sender">The object who sent the event.</param>
        /// <param name="e">The event arguments.</param>
        public delegate void AutoGeneratingFieldEventHandler(object sender, AutoGeneratingFieldEventArgs e);

        /// <summary>
        /// Event arguments for the DataFormAutoGeneratingFieldEvent
        /// </summary>
        public class AutoGeneratingFieldEventArgs : RoutedEventArgs
        {
            /// <summary>
            /// Creates a new instance of the event args.
            /// </summary>
            /// <param name="fieldDescriptor">The created descriptor for the field.</param>
            /// <param name="fullDataPath">The full property path of the descriptor.</param>
            public AutoGeneratingFieldEventArgs(DataFormFieldDescriptor fieldDescriptor, string fullDataPath) 
                : base(AutoGeneratingFieldEvent)
            {
                FieldDescriptor = fieldDescriptor;
                FullDataPath = fullDataPath;
            }

            /// <summary>
            /// Gets the created descriptor for the field.
            /// </summary>
            public DataFormFieldDescriptor FieldDescriptor { get; private set; }

            /// <summary>
            /// Gets the full property path of the descriptor.
            /// </summary>
            public string FullDataPath { get; private set; }
        }
        #endregion
    }
}
