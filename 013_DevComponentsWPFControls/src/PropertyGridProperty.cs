using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a property in a <see cref="PropertyGrid"/>.
    /// </summary>
    public class PropertyGridProperty : INotifyPropertyChanged
    {
        private PropertyGridPropertyCollection _ParentCollection;
        private PropertyDescriptor _Property;
        private PropertyDefinition _PropertyDefinition;
        private object _Value;
        private Type _PropertyType;
        private bool? _IsReadOnly;
        private EditorDescriptor _EditorDescriptor;
        private object _Description;
        private string _Category;
        private string _DisplayName;
        private string _Name;
        private string _SortString;
        private string _CategorySortString;
        private PropertyGridPropertyCollection _SubProperties;
        private TypeConverter _TypeConverter;
        private bool? _AllowReset;

        #region Events

        /// <summary>
        /// Occurs when property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Occurs when property value has changed.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridProperty"/> class.
        /// </summary>
        public PropertyGridProperty(PropertyDescriptor property = null, PropertyDefinition propertyDefinition = null)
        {
            _Property = property;
            _PropertyDefinition = propertyDefinition;
            if (_PropertyDefinition != null)
            {
                _PropertyDefinition.PropertyChanged += HandlePropertyDefinitionPropertyChanged;
                // No change notification is raised here, because no listener can be subscribed yet
                // during construction.
                ApplyPropertyDefinitionOverrides(_PropertyDefinition, false);
            }
        }

        /// <summary>
        /// Gets or sets optional property sent to the CommandProperty of the DetailsEditor-derived class. This property will track
        /// the last sender of the Command.
        /// </summary>
        public object Tag { get; set; }

        private bool? _AllowResetOnlyIfPropertyDescriptorCan;
        /// <summary>
        /// Gets or sets whether property can be reset only if its property descriptor is able to reset.
        /// </summary>
        public bool AllowResetOnlyIfPropertyDescriptorCan
        {
            get
            {
                if (_AllowResetOnlyIfPropertyDescriptorCan.HasValue)
                    return _AllowResetOnlyIfPropertyDescriptorCan.Value;
                return ParentCollection != null && ParentCollection.AllowResetOnlyIfPropertyDescriptorCan;
            }
            set { _AllowResetOnlyIfPropertyDescriptorCan = value; }
        }

        private bool? _Show = true;
        private bool? _SubPropertiesFlag = false;
        private bool? _ShowSubProperties;
        /// <summary>
        /// Gets whether sub-properties of this property are shown or not. Determined by current hierarchy level and MaxSubPropertylevel in
        /// <see cref="PropertyGridProperty.ParentProperty"/> collection grid.
        /// </summary>
        public bool ShowSubProperties
        {
            get
            {
                // An explicit value wins over every rule below. After it comes the definition's
                // ShowSubPropertiesOverride, then the level limit, then the value-type check, and
                // last the grid setting.
                if (_ShowSubProperties.HasValue)
                    return _ShowSubProperties.Value;
                if (ParentCollection == null || ParentCollection.Grid == null)
                    return false;
                int maxLevel = ParentCollection.Grid.MaxSubPropertyLevel;
                // An override of 0 or less leaves the grid's MaxSubPropertyLevel in effect. For
                // example, with a grid max of 1, a property at level 2 shows no sub-properties.
                if (this.PropertyDefinition != null && this.PropertyDefinition.MaxSubPropertyLevelOverride > 0)
                    maxLevel = this.PropertyDefinition.MaxSubPropertyLevelOverride;
                if (this.PropertyDefinition != null && this.PropertyDefinition.ShowSubPropertiesOverride != null)
                    return this.PropertyDefinition.ShowSubPropertiesOverride.Value;
                if (HierarchyLevel > maxLevel)
                    return false;
                // Value-type properties never expand by default. Editing a member of a copy needs
                // UpdateValueFromSubPropertyChanged to write the whole value back.
                if (PropertyType != null && PropertyType.IsValueType)
                    return false;
                return ParentCollection.Grid.ShowSubProperties;
            }
            set
            {
                if (value != _ShowSubProperties)
                {
                    _ShowSubProperties = value;
                    OnPropertyChanged("ShowSubProperties");
                    OnPropertyChanged("SubProperties");
                }
            }
        }

        /// <summary>
        /// Gets the base RootProperty of this property in the property's Parent PropertyCollection.
        /// </summary>
        public PropertyGridProperty RootProperty
        {
            get
            {
                PropertyGridProperty item = this;
                while (item.HierarchyLevel > 0)
                {
                    item = item.ParentProperty;
                }
                return item;
            }
        }

        /// <summary>
        /// Gets the PropertyGridPropertyCollection that this property is contained in.
        /// </summary>
        public PropertyGridPropertyCollection ParentCollection
        {
            get { return _ParentCollection; }
            internal set
            {
                // A real change notifies every property derived from the parent chain and
                // re-evaluates sub-properties against the new grid.
                if (_ParentCollection == value)
                    return;

                _ParentCollection = value;
                OnPropertyChanged("ParentCollection");
                OnPropertyChanged("ParentProperty");
                OnPropertyChanged("HierarchyLevel");
                OnPropertyChanged("ShowSubProperties");

                InvalidateSubProperties();
                OnParentCollectionChanged();
            }
        }

        /// <summary>
        /// Gets a reference to the parent <see cref="PropertyGridProperty"/> or null if property is in the root collection.
        /// </summary>
        public PropertyGridProperty ParentProperty
        {
            get
            {
                // If we are a sub-property, parent will be set from parent collection. Since the collection
                // holds subproperty collection using a "Parent property" this object is responsible of creation
                if (this.ParentCollection != null)
                {
                    return this.ParentCollection.ParentProperty;
                }                
                return null;
            }
        }

        /// <summary>
        /// Gets the PropertyDescriptor associated with this property.
        /// </summary>
        public PropertyDescriptor Property
        {
            get
            {
                if (_Property != null)
                    return _Property;

                if (!string.IsNullOrEmpty(_Name))
                {
                    object target;
                    if ((target = GetDefaultTarget()) != null)
                        return _Property = TypeDescriptor.GetProperties(target).Find(Name, false);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the editor descriptor associated with the property.
        /// </summary>
        public EditorDescriptor EditorDescriptor
        {
            get
            {
                if (_EditorDescriptor == null)
                {
                    // Resolution order is the definition override, then the descriptor's
                    // attribute, then the grid's defaults. The first non-null result is cached.
                    if (PropertyDefinition != null)
                        _EditorDescriptor = PropertyDefinition.EditorDescriptorOverride;
                    if (_EditorDescriptor == null && Property != null)
                        _EditorDescriptor = Property.GetAttribute<EditorDescriptor>();

                    if (_EditorDescriptor == null && ParentCollection != null && ParentCollection.Grid != null)
                        _EditorDescriptor = ParentCollection.Grid.DefaultEditorDescriptors.GetDescriptor(this);
                }
                return _EditorDescriptor;
            }
            set
            {
                if (value == _EditorDescriptor)
                    return;

                _EditorDescriptor = value;
                OnPropertyChanged("EditorDescriptor");
            }
        }

        /// <summary>
        /// Gets or sets the property validator that is used to validate value of this property.
        /// </summary>
        public IPropertyGridPropertyValidator Validator { get; set; }

        /// <summary>
        /// Gets or sets the callback that validates the property value.
        /// </summary>
        public Func<PropertyGridProperty, string> ValidationCallback { get; set; }

        /// <summary>
        /// Gets or sets the Name of the property.
        /// </summary>
        public string Name
        {
            get
            {
                if (_Name == null && Property != null)
                    return Property.Name;

                return _Name;
            }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the PropertyDefinition for this property. Property definition is automatically created from PropertyGrid definitions when <see cref="PropertyGrid.PropertiesSource"/> changes.
        /// You normally do not need to set the property definition explicitly and editor can be customized using attributes on properties as well.
        /// </summary>
        public PropertyDefinition PropertyDefinition
        {
            get { return _PropertyDefinition; }
            set
            {
                if (value == _PropertyDefinition)
                    return;

                if (_PropertyDefinition != null)
                {
                    _PropertyDefinition.PropertyChanged -= HandlePropertyDefinitionPropertyChanged;
                    // Overrides from the previous definition are cleared first, so values it set
                    // do not carry over to the new definition.
                    ResetPropertiesToDefault();
                }
                _PropertyDefinition = value;
                if (_PropertyDefinition != null)
                {
                    _PropertyDefinition.PropertyChanged += HandlePropertyDefinitionPropertyChanged;
                    ApplyPropertyDefinitionOverrides(_PropertyDefinition, true);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether property is displayed. Default is true.
        /// </summary>
        public bool Show
        {
            get
            {
                if (_Show != null)
                    return _Show.Value;
                // With no explicit value, read-only properties are hidden unless the grid's
                // ShowReadOnlyProperties is set. The field starts as true, though, so this branch
                // runs only once _Show is null.
                return false == IsReadOnly || (ParentCollection != null && ParentCollection.Grid != null && ParentCollection.Grid.ShowReadOnlyProperties);
            }
            set
            {
                if (_Show != value)
                {
                    _Show = value;
                    if (ParentCollection != null)
                    {
                        // The collection is told about the visibility change so it can remove the
                        // item or put it back in place.
                        if (!value)
                            ParentCollection.Hide(this);
                        else
                            ParentCollection.AddOrRestore(this);
                    }
                    OnPropertyChanged("Show");
                }
            }
        }

        private bool _IsSelected;
        /// <summary>
        /// Gets or sets whether property is selected in editor.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (value != _IsSelected)
                {
                    _IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Gets the Target object if this is a PropertyCollection without multiple selected objects.
        /// </summary>
        public object Target
        {
            get
            {
                if (_ParentCollection == null)
                    return null;

                return _ParentCollection.Target;
            }
        }

        /// <summary>
        /// Gets the Targets collection if ParentCollection contains multiple selected objects.
        /// </summary>
        /// <value></value>
        public System.Collections.IList Targets
        {
            get
            {
                if (_ParentCollection == null || _ParentCollection.Target != null)
                    return null;

                return _ParentCollection.Targets;
            }
        }

        /// <summary>
        /// Gets the heiarchy level that this property is at.
        /// </summary>
        public int HierarchyLevel
        {
            get
            {
                if (ParentProperty != null)
                    return ParentProperty.HierarchyLevel + 1;
                return 0;
            }
        }
        /// <summary>
        /// Gets a boolean value if this property is nested in a ParentProperty.
        /// </summary>
        public bool IsSubProperty
        {
            get { return this.HierarchyLevel > 0; }
        }

        /// <summary>
        /// Gets or sets a Custom DisplayName for the property.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (_DisplayName == null)
                {
                    if (Property != null)
                        return Property.DisplayName;

                    return Name;
                }

                return _DisplayName;
            }
            set
            {
                if (value != _DisplayName)
                {
                    _DisplayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        /// <summary>
        /// Gets or sets a custom Category for the Property.
        /// </summary>
        public string Category
        {
            get
            {
                if (_Category == null && Property != null)
                    return Property.Category;
                
                return _Category;
            }
            set
            {
                if (value != _Category)
                {
                    _Category = value;
                    OnPropertyChanged("Category");
                }
            }
        }
        /// <summary>
        /// Gets or sets a custom sort string to use for sorting categories.
        /// </summary>
        public string CategorySortString
        {
            get
            {
                if (_CategorySortString == null)
                {
                    return Category;
                }
                return _CategorySortString;
            }
            set
            {
                _CategorySortString = value;
            }
        }
        /// <summary>
        /// Gets or sets custom string to be used for sorting properties.
        /// </summary>
        public string SortString
        {
            get
            {
                if (_SortString == null)
                    return DisplayName;

                return _SortString;
            }
            set
            {
                if (value != _SortString)
                {
                    _SortString = value;
                    OnPropertyChanged("SortString");
                    // Only sub-properties are re-ordered here. For root properties, sorting is
                    // left to the collection.
                    if (IsSubProperty)
                        ParentCollection.MoveToOrderedPosition(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom Description of the Property.
        /// </summary>
        public object Description
        {
            get
            {
                if (_Description == null && Property != null)
                    return Property.Description;
                
                return _Description;
            }
            set
            {
                if (value != _Description)
                {
                    _Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets if this property is Read-Only and returns the Read-Only status of the Property or Parent Property.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                if (_IsReadOnly != null)
                    return _IsReadOnly.Value;

                // Read-only status inherited from a parent is cached as true on this property.
                // Clearing the parent's flag through its setter resets the cache on direct
                // children.
                if (ParentProperty != null && ParentProperty._IsReadOnly == true)
                {
                    _IsReadOnly = true;
                    return true;
                }

                // This reads _Property, not Property. A descriptor that is still lazily resolvable
                // from Name is therefore not consulted here.
                if (_Property != null)
                    return _Property.IsReadOnly;

                return false;
            }
            set
            {
                if (value == _IsReadOnly)
                    return;

                _IsReadOnly = value;
                OnPropertyChanged("IsReadOnly");

                if (_SubProperties != null)
                {
                    // This walks only sub-properties that are already materialized. Sub-properties
                    // loaded later pick up the state through the inheritance check in the getter.
                    foreach (PropertyGridProperty propertyItem in _SubProperties)
                    {
                        if (value)
                            propertyItem._IsReadOnly = true;
                        else
                            propertyItem._IsReadOnly = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether property can be reset by user. Default is true.
        /// </summary>
        public bool AllowReset
        {
            get
            {
                // Allow reset if in error state
                if (IsEditorInErrorState)
                    return true;

                if (ParentCollection != null && ParentCollection.Grid != null && ParentCollection.Grid.IsLocked)
                    return false;

                if (_AllowReset != null)
                    return _AllowReset.Value;

                if (IsReadOnly)
                    return false;
                
                if (Property != null)
                {
                    object target;
                    if ((target = GetDefaultTarget()) != null)
                        return Property.CanResetValue(target, !AllowResetOnlyIfPropertyDescriptorCan);
                }
                return true;
            }
            set { _AllowReset = value; }
        }

        /// <summary>
        /// Gets whether property value is nullable type and allows null to be assigned to it.
        /// </summary>
        public bool IsNullable
        {
            get
            {
                Type propertyType = PropertyType;

                return propertyType != null && propertyType.IsNullable();
            }
        }

        /// <summary>
        /// Gets or sets whether property is in error state.
        /// </summary>
        internal bool IsEditorInErrorState { get; set; }

        /// <summary>
        /// Gets the .NET Type of the Property. This returns the Type of the PropertyDescriptor or the type of the Value if PropertyDescriptor is null.
        /// You can explicitly set this property type in case when Value might be null but you need to override the property type which was automatically assinged by editor resolution.
        /// </summary>
        public Type PropertyType
        {
            get
            {
                if (_PropertyType != null)
                    return _PropertyType;

                if (Property != null)
                    return Property.PropertyType;

                if (_Value == null)
                    return null;

                return _Value.GetType();
            }
            set
            {
                if (value == _PropertyType)
                    return;
                _PropertyType = value;
                OnPropertyChanged("PropertyType");
            }
        }

        /// <summary>
        /// Gets or sets the Value of the Property.
        /// </summary>
        public object Value
        {
            get { return _Value; }
            set
            {
                if (IsReadOnly)
                    return;
                object convertedValue = TryConvertValue(value);
                // Equality runs on the converted value, so input that converts to the current
                // value raises nothing. A null result counts as a change only when the stored
                // value is not already null.
                if (convertedValue != null && !convertedValue.Equals(_Value) || (convertedValue == null && _Value != null))
                {
                    var oldValue = _Value;
                    _Value = convertedValue;
                    // If validation or the write to the source throws, the old value is restored
                    // before the exception is rethrown. The source and the stored value then stay
                    // in step, and the editor can show the message.
                    try
                    {
                        Validate();

                        // A sub-property never writes to its own target. The parent pushes the
                        // changed member back into the parent value, because a value-type parent
                        // holds a copy.
                        if (IsSubProperty)
                            ParentCollection.ParentProperty.UpdateValueFromSubPropertyChanged(this);
                        else
                            UpdatePropertySourceFromValue();
                    }
                    catch (Exception)
                    {
                        _Value = oldValue;
                        throw;
                    }
                    if (_SubProperties != null)
                        _SubProperties.Refresh();
                    RaiseValueChanged(true);
                }
            }
        }

        private void RaiseValueChanged(bool raiseParentCollectionValueChangedToo)
        {
            OnPropertyChanged("Value");
            OnValueChanged();
            if (raiseParentCollectionValueChangedToo && ParentCollection != null)
                ParentCollection.FirePropertyValueChanged(Name);
        }

        private object TryConvertValue(object value)
        {
            Type valueType = value != null ? value.GetType() : null;
            // Input already assignable to the property type is returned as is, so no converter
            // runs and no culture applies.
            if (PropertyType != null && valueType != null && PropertyType.IsAssignableFrom(valueType))
                return value;

            // Null or whitespace text maps to the type's default. For a value type that is a new
            // zero instance, for example 0 for int; for a reference type it is null.
            if (value == null || (valueType == typeof (string) && string.IsNullOrWhiteSpace((string) value)))
                return PropertyType != null && PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null;

            object newValue = null;
            // Allow editor to try to convert input
            if (TypeConverter != null && TypeConverter.CanConvertFrom(valueType))
            {
                try
                {
                    // CurrentUICulture is used here rather than CurrentCulture, so numbers and
                    // dates are parsed in the UI language's format.
                    newValue = TypeConverter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentUICulture, value);
                }
                catch { }
            }
            // This is the fallback when the converter is missing, cannot convert, or throws.
            // Convert.ChangeType can itself throw, and that exception reaches the Value setter,
            // which lets the old value stand.
            if (newValue == null && PropertyType != null && !PropertyType.IsAssignableFrom(valueType) && valueType.GetInterface("IConvertible") != null)
            {
                newValue = Convert.ChangeType(value, PropertyType);
            }
            // If nothing converted, the raw input is returned. Validation or the descriptor's
            // SetValue then decides whether it is accepted.
            return newValue ?? value;
        }

        private void InvalidateSubProperties()
        {
            // _SubPropertiesFlag works as a three-state marker. true means the sub-properties were
            // set explicitly and are never invalidated; null means they were loaded lazily; false
            // means nothing is loaded yet.
            if (_SubPropertiesFlag == true)
                return;

            bool invalidate = true;
            // Allow subproperties to update if they changed in this stage
            if (_SubProperties != null && ShowSubProperties)
            {
                invalidate = false;
                _SubProperties.Refresh();
            }

            if (invalidate)
            {
                _SubProperties = null;
                _SubPropertiesFlag = false;
                OnPropertyChanged("SubProperties");
            }
        }

        /// <summary>
        /// Gets or sets the SubProperties of this Property.
        /// </summary>
        public PropertyGridPropertyCollection SubProperties
        {
            get
            {
                if (_SubProperties == null)
                {
                    // Loading happens only when nothing was set explicitly and sub-properties are
                    // shown. LoadSubProperties returns null when there are no items, so the load
                    // is attempted again on a later get.
                    if (_SubPropertiesFlag == false && ShowSubProperties)
                    {
                        _SubProperties = LoadSubProperties();
                        if (_SubProperties != null)
                            _SubPropertiesFlag = null;
                    }
                }
                else if (_SubPropertiesFlag == null && (!ShowSubProperties))
                {
                    _SubProperties = null;
                    _SubPropertiesFlag = false;
                }

                return _SubProperties;
            }
            set
            {
                if (_SubProperties != value)
                {
                    _SubProperties = value;
                    // Setting a non-null collection marks it as explicit, so
                    // InvalidateSubProperties never replaces it. Setting null re-enables lazy
                    // loading.
                    _SubPropertiesFlag = (value != null);
                    OnPropertyChanged("SubProperties");
                }
            }
        }

        /// <summary>
        /// Gets or sets the TypeConverter that converts the Value type to strings and back from strings.
        /// </summary>
        public TypeConverter TypeConverter
        {
            get
            {
                if (_TypeConverter == null && Property != null)
                    return Property.Converter;

                return _TypeConverter;
            }
            set { _TypeConverter = value; }
        }
        internal bool HasCustomTypeConverter
        {
            get
            {
                if (_TypeConverter != null)
                    return true;
                return Property != null && Property.GetAttribute<TypeConverterAttribute>() != null;
            }
        }
        /// <summary>
        /// Gets or sets the command associated with Reset button in the editor. If not set property will call the Reset() method. Default implementation of property defines
        /// command that calls the parameterless <see cref="Reset"/> method.
        /// </summary>
        public ICommand ResetCommand
        {
            get
            {
                return _ResetCommand ?? (_ResetCommand = new RelayCommand(p => Reset(),
                                                                          p => AllowReset));
            }
            set { _ResetCommand = value; }
        }

        private ICommand _ResetCommand;

        /// <summary>
        /// Refreshes property value from the property source.
        /// </summary>
        public void Refresh()
        {
            SetValueFromPropertySource(true);
        }

        /// <summary>
        /// Resets the value of this property to the default value.
        /// </summary>
        /// <param name="force">Indicates whether default value should be set even if editor does accept Reset.
        /// Default value is false.</param>
        public virtual void Reset(bool force = false)
        {
            if (!force && !AllowReset)
                return;
            
            object target;
            PropertyDescriptor descriptor = Property;
            // When a descriptor and a target exist, the reset goes through the descriptor, and the
            // value is then re-read from the source. Otherwise the type default is assigned
            // through Value, which runs conversion and validation.
            if (descriptor != null && (target = GetDefaultTarget()) != null)
            {
                if (descriptor.CanResetValue(target, !AllowResetOnlyIfPropertyDescriptorCan))
                {
                    descriptor.ResetValue(target, !AllowResetOnlyIfPropertyDescriptorCan);
                    SetValueFromPropertySource(true);
                    return;
                }
                // If nothing was reset, the change notifications still fire so the editor can
                // discard rejected input. The collection is not notified.
                RaiseValueChanged(false);
            }
            else if (PropertyType != null)
            {
                object defaultValue = PropertyType.DefaultValue();
                if (!Equals(defaultValue, Value))
                {
                    Value = defaultValue;
                    return;
                }
                RaiseValueChanged(false);
            }
            else
            {
                RaiseValueChanged(false);
            }
        }

        private object GetDefaultTarget()
        {
            object target = Target;
            // With several selected objects and no single Target, the first one acts as the
            // representative for reading, resetting and descriptor lookup.
            if (target == null && Targets != null && Targets.Count > 0)
            {
                target = Targets[0];
            }
            return target;
        }

        /// <summary>
        /// Raises PropertyChanged event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises ValueChanged event.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when ParentCollection has been changved on the property.
        /// </summary>
        protected virtual void OnParentCollectionChanged()
        {
        }

        /// <summary>
        /// Sets the Value of the property from Editor.
        /// </summary>
        /// <param name="value">Value to set.</param>
        protected internal void SetValueNoVerify(object value)
        {
            _Value = value;
            OnPropertyChanged("Value");
        }

        /// <summary>
        /// Updates the current property source from the property value.
        /// </summary>
        /// <remarks>
        /// Developer thats deriving from this class can override to customize how the Property source is updated.
        /// </remarks>
        protected virtual void UpdatePropertySourceFromValue()
        {
            if (Property != null)
            {
                if (Target != null)
                {
                    Property.SetValue(Target, _Value);
                }
                else if (Targets != null)
                {
                    foreach (object target in Targets)
                    {
                        Property.SetValue(target, _Value);
                    }
                }
            }
        }

        /// <summary>
        /// Loads subproperties belonging to this property.
        /// </summary>
        /// <returns></returns>
        private PropertyGridPropertyCollection LoadSubProperties()
        {
            PropertyGridPropertyCollection items = new PropertyGridPropertyCollection(this, _ParentCollection.Grid);
            items.Load();

            if (items.Count > 0)
                return items;

            return null;
        }

        /// <summary>
        /// Validates current value.
        /// </summary>
        private void Validate()
        {
            IPropertyGridPropertyValidator validator = Validator;
            if (validator == null && ParentCollection != null && ParentCollection.Grid != null)
                validator = ParentCollection.Grid.PropertyValidator;

            string validationMessage = null;
            if (validator != null)
            {
                validationMessage = validator.Validate(this);
            }

            if (string.IsNullOrEmpty(validationMessage) && ValidationCallback != null)
                validationMessage = ValidationCallback(this);

            // The editor's validation rules run only when the validator and the callback reported
            // nothing. If several rules fail, the message of the last failing rule wins.
            if (string.IsNullOrWhiteSpace(validationMessage) && EditorDescriptor != null && EditorDescriptor.HasValidationRules)
            {
                foreach(ValidationRule rule in EditorDescriptor.ValidationRules)
                {
                    ValidationResult result = rule.Validate(Value, System.Globalization.CultureInfo.CurrentUICulture);
                    if (!result.IsValid)
                    {
                        validationMessage = result.ErrorContent as string;
                        if (validationMessage == null && result.ErrorContent !=null)
                            validationMessage = result.ErrorContent.ToString();
                        if (validationMessage == null)
                            validationMessage = rule.ToString();
                    }
                }
            }

            // A non-empty message is reported as an exception, which the Value setter turns into a
            // rollback.
            if (!string.IsNullOrEmpty(validationMessage))
                throw new InvalidOperationException(validationMessage);
        }

        /// <summary>
        /// Sets the value source and raises property changed.
        /// </summary>
        internal void SetValueFromPropertySource(bool raiseParentCollectionValueChanged)
        {
            PropertyDescriptor descr = Property;
            if (descr == null)
                return;

            object target = GetDefaultTarget();
            object newValue = target != null ? descr.GetValue(target) : null;
            
            // Only a real change raises events. Sub-properties are still re-synchronized every
            // time, because members of the value may have changed in place.
            bool valueChanged = !Equals(newValue, _Value);
            _Value = newValue;
            if(valueChanged)
                RaiseValueChanged(raiseParentCollectionValueChanged);

            InvalidateSubProperties();
        }
        /// <summary>
        /// Called when sub property value has changed through PropertyGrid. This means we must push the value back to the target object if this value type property.
        /// </summary>
        private void UpdateValueFromSubPropertyChanged(PropertyGridProperty subProperty)
        {
            // A value-type parent holds a boxed copy. The member is set on that box and the whole
            // box is then written back to the target; otherwise the edit would be lost.
            Type propertyType = PropertyType;
            if (propertyType != null && propertyType.IsValueType)
            {
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(Property);
                if (dpd != null)
                {
                    // This cast expects DependencyObject targets. With several targets the first
                    // one receives the member and a boxed copy of the result is then set on each of
                    // the others, so no two targets share one box.
                    DependencyObject targetObject = (DependencyObject)GetDefaultTarget();
                    // When the dependency property has no local value, a fresh default instance
                    // receives the member. It is then set locally, which avoids changing the
                    // shared default value object.
                    if (DependencyExtensions.IsUnsetValue(dpd.DependencyProperty, targetObject, true))
                    {
                        object defaultValue = Activator.CreateInstance(PropertyType);
                        subProperty.Property.SetValue(defaultValue, subProperty.Value);
                        targetObject.SetValue(dpd.DependencyProperty, defaultValue);
                        _Value = defaultValue;
                    }
                    else
                    {
                        subProperty.Property.SetValue(Value, subProperty.Value);
                        // Re-Set value if it was set to trigger binding operation
                        targetObject.ClearValue(dpd.DependencyProperty);
                        targetObject.SetValue(dpd.DependencyProperty, Value);
                    }
                    if (Target == null && Targets != null)
                    {
                        foreach (object other in Targets)
                        {
                            if (other != targetObject)
                                ((DependencyObject)other).SetValue(dpd.DependencyProperty, System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(_Value));
                        }
                    }
                }
                else
                {
                    object pValue = Value;
                    subProperty.Property.SetValue(pValue, subProperty.Value);
                    Property.SetValue(Target, pValue);
                    _Value = pValue;
                }
            }
            else
            {
                // A null reference-type parent gets an instance from its parameterless
                // constructor, if there is one, before the member is assigned. Otherwise the
                // member edit is not applied.
                if (Value == null)
                    AttemptCreateNewValue();

                if (Value != null && subProperty.Property != null)
                    subProperty.Property.SetValue(Value, subProperty.Value);
            }
            
            RaiseValueChanged(false);

            // The change travels up the chain so that each value-type ancestor writes its updated
            // copy back. Only the root notifies the collection.
            if (IsSubProperty && ParentProperty !=null)
                ParentProperty.UpdateValueFromSubPropertyChanged(this);
            else if (_ParentCollection != null)
                _ParentCollection.FirePropertyValueChanged(Name);
        }

        private void AttemptCreateNewValue()
        {
            if (PropertyType == null)
                return;

            ConstructorInfo ci = PropertyType.GetConstructor(Type.EmptyTypes);
            if (ci != null)
                Value = ci.Invoke(null);
        }

        private void ResetPropertiesToDefault()
        {
            _DisplayName = null;
            _Category = null;
            _SortString = null;
            _CategorySortString = null;
            _Description = null;
            _TypeConverter = null;
            _EditorDescriptor = null;
            this.Show = true;
            _AllowReset = null;
            _IsReadOnly = null;
            IsEditorInErrorState = false;
            // Passing a null property name tells WPF bindings that every property may have
            // changed.
            OnPropertyChanged(null); // Force re-bind
        }

        private void ApplyPropertyDefinitionOverrides(PropertyDefinition definition, bool raisePropertyChanged = true)
        {
            if (definition.DisplayNameOverride != null)
                _DisplayName = definition.DisplayNameOverride;
            if (definition.CategoryOverride != null)
                _Category = definition.CategoryOverride;
            if (definition.SortStringOverride != null)
                _SortString = definition.SortStringOverride;
            if (definition.CategorySortStringOverride != null)
                _CategorySortString = definition.CategorySortStringOverride;
            if (definition.DescriptionOverride != null)
                _Description = definition.DescriptionOverride;
            if (definition.TypeConverterOverride != null)
                _TypeConverter = definition.TypeConverterOverride;
            if (definition.EditorDescriptorOverride != null)
                _EditorDescriptor = definition.EditorDescriptorOverride;
            // ShowPropertyOverride is applied only when it was set explicitly on the definition,
            // not when it only reports its default.
            if (definition.ShowPropertyOverride != null && !DependencyExtensions.IsUnsetValue(PropertyDefinition.ShowPropertyOverrideProperty, definition, true))
                _Show = definition.ShowPropertyOverride.Value;
            if (definition.AllowResetOverride != null)
                _AllowReset = definition.AllowResetOverride.Value;
            if (definition.IsReadOnlyOverride != null)
                _IsReadOnly = definition.IsReadOnlyOverride.Value;

            if (raisePropertyChanged)
                OnPropertyChanged(null); // Force re-bind
        }

        private void HandlePropertyDefinitionPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.ApplyPropertyDefinitionOverrides(this.PropertyDefinition);
        }
    }
}
