using System.Collections;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
  /// <summary>
  ///   Represents an ItemsControl that can enumerate the values defined in an Enumeration type.
  /// </summary>
  [DesignTimeVisible(true)]
  public class EnumPicker : ItemsControl
  {
    #region Public Events

    /// <summary>
    ///   Occurs when the value changes.
    /// </summary>
    public event RoutedPropertyChangedEventHandler<object> ValueChanged
    {
      add { AddHandler(ValueChangedEvent, value); }
      remove { RemoveHandler(ValueChangedEvent, value); }
    }

    #endregion

    #region Public Properties

    /// <summary>
    ///   Gets or sets the value to display over the selection area in <see cref="EnumPickerEmulationMode.ComboBox" /> mode.
    /// </summary>
    [Description("Value that is displayed when emulation mode is combo box.")]
    [Category("EnumPicker")]
    [Browsable(true)]
    public object DisplayValue
    {
      get { return GetValue(DisplayValueProperty); }
      set { SetCurrentValue(DisplayValueProperty, value); }
    }

    /// <summary>
    ///   Gets or sets the display names of the enum values. Can either be a numerically ordered list of display names of every
    ///   value in the definition (even those values ignored!) or a comma separated string.
    /// </summary>
    [Description("Numerically ordered list of display names for the enum values.")]
    [Category("EnumPicker")]
    [Browsable(true)]
    public object DisplayNames
    {
      get { return GetValue(DisplayNamesProperty); }
      set { SetCurrentValue(DisplayNamesProperty, value); }
    }

    /// <summary>
    ///   Gets or sets a flag that specifies whether the control is presented as a combo box or as a list box.
    /// </summary>
    [Description("Determines whether the control is presented as a combo box or a list box.")]
    [Category("EnumPicker")]
    [Browsable(true)]
    public EnumPickerEmulationMode EmulationMode
    {
      get { return (EnumPickerEmulationMode) GetValue(EmulationModeProperty); }
      set { SetCurrentValue(EmulationModeProperty, value); }
    }

    /// <summary>
    ///   Gets or sets the enumeration Type.
    /// </summary>
    [Description("Specifies the enumeration Type.")]
    [Category("EnumPicker")]
    [Browsable(true)]
    public Type EnumType
    {
      get { return (Type) GetValue(EnumTypeProperty); }
      set { SetCurrentValue(EnumTypeProperty, value); }
    }

    /// <summary>
    ///   Gets or sets a flag that specified whether the enumeration should be treated as a set of flags, which enables multiple
    ///   select.
    /// </summary>
    [Description("Specified whether the enumeration should be treated as a set of flags, which enables multiple select.")]
    [Category("EnumPicker")]
    [Browsable(true)]
    public bool Flags
    {
      get { return (bool) GetValue(FlagsProperty); }
      set { SetCurrentValue(FlagsProperty, value); }
    }

    /// <summary>
    ///   Gets or sets a list of values which are removed from the selection list.
    ///   Can be a comma separated string, an enum value or a list of enum values.
    /// </summary>
    [Description(
        "Gets or sets a list of values which are removed from the selection list. Can be a comma separated string, an enum value or a list of enum values.")
    ]
    [Category("EnumPicker")]
    [Browsable(true)]
    public object IgnoredValues
    {
      get { return GetValue(IgnoredValuesProperty); }
      set { SetCurrentValue(IgnoredValuesProperty, value); }
    }

    /// <summary>
    ///   Specifies whether the enumeration type is nullable.
    /// </summary>
    public bool IsNullable
    {
      get { return (bool) GetValue(IsNullableProperty); }
      set { SetCurrentValue(IsNullableProperty, value); }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether the drop-down portion of the combobox with the available options is currently
    ///   shown.
    /// </summary>
    [Browsable(false)]
    public bool IsOpen
    {
      get { return (bool) GetValue(IsOpenProperty); }
      set { SetCurrentValue(IsOpenProperty, value); }
    }

    /// <summary>
    ///   Gets or sets the display string used when the value of the currently selected item is null.
    /// </summary>
    public string NullValueDisplayString
    {
      get { return (string) GetValue(NullValueDisplayStringProperty); }
      set { SetCurrentValue(NullValueDisplayStringProperty, value); }
    }

    /// <summary>
    ///   Gets or sets the value of the currently selected value(s).
    /// </summary>
    /// <remarks>
    ///   If <see cref="Flags" /> is true, the value is the bitwise combination of all selected values.
    /// </remarks>
    [Description("The currently selected value.")]
    [Category("EnumPicker")]
    [Browsable(true)]
    public object Value
    {
      get { return GetValue(ValueProperty); }
      set { SetCurrentValue(ValueProperty, value); }
    }

    /// <summary>
    ///   A string token that is used as separator between values that are formatted to the display value.
    /// </summary>
    [Description("A string token which is used as separator between values when formatting the display value and Flags is true.")
    ]
    [Category("EnumPicker")]
    [Browsable(true)]
    public string Separator
    {
      get { return (string) GetValue(SeparatorProperty); }
      set { SetCurrentValue(SeparatorProperty, value); }
    }

    /// <summary>
    ///   Gets or sets a value that determines whether the items should be sorted by their display names.
    /// </summary>
    public bool Sort
    {
      get { return (bool) GetValue(SortProperty); }
      set { SetCurrentValue(SortProperty, value); }
    }

    #endregion

    #region Methods

    /// <summary>
    ///   Applies the template.
    /// </summary>
    public override void OnApplyTemplate()
    {
      // The first call records whether DisplayValue was left unset; only then does the control own
      // DisplayValue and rewrite it from the selection, so a caller-supplied DisplayValue is never
      // overwritten.
      if (!_IsTemplateApplied)
        _ShouldUpdateDisplayValue = DisplayValueProperty.IsUnsetValue(this);

      base.OnApplyTemplate();

      // Must be set before SetupItemsFromEnumType, which returns early until the template is
      // applied.
      _IsTemplateApplied = true;

      // Items filled by the caller are kept; only their selection and the display text are
      // refreshed from Value.
      if (!HasItems)
        // Setup items
        SetupItemsFromEnumType(EnumType);
      else
      {
        SelectItemsFromValue(Value);
        UpdateDisplayValue();
      }

      // If value is not nullable but value is still null setup the first item.
      if (Value == null && !IsNullable)
        Dispatcher.BeginInvoke((Action) (() =>
                                           {
                                             // Check if conditions are still met.
                                             if (Value == null && !IsNullable && EnumType != null)
                                               Value = EnumType.DefaultValue();
                                           })
                               , DispatcherPriority.Input);
    }

    /// <summary>
    /// </summary>
    /// <param name="element"> </param>
    /// <param name="item"> </param>
    protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
    {
      base.PrepareContainerForItemOverride(element, item);

      // Each item's IsSelected change drives Value, so the handler is attached per container and
      // detached in ClearContainerForItemOverride to avoid duplicate subscriptions.
      var enumPickerValue = item as EnumPickerValue;
      if (enumPickerValue != null)
        enumPickerValue.PropertyChanged += HandleEnumItemValuePropertyChanged;
    }

    /// <summary>
    /// </summary>
    /// <param name="element"> </param>
    /// <param name="item"> </param>
    protected override void ClearContainerForItemOverride(DependencyObject element, object item)
    {
      base.ClearContainerForItemOverride(element, item);

      var enumPickerValue = item as EnumPickerValue;
      if (enumPickerValue != null)
        enumPickerValue.PropertyChanged -= HandleEnumItemValuePropertyChanged;
    }

    /// <summary>
    ///   On mouse enter.
    /// </summary>
    protected override void OnMouseEnter(MouseEventArgs e)
    {
      base.OnMouseEnter(e);
      VisualStateManager.GoToState(this, "MouseOver", true);
    }

    /// <summary>
    ///   On mouse leave.
    /// </summary>
    protected override void OnMouseLeave(MouseEventArgs e)
    {
      base.OnMouseLeave(e);
      VisualStateManager.GoToState(this, "Normal", true);
    }

    /// <summary>
    ///   On key down.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);

      // Return or Space only opens the drop-down in combo box mode while it is closed.
      if (EmulationMode != EnumPickerEmulationMode.ComboBox || IsOpen)
        return;

      if (e.Key == Key.Return || e.Key == Key.Space)
        IsOpen = true;
    }

    /// <summary>
    ///   Focus on the selected item.
    /// </summary>
    protected override void OnGotFocus(RoutedEventArgs e)
    {
      base.OnGotFocus(e);

      if (EmulationMode != EnumPickerEmulationMode.ListBox || !HasItems)
        return;

      // Focus on the currently selected item.
      FocusSelected();
    }

    /// <summary>
    ///   Raises the ValueChanged event.
    /// </summary>
    /// <param name="oldValue"> The old value. </param>
    /// <param name="newValue"> The new value. </param>
    protected virtual void OnValueChanged(Object oldValue, Object newValue)
    {
      RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, ValueChangedEvent));
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// </summary>
    private void FocusSelected()
    {
      // Focus on the selected item.
      var item = Items.OfType<EnumPickerValue>().FirstOrDefault(v => v.IsSelected) ??
                 (EnumPickerValue) Items[0];
      var container = ItemContainerGenerator.ContainerFromItem(item) as UIElement;
      if (container != null)
        container.FocusOn();
    }

    /// <summary>
    /// </summary>
    /// <param name="isOpen"> </param>
    private void HandleIsOpenChanged(bool isOpen)
    {
      // Only closing matters: focus left inside the popup is pulled back to the control so
      // keyboard input keeps working.
      if (isOpen)
        return;

      // Selection changed. If focus is within control, refocus on control to return focus to the combo-box itself
      var focused = Keyboard.FocusedElement as DependencyObject;
      if (focused != null && focused.IsVisualDescendentOf(this))
        Focus();
    }

    /// <summary>
    /// </summary>
    private void HandleNullValueDisplayStringChanged()
    {
      SetupItemsFromEnumType(EnumType);
    }

    /// <summary>
    /// </summary>
    private void HandleEnumItemValuePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName != "IsSelected")
        return;

      // Value is recomputed before focus moves, so the focused item reflects the new selection.
      var enumPickerValue = (EnumPickerValue) sender;
      UpdateValueOnSelectionChange(enumPickerValue);
      // Focus the changed item.
      var item = ItemContainerGenerator.ContainerFromItem(enumPickerValue) as UIElement;
      if (item != null)
        FocusManager.SetFocusedElement(this, item);

      // A single-value combo box closes after one pick; with Flags it stays open for more toggles.
      if (EmulationMode == EnumPickerEmulationMode.ComboBox && !Flags)
        IsOpen = false;
    }

    /// <summary>
    /// </summary>
    private void HandleSortChanged()
    {
      if (Sort)
      {
        // Adding a sort description to an empty collection is skipped; SetupItemsFromEnumType adds
        // it again after filling the items.
        if (Items.Count > 0)
          Items.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
      }
      else
        Items.SortDescriptions.Clear();
    }

    /// <summary>
    /// </summary>
    private void HandleDisplayNamesChanged()
    {
      SetupItemsFromEnumType(EnumType);
    }

    /// <summary>
    /// </summary>
    private void HandleIgnoredValuesChanged()
    {
      SetupItemsFromEnumType(EnumType);
    }

    /// <summary>
    /// </summary>
    private void HandleEnumTypeChanged(Type oldType, Type newType)
    {
      // Switching types clears every value derived from the old type so the defaults below are
      // worked out again for the new one.
      if (oldType != null)
      {
        Items.Clear();

        // Clear all values
        ClearValue(DisplayValueProperty);
        ClearValue(FlagsProperty);
        ClearValue(ValueProperty);
        ClearValue(IsNullableProperty);
      }

      // Check if new type is null
      if (newType == null)
        return;

      var isNullable = newType.IsNullable();

      // Determine if the enumeration is nullable, by using a default supplied by the
      // underlying type.
      if (isNullable && IsNullableProperty.IsUnsetValue(this))
        IsNullable = true;

      // Determine whether the enumeration represents flags.
      if (FlagsProperty.IsUnsetValue(this))
      {
        // For Nullable<T> the Flags attribute sits on T, not on the Nullable wrapper.
        if (!isNullable)
          Flags = newType.GetCustomAttributes(typeof (FlagsAttribute), false).Length > 0;
        else
          Flags = Nullable.GetUnderlyingType(newType).GetCustomAttributes(typeof (FlagsAttribute), false).Length > 0;
      }

      SetupItemsFromEnumType(newType);

      // Set the value to the default value of the enumeration.
      if (IsLoaded && ValueProperty.IsUnsetValue(this))
        Value = newType.DefaultValue();
    }

    /// <summary>
    /// </summary>
    /// <param name="oldValue"> </param>
    /// <param name="newValue"> </param>
    private void HandleValueChanged(object oldValue, object newValue)
    {
      // Assigning an enum value with no EnumType set infers the type from the value, which then
      // builds the items.
      if (EnumType == null && newValue != null)
      {
        var type = newValue.GetType();
        if (type.BaseType == typeof (Enum))
          EnumType = type;
      }

      // Skipped while _Updating, because the selection is already being driven from the items and
      // reselecting would recurse.
      if (Items.Count > 0 && !_Updating)
        SelectItemsFromValue(newValue);

      // ValueChanged is not raised before the control is loaded, so initial values set in markup
      // or by binding raise no event.
      if (IsLoaded)
        OnValueChanged(oldValue, newValue);
    }

    /// <summary>
    /// </summary>
    /// <param name="enumType"> </param>
    private void SetupItemsFromEnumType(Type enumType)
    {
      // _SettingUpItems blocks re-entry: setting Value and DisplayNames below fires change
      // handlers that call back into this method.
      if (!_IsTemplateApplied || enumType == null || _SettingUpItems)
        return;

      _SettingUpItems = true;

      if (HasItems)
        Items.Clear();

      if (enumType.IsNullable())
        enumType = Nullable.GetUnderlyingType(enumType);

      // Handle the case of a nullable enum
      if (IsNullable && !Flags)
        Items.Add(new EnumPickerValue
                  {
                      Value = null,
                      DisplayName = !string.IsNullOrEmpty(NullValueDisplayString) ? NullValueDisplayString : " "
                  });

      var enumValues = GetEnumValues(enumType);
      var allValues = Enum.GetValues(enumType);
      var displayNames = DisplayNames as IList;
      var nameIndex = -1;

      for (var index = 0; index < enumValues.Count; index++)
      {
        var value = enumValues[index];
        nameIndex = Array.IndexOf(allValues, value, nameIndex + 1);
        string displayName = null;

        // Define display name
        if (displayNames == null)
          displayName = GetEnumName(enumType, value);
        else if (displayNames.Count > nameIndex)
          displayName = displayNames[nameIndex].ToString();

        if (!string.IsNullOrEmpty(displayName))
        {
          var enumValue = new EnumPickerValue
                          {
                              Value = (Enum) value,
                              DisplayName = displayName
                          };
          Items.Add(enumValue);
        }
      }

      if (Sort)
        Items.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

      var currentValue = Value;

      // Take care that only valid values are selected, otherwise set to default value.
      if (currentValue != null && !enumType.IsValidEnumValue(currentValue))
      {
        ClearValue(ValueProperty);
        currentValue = null;
      }

      if (currentValue == null && !IsNullable)
        Value = currentValue = enumType.DefaultValue();

      // Mark all selected items
      SelectItemsFromValue(currentValue);
      UpdateDisplayValue();

      // Save display names
      DisplayNames = displayNames;

      _SettingUpItems = false;
    }

    /// <summary>
    ///   Gets a list of valid enumeration values for an enumeration Type.
    /// </summary>
    /// <param name="enumType"> The enumeration type. </param>
    /// <returns> A list of valid enumeration values. </returns>
    private IList GetEnumValues(Type enumType)
    {
      // Enum.GetValues returns members in order of their numeric value, which is the order
      // DisplayNames indexes follow.
      var values = Enum.GetValues(enumType).Cast<Enum>().ToList();

      // Remove ignored values
      var ignoredValues = IgnoredValues as IEnumerable;
      if (ignoredValues != null)
      {
        foreach (var ignoredValue in ignoredValues)
        {
          var enumValue = ignoredValue as Enum;
          if (enumValue == null)
          {
            var s = ignoredValue as string;
            // A name that does not parse is skipped so one bad entry in a comma separated list
            // leaves the others working.
            if (s != null)
              try
              {
                enumValue = Enum.Parse(enumType, s) as Enum;
              }
              catch (ArgumentException)
              {
                continue;
              }
          }

          if (values.Contains(enumValue))
            values.Remove(enumValue);
        }
      }

      return values;
    }

    /// <summary>
    /// </summary>
    /// <param name="enumType"> </param>
    /// <param name="value"> </param>
    /// <returns> </returns>
    private static string GetEnumName(Type enumType, object value)
    {
      // A Description attribute on the enum field takes precedence over the field name.
      var name = enumType.GetEnumName(value);

      // Get the description of the given enumeration value if there's a custom description attribute.
      var fieldInfo = enumType.GetField(name);
      var descriptionAttribute =
          fieldInfo.GetCustomAttributes(typeof (DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
      if (descriptionAttribute != null)
        return descriptionAttribute.Description;

      return name;
    }

    /// <summary>
    /// </summary>
    private void UpdateDisplayValue()
    {
      if (!_ShouldUpdateDisplayValue)
        return;

      var formattedValue = string.Empty;
      var separator = Separator;

      // Selected names are joined in item order, so with Sort on they come out alphabetically. For
      // example, Read and Write with the default separator give "Read, Write".
      foreach (EnumPickerValue item in Items)
        if (item.IsSelected)
        {
          if (formattedValue != string.Empty)
            formattedValue += separator;

          formattedValue += item.DisplayName;
        }

      if (string.IsNullOrEmpty(formattedValue))
        formattedValue = NullValueDisplayString;

      DisplayValue = formattedValue;
    }

    /// <summary>
    ///   Selects the items representing value.
    /// </summary>
    /// <param name="value"> The value that should be selected. </param>
    private void SelectItemsFromValue(object value)
    {
      // A null value maps to 0 so the empty choice is matched; a value that cannot be converted
      // leaves the selection untouched.
      var newValue = GetEnumIntegerValue(value);

      if (newValue == null)
        return;

      _Updating = true;

      try
      {
        foreach (EnumPickerValue item in Items)
        {
          // The null item is selected only for a null value; a null value deselects every real
          // item.
          if (value == null || item.Value == null)
          {
            item.IsSelected = value == null && item.Value == null;
            continue;
          }

          if (Flags && item.IntegerValue != null)
          {
            // Check for default variant.
            if (item.IntegerValue == 0)
            {
              item.IsSelected = newValue == 0 && newValue != null;
              continue;
            }

            // A flag is selected when all its bits are present. For example, with value 5, members
            // 1 and 4 are selected, but 2 and 3 are not.
            item.IsSelected = ((item.IntegerValue & newValue) == item.IntegerValue && newValue != null);
          }
          else if (item.IntegerValue != null)
            item.IsSelected = item.IntegerValue == newValue && newValue != null;
        }

        UpdateDisplayValue();
      }
      finally
      {
        _Updating = false;
      }
    }

    /// <summary>
    /// </summary>
    /// <param name="value"> </param>
    /// <returns> </returns>
    private int? GetEnumIntegerValue(object value)
    {
      // Check if value is null
      if (value == null)
        return 0;

      // Strings are parsed by name against EnumType, so "Read, Write" gives the combined flag
      // value.
      var stringValue = value as string;
      if (stringValue == null)
      {
        try
        {
          return Convert.ToInt32(value);
        }
        catch (FormatException)
        {
          return null;
        }
      }

      var enumType = EnumType;
      if (enumType == null)
        return null;

      try
      {
        return Convert.ToInt32(Enum.Parse(enumType, stringValue));
      }
      catch (ArgumentException)
      {
        return null;
      }
      catch (FormatException)
      {
        return null;
      }
    }

    /// <summary>
    /// </summary>
    /// <param name="changedValue"> </param>
    private void UpdateValueOnSelectionChange(EnumPickerValue changedValue)
    {
      // Item changes made while the selection is being set from Value, or before load, must not
      // write back to Value.
      if (_Updating || !IsLoaded)
        return;

      _Updating = true;

      if (Flags && changedValue.Value != null)
      {
        var value = 0;
        // Selecting the zero member starts from 0, which clears every other flag.
        if (Value != null && changedValue.IntegerValue != 0)
        {
          try
          {
            value = (int) Convert.ChangeType(Value, typeof (int));
          }
          catch
          {
            value = 0;
          }
        }

        if (changedValue.IsSelected)
        {
          if (changedValue.IntegerValue != null)
            value = value | (int) changedValue.IntegerValue;
        }
        else
        {
          if (changedValue.IntegerValue != null)
          {
            // With IsNullable, clearing the last set flag gives null instead of 0; int.MinValue
            // marks that case for the check below.
            if (IsNullable && value == (int) changedValue.IntegerValue)
              // Set to minimum value, so the value is reset to null.
              value = int.MinValue;
            else
              value = value ^ (int) changedValue.IntegerValue;
          }
        }

        // If no default variant is available, set value to null.
        if (value == 0 && !Items.OfType<EnumPickerValue>().Where(v => v.IntegerValue == 0 && v.IntegerValue != null).HasItems())
          Value = null;
        else if (value == int.MinValue)
          Value = null;
        else
        {
          var enumType = EnumType;

          if (enumType.IsNullable())
            enumType = Nullable.GetUnderlyingType(enumType);

          Value = Enum.ToObject(enumType, value);
        }
      }
      else if (changedValue.IsSelected)
        Value = changedValue.Value;

      // Reselects from the final Value so combined members and the zero member line up with the
      // new bits.
      SelectItemsFromValue(Value);
      _Updating = false;
    }
    #endregion

    #region Static methods
    /// <summary>
    /// </summary>
    static EnumPicker()
    {
      ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
                                                           typeof(RoutedPropertyChangedEventHandler<object>), typeof(EnumPicker));
      DisplayValueProperty = DependencyProperty.Register("DisplayValue", typeof (object), typeof (EnumPicker));
      
      DisplayNamesProperty = DependencyProperty.Register("DisplayNames", typeof(object), typeof(EnumPicker),
          new PropertyMetadata(null, (s, e) => ((EnumPicker)s).HandleDisplayNamesChanged(), (s, v) =>
          {
              // An empty list counts as no custom names, so the enum names are used instead.
              var list = v as IList;
              if (list != null && list.Count == 0)
                  v = null;
              else
              {
                  var str = v as string;
                  if (str != null)
                      v = str.Split(',', ';');
              }

              return v;
          }));

      EmulationModeProperty = DependencyProperty.Register("EmulationMode", typeof(EnumPickerEmulationMode),
          typeof(EnumPicker), new PropertyMetadata(EnumPickerEmulationMode.ComboBox));

      EnumTypeProperty = DependencyProperty.Register("EnumType", typeof(Type), typeof(EnumPicker),
          new UIPropertyMetadata(null, (s, e) => ((EnumPicker)s).HandleEnumTypeChanged((Type)e.OldValue, (Type)e.NewValue)));

      FlagsProperty = DependencyProperty.Register("Flags", typeof(bool), typeof(EnumPicker));
      
      IgnoredValuesProperty = DependencyProperty.Register("IgnoredValues", typeof(object), typeof(EnumPicker),
          new PropertyMetadata(null, (s, e) => ((EnumPicker)s).HandleIgnoredValuesChanged(), (s, v) =>
          {
              var str = v as string;
              // Split comma separated string
              if (str != null)
              {
                  // Empty entries are removed here, unlike DisplayNames, because ignored values
                  // are matched by name, not by position.
                  v = str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
              }
              // In case of a single element concat it to a list
              else if (!(v is IEnumerable))
                  v = new List<object> { v };
              return v;
          }));

      IsNullableProperty = DependencyProperty.Register("IsNullable", typeof(bool), typeof(EnumPicker), new UIPropertyMetadata(false));
      
      IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(EnumPicker), new FrameworkPropertyMetadata(false,
          (s, e) => ((EnumPicker)s).HandleIsOpenChanged((bool)e.NewValue)));

      NullValueDisplayStringProperty = DependencyProperty.Register("NullValueDisplayString", typeof(string), typeof(EnumPicker),
          new UIPropertyMetadata(string.Empty, (s, e) => ((EnumPicker)s).HandleNullValueDisplayStringChanged()));

      // Binds two-way by default so a bound source receives values the user picks.
      ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(EnumPicker),
          new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
              (s, e) => ((EnumPicker)s).HandleValueChanged(e.OldValue, e.NewValue)));

      SeparatorProperty = DependencyProperty.Register("Separator", typeof(string), typeof(EnumPicker), new UIPropertyMetadata(", "));
      
      SortProperty = DependencyProperty.Register("Sort", typeof(bool), typeof(EnumPicker), new UIPropertyMetadata(false,
          (s, e) => ((EnumPicker)s).HandleSortChanged()));

      DefaultStyleKeyProperty.OverrideMetadata(typeof(EnumPicker), new FrameworkPropertyMetadata(typeof(EnumPicker)));
    }

    #endregion

    #region Fields

    // ReSharper disable InconsistentNaming

    /// <summary>
    ///   Identifies the DisplayValue dependency property.
    /// </summary>
    /// <value>
    ///   The DisplayValue dependency property.
    /// </value>
    public static readonly DependencyProperty DisplayValueProperty;

    /// <summary>
    ///   Identifies the DisplayNames dependency property.
    /// </summary>
    /// <value>
    ///   The DisplayNames dependency property.
    /// </value>
    public static readonly DependencyProperty DisplayNamesProperty;

    /// <summary>
    ///   Identifies the EmulationMode dependency property.
    /// </summary>
    /// <value>
    ///   The EmulationMode dependency property.
    /// </value>
    public static readonly DependencyProperty EmulationModeProperty;

    /// <summary>
    ///   Identifies the EnumType dependency property.
    /// </summary>
    /// <value>
    ///   The EnumType dependency property.
    /// </value>
    public static readonly DependencyProperty EnumTypeProperty;

    /// <summary>
    ///   Identifies the Flags property.
    /// </summary>
    public static readonly DependencyProperty FlagsProperty;

    /// <summary>
    ///   Identifies the IgnoredValues dependency property.
    /// </summary>
    public static readonly DependencyProperty IgnoredValuesProperty;

    /// <summary>
    ///   Identifies the IsNullable dependency property.
    /// </summary>
    public static readonly DependencyProperty IsNullableProperty;

    /// <summary>
    ///   Identifies the IsOpen dependency property.
    /// </summary>
    public static readonly DependencyProperty IsOpenProperty;

    /// <summary>
    ///   Identifies the NullValueDisplayString dependency property.
    /// </summary>
    /// <value>
    ///   The NullValueDisplayString dependency property.
    /// </value>
    public static readonly DependencyProperty NullValueDisplayStringProperty;

    /// <summary>
    ///   Identifies the Value dependency property.
    /// </summary>
    /// <value>
    ///   The Value dependency property.
    /// </value>
    public static readonly DependencyProperty ValueProperty;

    /// <summary>
    ///   Identifies the event raised when the Value property has changed.
    /// </summary>
    public static readonly RoutedEvent ValueChangedEvent;

    /// <summary>
    ///   Identifies the Separator dependency property.
    /// </summary>
    public static readonly DependencyProperty SeparatorProperty;

    /// <summary>
    ///   Identifies the Sort dependency property.
    /// </summary>
    public static readonly DependencyProperty SortProperty;

    private bool _IsTemplateApplied;
    private bool _ShouldUpdateDisplayValue;
    private bool _SettingUpItems;
    private bool _Updating;

    // ReSharper restore InconsistentNaming

    #endregion
  }
}
