/*
 * Describes how a grid cell edits and displays one property. The base class holds shared options
 * such as formatting, masking, validation rules and editor style lookup. It also holds a two-way
 * converter between property values and the text the cell shows or receives. The subclasses cover
 * booleans, enums, numbers, dates, times of day, dialog windows and data forms. They do this
 * mostly by changing constructor defaults and supplying their own default style key; the boolean
 * and enum subclasses also supply their own converter. Every converter reads its settings from the
 * EditingContentControl passed as the binding's converter parameter. Because the class derives
 * from Attribute, settings can be declared on a property as well as built in code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Base class for setting up <see cref="DataGrid"/> property editor behavior.
    /// </summary>
    public class EditorSettings : Attribute
    {
        /// <summary>
        /// Static default instance of EditorSettings.
        /// </summary>
        public static readonly EditorSettings Default = new EditorSettings {IsDefaultForType = true};
        
        /// <summary>
        /// Creates new instance of EditorSettings class.
        /// </summary>
        public EditorSettings()
        {
            // These defaults apply to every new instance, including attributes and the shared
            // Default. Subclass constructors run after them and override some values; for example,
            // the Boolean, Enum and DialogWindow settings switch in-cell editing off.
            IsButtonHighlightedOnMouseOver = true;
            IsInCellEditingEnabled = true;
            TextWrapping = TextWrapping.NoWrap;
            SelectAllOnFocus = true;
        }
        
        public bool AcceptsReturn { get; set; }

        public bool AlwaysShowTextBox { get; set; }

        /// <summary>
        /// Gets or sets the auto complete options.
        /// </summary>
        /// <value>The auto complete options.</value>
        /// <since>3.5.1.12</since>
        public AutoCompleteOptions AutoComplete { get; set; }

        /// <summary>
        /// Gets or sets list of values to auto-complete from. When auto complete is used
        /// property DisplayMemberPath can be used to extract display value from the object.
        /// </summary>
        /// <since>3.5.1.12</since>
        public virtual IList AutoCompleteList { get; set; }

        public bool CommitOnContentChanged { get; set; }

        public string DisplayMemberPath { get; set; }

        public string DisplayString { get; set; }

        /// <summary>
        /// Gets or sets the edit style, if null default style for type is used.
        /// </summary>
        public Style EditorStyle { get; set; }

        /// <summary>
        /// This holds the explicit key only. While it is null, the getter falls back to
        /// DefaultEditorStyleResourceKey, which is null here and a type-specific key in the editor
        /// subclasses.
        /// </summary>
        object _EditorStyleResourceKey;
        /// <summary>
        /// Gets or sets the editor style resource key. Allows you to use
        /// default styles for boolean, colors, etc. Null means default based
        /// on editor settings will be used.
        /// </summary>
        public object EditorStyleResourceKey
        {
            get { return _EditorStyleResourceKey ?? DefaultEditorStyleResourceKey; }
            set { _EditorStyleResourceKey = value; }
        }

        public bool IsButtonHighlightedOnMouseOver { get; set; }

        public bool IsInCellEditingEnabled { get; set; }
        
        public string Mask { get; set; }


        public object NewItemPlaceholderValue { get; set; }


        public string NullValueDisplayString { get; set; }

        public Type PropertyType { get; set; }
        
        
        bool _RequireValue;

        public bool RequireValue
        {
            get { return _RequireValue; }
            set
            {
                // Returning early on an unchanged value keeps the shared
                // HasValueValidationRule.Default from being added to ValidationRules more than
                // once.
                if (_RequireValue == value) return;
                _RequireValue = value;
                if (_RequireValue)
                {
                    // One static rule instance is shared by every settings object that requires a
                    // value. Reading ValidationRules here creates the list if it did not exist
                    // yet.
                    ValidationRules.Add(HasValueValidationRule.Default);
                }
                else if (ValidationRules.Contains(HasValueValidationRule.Default))
                {
                    ValidationRules.Remove(HasValueValidationRule.Default);
                }
            }
        }

        public bool SelectAllOnFocus { get; set; }


        /// <summary>
        /// This is derived only from SelectAllOnFocus. True, the constructor default, gives
        /// OnFocused; false gives None.
        /// </summary>
        public SelectAllOption SelectAllOption
        { 
            get 
            {
                if (!SelectAllOnFocus)
                    return SelectAllOption.None;
                return SelectAllOption.OnFocused; 
            } 
        }

        public virtual string StringFormat { get; set; }


        public TextWrapping TextWrapping { get; set; }


        /// <summary>
        /// One converter instance is shared by all settings objects that do not assign their own.
        /// Setting ToStringValueConverter to null makes the getter return this shared instance
        /// again.
        /// </summary>
        static readonly IValueConverter _DefaultToStringValueConverter = new PropertyToStringValueConverter();
        IValueConverter _ToStringValueConverter;

        public IValueConverter ToStringValueConverter
        {
            get { return _ToStringValueConverter ?? _DefaultToStringValueConverter; }
            set { _ToStringValueConverter = value; }
        }


        public TypeConverter TypeConverter { get; set; }


        List<ValidationRule> _ValidationRules;

        public List<ValidationRule> ValidationRules
        {
            get
            {
                // The list is created on first read, so instances that never validate carry no
                // list. After the setter stores null, the next read creates a fresh empty list.
                if (_ValidationRules == null)
                {
                    _ValidationRules = new List<ValidationRule>();
                }
                return _ValidationRules;
            }
            // Replacing the list discards any rule added earlier, including one inserted by
            // RequireValue or NumericEditorSettings.EnforceMinMax, while those flags stay set.
            set { _ValidationRules = value; }
        }

        /// <summary>
        /// The style is resolved in two steps. An explicitly set EditorStyle wins. Otherwise the
        /// resource key, explicit or subclass default, is looked up through the element's resource
        /// tree with TryFindResource. A missing resource or one that is not a Style yields null.
        /// </summary>
        public virtual Style GetEditorStyle(FrameworkElement element)
        {
            var editorStyle = EditorStyle;
            if (editorStyle == null && EditorStyleResourceKey != null)
                editorStyle = element.TryFindResource(EditorStyleResourceKey) as Style;
            return editorStyle;
        }


        /// <summary>
        /// Base settings have no default style key, so EditorStyleResourceKey stays null unless it
        /// is set. Each specialized subclass overrides this with a key taken from
        /// EditingContentControl.
        /// </summary>
        protected virtual ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return null; }
        }


        /// <summary>
        /// Gets/sets if this instance of settings is default for given type. 
        /// This allows DataGrid to switch to property level settings if needed.
        /// </summary>
        internal bool IsDefaultForType { get; set; }

        /// <summary>
        /// Converts between a property value and the editor text. It reads every option from the
        /// EditorSettings of the EditingContentControl passed as the parameter. The boolean and
        /// enum converters below derive from it and fall back to it.
        /// </summary>
        protected class PropertyToStringValueConverter : IValueConverter
        {
            public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // do not convert visual object, it will be used as content directly.
                if (value is UIElement) return value;

                // The parameter must be an EditingContentControl; the direct cast throws for any
                // other type.
                var context = (EditingContentControl)parameter;
                var settings = context.EditorSettings;
                if (settings == null) return value;
                // A null value is shown as NullValueDisplayString, which may itself be null. This
                // check runs before the DisplayString check, so a fixed DisplayString never
                // replaces a null.
                if (value == null) return settings.NullValueDisplayString;
                // A non-null DisplayString replaces every non-null value, bypassing member paths,
                // formats, type converters and masks.
                if (settings.DisplayString != null) return settings.DisplayString;
                string stringValue = value as string;
                // Empty or whitespace-only strings are displayed the same way as null values.
                if (stringValue != null && string.IsNullOrWhiteSpace(stringValue))
                    return settings.NullValueDisplayString;

                // When DisplayMemberPath is set, the text comes from that member of the value,
                // formatted with StringFormat when one is set. A null member value leaves
                // stringValue as it was: the value itself for strings, otherwise null.
                if (!string.IsNullOrWhiteSpace(settings.DisplayMemberPath))
                {
                    object displayMemberValue = value.GetPropertyValue(settings.DisplayMemberPath);
                    if (displayMemberValue != null)
                    {
                        stringValue = settings.StringFormat != null ? displayMemberValue.ToString(settings.StringFormat) : displayMemberValue.ToString();
                    }   
                }
                
                // stringValue is still null only when the value is not a string and no member path
                // produced text. In that case a non-blank StringFormat takes precedence over the
                // TypeConverter, and the converter is used only if it reports that it can convert
                // to string.
                if (stringValue == null)
                {
                    if (!string.IsNullOrWhiteSpace(settings.StringFormat))
                    {
                        stringValue = value.ToString(settings.StringFormat);
                    }
                    else if (settings.TypeConverter != null && settings.TypeConverter.CanConvertTo(typeof(string)))
                    {
                        // If the converter throws, stringValue stays null, so the raw value is
                        // returned below unless the mask step produces text.
                        try
                        {
                            stringValue = (string)settings.TypeConverter.ConvertTo(value, typeof(string));
                        }
                        catch { }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(settings.StringFormat))
                {
                    // Text that came from a string value or from a member path is also run through
                    // a non-blank StringFormat.
                    stringValue = stringValue.ToString(settings.StringFormat);
                }

                // Masking runs last, on whatever text the earlier steps produced. For example,
                // mask "00-00" with text "1234" displays as "12-34". Text the mask rejects stays
                // unchanged because Set returns false.
                if (!string.IsNullOrEmpty(settings.Mask))
                {
                    if (stringValue == null)
                        stringValue = value.ToString();
                    var provider = new MaskedTextProvider(settings.Mask);
                    if (provider.Set(stringValue))
                        stringValue = provider.ToDisplayString();
                }

                // When no step produced text, the original object is returned instead of a string.
                return stringValue ?? value;
            }

            /// <summary>
            /// Edited text is turned back into a value by trying these steps in order: the null
            /// display text, a numeric parse, the TypeConverter, a retry with mask literals
            /// removed, and finally Convert.ChangeType. If every step fails, the input is returned
            /// unchanged.
            /// </summary>
            public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // A null input yields whatever DefaultValue returns for the binding's target type.
                if (value == null) return targetType.DefaultValue();
                
                string stringValue = value as string;
                // Non-string inputs pass through without conversion.
                if (stringValue == null) return value;
                
                var context = (EditingContentControl)parameter;
                var settings = context.EditorSettings;
                if (settings == null) return value;
                
                // Typing exactly the null display text maps back to null. The == comparison is
                // ordinal and case-sensitive.
                if (stringValue == settings.NullValueDisplayString)
                    return null;
                
                // A known PropertyType overrides the binding's target type, so parsing aims at the
                // property's declared type.
                if (targetType != settings.PropertyType && settings.PropertyType != null)
                {
                    targetType = settings.PropertyType;
                }
                
                // Numeric target types are parsed first through ToNumber. A null result falls
                // through to the TypeConverter path instead of failing.
                if (targetType != null && targetType.IsNumeric(true))
                {
                    object number = stringValue.ToNumber(targetType);
                    if (number != null) return number;
                }

                // An explicit TypeConverter from the settings takes precedence over the target
                // type's registered converter.
                TypeConverter converter = settings.TypeConverter ?? TypeDescriptor.GetConverter(targetType);
                if (converter.CanConvertFrom(typeof (string)))
                {
                    try
                    {
                        return converter.ConvertFrom(stringValue);
                    }
                    catch
                    {
                        // Conversion failures are caught so the mask can be tried. Set loads the
                        // text into a MaskedTextProvider, and ToString(false, false) drops prompt
                        // and literal characters, so "12-34" with mask "00-00" becomes "1234",
                        // which is then converted again. The retry happens only when stripping
                        // changed the text.
                        if (settings.Mask != null)
                        {
                            var provider = new MaskedTextProvider(settings.Mask);
                            provider.Set(stringValue);
                            string unmasked = provider.ToString(false, false);
                            if (unmasked != stringValue)
                                return ConvertBack(unmasked, targetType, parameter, culture);
                        }
                    }
                }
                // Here value is still the original string. This last attempt covers converters
                // that cannot read strings or that rejected the text.
                try
                {
                    return System.Convert.ChangeType(value, targetType);
                }
                catch
                {
                    return value;
                }
            }
        }
    }

    /// <summary>
    /// Settings for bool and bool? properties. True and false are shown under configurable display
    /// names, its own converter replaces the default one, and in-cell editing is off. The names are
    /// also offered as selectable items and as the auto-complete list.
    /// </summary>
    public class BooleanEditorSettings : EditorSettings
    {
        /// <summary>
        /// Type defaults to InLineCheckBox, the first member.
        /// </summary>
        public enum EditorType { InLineCheckBox, DropDown }

        public BooleanEditorSettings()
        {
            // The display names start as bool.TrueString and bool.FalseString, that is "True" and
            // "False".
            DisplayNameTrue = bool.TrueString;
            DisplayNameFalse = bool.FalseString;
            ToStringValueConverter = new BooleanPropertyToStringConverter();
            IsInCellEditingEnabled = false;
        }

        IList _SelectableItems;
        
        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultBooleanEditorStyleKey; }
        }

        public EditorType Type { get; set; }
        
        public string DisplayNameTrue { get; set; }

        public string DisplayNameFalse { get; set; }

        /// <summary>
        /// This is false whenever PropertyType is not set, even before any value has been seen.
        /// </summary>
        public bool IsNullable
        {
            get { return PropertyType != null && PropertyType.IsNullable(); }
        }

        public IList SelectableItems
        {
            get
            {
                // The list is built on first read and then cached, so the display names and
                // NullValueDisplayString must be set before that read; later changes are not
                // reflected. Each item is a Tuple whose first element is the value and whose
                // second is its label.
                if (_SelectableItems == null)
                {
                    if (PropertyType.IsNullable())
                    {
                        // A nullable property gets an extra first choice that pairs null with
                        // NullValueDisplayString.
                        _SelectableItems = new List<Tuple<bool?, string>> {
                            Tuple.Create<bool?, string>(null, NullValueDisplayString), 
                            Tuple.Create<bool?, string>(true, DisplayNameTrue),
                            Tuple.Create<bool?, string>(false, DisplayNameFalse)
                        };
                    }
                    else
                    {
                        _SelectableItems = new List<Tuple<bool, string>> {
                            Tuple.Create(true, DisplayNameTrue),
                            Tuple.Create(false, DisplayNameFalse)                        
                        };
                    }
                }
                return _SelectableItems;
            }
        }

        /// <summary>
        /// Auto-complete offers exactly the two display names, and a new list is built on each
        /// read. Assigning a list throws NotSupportedException.
        /// </summary>
        public override IList AutoCompleteList
        {
            get { return new List<string>(new[] {DisplayNameTrue, DisplayNameFalse}); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Shows bool values as DisplayNameTrue or DisplayNameFalse and maps text back by exact
        /// comparison with those names.
        /// </summary>
        private class BooleanPropertyToStringConverter : PropertyToStringValueConverter
        {
            public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                BooleanEditorSettings settings = ((EditingContentControl)parameter).EditorSettings as BooleanEditorSettings;
                // Only real bool values with boolean settings get the display names. Nulls and
                // every other case go to the base converter, which shows a null as
                // NullValueDisplayString.
                if (value is bool == false || settings == null)
                    return base.Convert(value, targetType, parameter, culture);

                return (bool)value ? settings.DisplayNameTrue : settings.DisplayNameFalse;
            }

            public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                BooleanEditorSettings settings = ((EditingContentControl) parameter).EditorSettings as BooleanEditorSettings;
                if (settings == null) return base.ConvertBack(value, targetType, parameter, culture);
                // The value is cast directly, so ConvertBack expects string input here.
                var st = (string) value;
                if (st == settings.NullValueDisplayString || st == null)
                    return null;
             
                // Any text other than the null text and DisplayNameTrue gives false. Because the
                // comparison is ordinal, lower-case "true" yields false under the default names.
                return st == settings.DisplayNameTrue;
            }
        }
    }

    /// <summary>
    /// Settings for enum and nullable enum properties. Each value is labelled by its position in
    /// DisplayNames, by its DescriptionAttribute, or by its member name. Flags values are shown as
    /// several labels joined by SeparatorToken. Its converter maps in both directions and falls
    /// back to the base converter for anything it cannot handle.
    /// </summary>
    public class EnumEditorSettings : EditorSettings
    {
        public enum EditorType { DropDown, InLine }

        private IList _DisplayNames;

        public EnumEditorSettings()
        {
            // SeparatorToken joins flag labels for display and splits them again when parsing, so
            // both directions use ", " unless it is changed.
            SeparatorToken = ", ";
            IsInCellEditingEnabled = false;
            IsButtonHighlightedOnMouseOver = true;
            ToStringValueConverter = new EnumEditorDescriptorValaueConverter();
            CommitOnContentChanged = true;
        }

        /// <summary>
        /// Display names are positional: the first name labels the first entry of Enum.GetValues.
        /// GetValues orders entries by unsigned magnitude, not by declaration, so an enum declaring
        /// B = 2 before A = 1 is labelled in the order A, B.
        /// </summary>
        public EnumEditorSettings(params string[] displayNames)
            : this()
        {
            _DisplayNames = displayNames;
        }

        public EnumEditorSettings(EditorType type, params string[] displayNames)
            : this(displayNames)
        {
            Type = type;
        }

        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultEnumEditorStyleKey; }
        }

        /// <summary>
        /// The list is rebuilt from the enum on every read. Assigning one throws, because the list
        /// is always derived.
        /// </summary>
        public override IList AutoCompleteList
        {
            get { return GetAutoCompleteList(); }
            set { throw new NotSupportedException("AutoComplete list is created automatically from enum display names."); }
        }

        public EditorType Type { get; set; }

        /// <summary>
        /// This checks the unwrapped enum type for FlagsAttribute. It is false when PropertyType is
        /// null or is a nullable of a non-enum type.
        /// </summary>
        public bool IsFlags
        {
            get
            {
                var type = GetEnumType(PropertyType);
                return type != null && type.GetCustomAttributes(typeof(FlagsAttribute), true).Any();
            }
        }


        /// <summary>
        /// The list is created empty on first read. While it is empty, every label comes from a
        /// DescriptionAttribute or the member name.
        /// </summary>
        public IList DisplayNames
        {
            get
            {
                if (_DisplayNames == null)
                    _DisplayNames = new System.Collections.Generic.List<string>();
                return _DisplayNames;
            }
            set { _DisplayNames = value; }
        }

        public string SeparatorToken { get; set; }

        public bool Sort { get; set; }

        public object IgnoredValues { get; set; }

        /// <summary>
        /// When GetEnumType yields null, meaning no PropertyType or a nullable of a non-enum,
        /// DisplayNames itself is returned. Otherwise the result holds one label per enum value, in
        /// Enum.GetValues order, resolved by the same rules used for display.
        /// </summary>
        private IList GetAutoCompleteList()
        {
            var enumType = GetEnumType(PropertyType);
            if (enumType == null)
                return DisplayNames;

            var values = enumType.GetEnumValues();

            var autoCompleteList = new System.Collections.Generic.List<string>(values.Length);
            foreach (var number in values)
            {
                // Each value is converted to int, so values outside the int range throw here.
                autoCompleteList.Add(GetEnumName(enumType, System.Convert.ToInt32(number), DisplayNames, values));
            }
            return autoCompleteList;
        }

        /// <summary>
        /// Unwraps Nullable&lt;T&gt; and returns null when T is not an enum. Any other type,
        /// including null, is returned as it is, with no enum check.
        /// </summary>
        private static Type GetEnumType(Type propertyType)
        {
            Type enumType = propertyType;
            if (propertyType != null && propertyType.IsNullable())
            {
                enumType = Nullable.GetUnderlyingType(propertyType);
                if (!enumType.IsEnum) enumType = null;
            }
            return enumType;
        }

        /// <summary>
        /// A value's label is chosen in this order: the displayNames entry at the value's position
        /// in enumValues, then the member's non-blank DescriptionAttribute text, then the member
        /// name. A value with no member gets the enum object's ToString. For example, with enum {
        /// Low, High } and displayNames ["Lo"], Low gives "Lo", while High, at position 1 past the
        /// end of the list, gives its description or "High".
        /// </summary>
        private static string GetEnumName(Type enumType, int value, IList displayNames, Array enumValues)
        {
            object enumValue = Enum.ToObject(enumType, value);
            if (displayNames != null)
            {
                int index = CollectionExtensions.IndexOf(enumValues, enumValue);
                // An index outside displayNames, negative or too large, skips to the name lookup.
                if (index >= 0 && index < displayNames.Count)
                    return (string)displayNames[index];
            }
            string name = enumType.GetEnumName(enumValue);
            if (!string.IsNullOrEmpty(name))
            {
                var field = enumType.GetField(name);
                var description = (DescriptionAttribute)field.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
                if (description != null && !string.IsNullOrWhiteSpace(description.Description))
                    name = description.Description;
            }
            else
            {
                // GetEnumName returns null for a value with no declared member. The enum object's
                // ToString then supplies the text, for example "5" in a non-flags enum that
                // declares only 1 and 2.
                name = enumValue.ToString();
            }
            return name;
        }

        /// <summary>
        /// Shows enum values through GetEnumName and BuildDisplayName and parses display text back
        /// with GetEnumValue. It defers to the base converter when the settings are of another
        /// type, when type information is missing, or when an exception occurs.
        /// </summary>
        private class EnumEditorDescriptorValaueConverter : PropertyToStringValueConverter
        {
            public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var settings = ((EditingContentControl)parameter).EditorSettings as EnumEditorSettings;
                if (settings == null) return base.Convert(value, targetType, parameter, culture);
                // The first non-null value fixes PropertyType on the shared settings object. From
                // then on this converter, IsFlags and GetAutoCompleteList use that runtime type,
                // and a boxed nullable arrives as its underlying enum type.
                if (settings.PropertyType == null && value != null)
                    settings.PropertyType = value.GetType();
                if (settings.PropertyType != null)
                {
                    // Once PropertyType is known, a null value of a nullable type shows
                    // NullValueDisplayString.
                    if (value == null && settings.PropertyType.IsNullable())
                        return settings.NullValueDisplayString;
                    var type = GetEnumType(settings.PropertyType);
                    if (type != null)
                    {
                        try
                        {
                            // For a null value, BuildDisplayName gives the empty string, and that
                            // is returned directly. A null label for a non-null value, or any
                            // exception while building it, falls through to the base converter.
                            string displayName = BuildDisplayName(settings.DisplayNames, value, type, settings.SeparatorToken);
                            if (displayName != null || value == null)
                                return displayName;
                        }
                        catch
                        {
                        }
                    }
                }
                return base.Convert(value, targetType, parameter, culture);
            }

            /// <summary>
            /// A non-flags enum maps to a single label. For a flags enum, every declared value
            /// whose bits are all set in the value is listed in GetValues order, joined by
            /// separatorToken. A zero member is listed only when the value itself is zero. Example
            /// with [Flags] None=0, A=1, B=2, C=4 and value 3: None is skipped, A and B match, C
            /// does not, giving "A, B"; a declared AB=3 member would be listed too.
            /// </summary>
            private static string BuildDisplayName(IList displayNames, object value, Type type, string separatorToken)
            {
                if (value == null) return string.Empty;
                // The value is converted to int, so an enum value outside the int range throws
                // here, and Convert falls back to the base converter.
                var intValue = (int)System.Convert.ChangeType(value, typeof(int));
                var enumValues = Enum.GetValues(type);
                bool isFlags = type.GetCustomAttributes(typeof (FlagsAttribute), false).Length > 0;
                if (!isFlags) return GetEnumName(type, intValue, displayNames, enumValues);
                    
                var result = new System.Text.StringBuilder();
                foreach (int currentValue in enumValues.Cast<object>().Select(v => System.Convert.ToInt32(v)))
                {
                    if(currentValue == 0 && intValue != 0) continue;
                    if ((intValue & currentValue) == currentValue)
                    {
                        if (result.Length > 0) result.Append(separatorToken);
                        result.Append(GetEnumName(type, currentValue, displayNames, enumValues));
                    }
                }
                return result.ToString();
            }

            /// <summary>
            /// Text is parsed only when it is a string and PropertyType is known. The null display
            /// text yields null only for nullable property types. Any parse exception, including
            /// the ArgumentException for an unknown label, falls back to the base converter.
            /// </summary>
            public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var settings = ((EditingContentControl)parameter).EditorSettings as EnumEditorSettings;
                if (settings != null)
                {
                    string displayName = value as string;
                    if (displayName != null && settings.PropertyType != null)
                    {
                        if (displayName == settings.NullValueDisplayString && settings.PropertyType.IsNullable())
                            return null;
                        try
                        {
                            return GetEnumValue(displayName, GetEnumType(settings.PropertyType), settings.DisplayNames, settings.SeparatorToken);
                        }
                        catch { }
                    }
                }
                return base.ConvertBack(value, targetType, parameter, culture);
            }

            /// <summary>
            /// Non-flags text is matched as one label. Flags text is split on separatorToken and
            /// the matched values are ORed together, so "A, B" gives 1 | 2 = 3. A null or negative
            /// total returns the original text instead of an enum value.
            /// </summary>
            private static object GetEnumValue(string displayName, Type type, IList displayNames, string separatorToken)
            {
                int? intValue;
                var enumValues = Enum.GetValues(type);
                bool isFlags = type.GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0;
                if (!isFlags)
                {
                    intValue = GetEnumIntValueNoFlags(displayName, type, displayNames, enumValues);
                }
                else
                {
                    intValue = 0;
                    // StringSplitOptions.None keeps empty parts, so a trailing separator produces
                    // an empty part that must also match a label.
                    var displayNamesPart = displayName.Split(new[] { separatorToken }, StringSplitOptions.None);
                    foreach (var part in displayNamesPart)
                    {
                        var singleIntValue = GetEnumIntValueNoFlags(part, type, displayNames, enumValues);
                        if (singleIntValue != null)
                            intValue = intValue | singleIntValue;
                        else
                        {
                            intValue = null;
                            break;
                        }
                    }
                }
                return intValue >= 0 ? Enum.ToObject(type, intValue) : displayName;
            }

            /// <summary>
            /// A single label is looked up in two steps. First it is matched as an exact entry of
            /// displayNames, whose position selects the value from enumValues. Then every value's
            /// label is computed with GetEnumName and compared ordinally. An unmatched label throws
            /// ArgumentException instead of returning null.
            /// </summary>
            private static int? GetEnumIntValueNoFlags(string displayName, Type type, IList displayNames, Array enumValues)
            {
                if (displayNames.Contains(displayName))
                {
                    return System.Convert.ToInt32(enumValues.GetValue(displayNames.IndexOf(displayName)));
                }
                foreach (int enumValue in enumValues.Cast<object>().Select(v => System.Convert.ToInt32(v)))
                {
                    if (GetEnumName(type, enumValue, displayNames, enumValues) == displayName) 
                        return enumValue;
                }
                throw new ArgumentException(string.Format("{0} is not a valid value for {1}", displayName, type.Name));
            }
        }
    }

    /// <summary>
    /// Numeric editor options: spinner repeat timing derived from the system keyboard settings,
    /// optional range limits enforced through a NumericRangeValidationRule, precision and
    /// increment.
    /// </summary>
    public class NumericEditorSettings : EditorSettings
    {
        public NumericEditorSettings()
        {
            // KeyboardDelay ranges from 0 to 3, so this yields 250 to 1000. For example, a delay
            // setting of 1 gives 1 * 250 + 250 = 500.
            RepeatDelay = SystemParameters.KeyboardDelay * 250 + 250;
            // KeyboardSpeed ranges from 0 to 31, and the interval shrinks as the speed grows.
            // Speed 0 gives floor(1000 / 2.5) = 400, and speed 31 gives floor(1000 / 33.5) = 29.
            RepeatInterval = (int)Math.Floor(1000 / (SystemParameters.KeyboardSpeed + 2.5));
            // Infinite limits impose no range by default.
            MinValue = double.NegativeInfinity;
            MaxValue = double.PositiveInfinity;
            Increment = Double.NaN;
            Precision = -1;
        }

        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultNumericEditorStyleKey; }
        }


        bool _EnforceMinMax;
        /// <summary>
        /// Turning this on copies MinValue and MaxValue into the range rule only at that moment, so
        /// set the limits first. Changing them later does not update a rule that already exists.
        /// </summary>
        public bool EnforceMinMax
        {
            get { return _EnforceMinMax; }
            set
            {
                if (value == _EnforceMinMax) return;
                _EnforceMinMax = value;
                EnsureValidationRule();
            }
        }


        public bool HideSpinnerButtons { get; set; }

        public int RepeatDelay { get; set; }

        public int RepeatInterval { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public int Precision { get; set; }

        public double Increment { get; set; }


        /// <summary>
        /// When enforcing, the first NumericRangeValidationRule in ValidationRules is reused, or a
        /// new one is added, and receives the current limits. When not enforcing, that first rule,
        /// if any, is removed.
        /// </summary>
        private void EnsureValidationRule()
        {
            var rule = ValidationRules.OfType<NumericRangeValidationRule>().FirstOrDefault();
            if (_EnforceMinMax)
            {
                if (rule == null)
                {
                    rule = new NumericRangeValidationRule();
                    ValidationRules.Add(rule);
                }
                rule.Minimum = MinValue;
                rule.Maximum = MaxValue;
            }
            else if (rule != null)
            {
                ValidationRules.Remove(rule);
            }
        }
    }

    /// <summary>
    /// Date editor options. The minimum, maximum and default dates accept a DateTime, null or text,
    /// and the display format defaults to the short date pattern "d".
    /// </summary>
    public class DateEditorSettings : EditorSettings
    {
        private DateTime _MinimumDate = DateTime.MinValue;
        private DateTime _MaximumDate = DateTime.MaxValue;
        /// <summary>
        /// This is evaluated when the instance is created, so an instance keeps that day's date
        /// until DefaultDate is set.
        /// </summary>
        private DateTime _DefaultDate = DateTime.Today;

        /// <summary>
        /// All three date setters follow the same rules. Null resets to the default (Today,
        /// MinValue or MaxValue), and a DateTime is stored as is. The text "Today", in any letter
        /// case, means the current date. Other text is parsed by DateTime.Parse under the current
        /// culture and throws FormatException if unreadable. Any other type throws
        /// InvalidOperationException.
        /// </summary>
        public object DefaultDate
        {
            get { return _DefaultDate; }
            set
            {
                if (value == null) { _DefaultDate = DateTime.Today; return; }
                if (value is DateTime)
                {
                    _DefaultDate = (DateTime)value;
                    return;
                }
                var stringValue = value as string;
                if (stringValue == null)
                    throw new InvalidOperationException(string.Format("Cannot convert {0} to DateTime", value));
                _DefaultDate = string.Compare(stringValue, "Today", StringComparison.OrdinalIgnoreCase) == 0 ? DateTime.Today : DateTime.Parse(stringValue);
            }
        }

        public object MinimumDate
        {
            get { return _MinimumDate; }
            set
            {
                if (value == null) { _MinimumDate = DateTime.MinValue; return; }
                if (value is DateTime)
                {
                    _MinimumDate = (DateTime)value;
                    return;
                }
                var stringValue = value as string;
                if (stringValue == null)
                    throw new InvalidOperationException(string.Format("Cannot convert {0} to DateTime", value));
                _MinimumDate = string.Compare(stringValue, "Today", StringComparison.OrdinalIgnoreCase) == 0 ? DateTime.Today : DateTime.Parse(stringValue);
            }
        }

        public object MaximumDate
        {
            get { return _MaximumDate; }
            set
            {
                if (value == null) { _MaximumDate = DateTime.MaxValue; return; }
                if (value is DateTime)
                {
                    _MaximumDate = (DateTime)value;
                    return;
                }
                var stringValue = value as string;
                if (stringValue == null)
                    throw new InvalidOperationException(string.Format("Cannot convert {0} to DateTime", value));
                _MaximumDate = string.Compare(stringValue, "Today", StringComparison.OrdinalIgnoreCase) == 0 ? DateTime.Today : DateTime.Parse(stringValue);
            }
        }

        /// <summary>
        /// The standard short date format "d" is used while no format is set. Setting null restores
        /// that fallback.
        /// </summary>
        public override string StringFormat
        {
            get { return base.StringFormat ?? "d"; }
            set { base.StringFormat = value; }
        }

        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultDateEditorStyleKey; }
        }
    }

    /// <summary>
    /// Time-of-day editor options. Unless a format is set explicitly, the display format is built
    /// from Is24Hour and ShowSeconds.
    /// </summary>
    public class TimeOfDayEditorSettings : EditorSettings
    {
        /// <summary>
        /// Enabling seconds upgrades an explicitly set short time format "t" to the long time
        /// format "T". Disabling seconds leaves an explicit format unchanged.
        /// </summary>
        public bool ShowSeconds { get
        {
            return _ShowSeconds;
         } set {
             _ShowSeconds = value;
             if (value)
             {
                 if (StringFormat == "t") StringFormat = "T";
             }
         } }

        bool _ShowSeconds;

        
        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultTimeOfDayEditorStyleKey; }
        }

        public bool Is24Hour { get; set; }

        /// <summary>
        /// The derived format is recomputed on every read, so it follows later changes to either
        /// flag. For example, Is24Hour false with ShowSeconds true gives "h:mm:ss tt", which shows
        /// 14:05:09 as 2:05:09 PM in an English culture.
        /// </summary>
        public override string StringFormat
        {
            get
            {
                var stringFormat = base.StringFormat;
                if (stringFormat != null) return stringFormat;

                if (Is24Hour)
                    stringFormat = ShowSeconds ? "HH:mm:ss" : "HH:mm";
                else
                    stringFormat = ShowSeconds ? "h:mm:ss tt" : "h:mm tt";

                return stringFormat;
            }
            set
            {
                base.StringFormat = value;
            }
        }
    }

    /// <summary>
    /// Options for editing a value in a separate dialog window: title, size, content binding,
    /// template, style and window type, with in-cell editing switched off.
    /// </summary>
    public class DialogWindowEditorSettings : EditorSettings
    {
        public DialogWindowEditorSettings()
        {
            IsInCellEditingEnabled = false;
            DialogWindowTitle = "Dialog Window";
            WindowWidth = double.NaN;
            WindowHeight = double.NaN;
        }

        public virtual Size InitialWindowMinSize { get; set; }

        public double WindowHeight { get; set; }

        public double WindowWidth { get; set; }

        public Binding WindowContentBinding { get; set; }

        public bool CreateNewIfNull { get; set; }

        public string DialogWindowTitle { get; set; }

        public Type DialogWindowType { get; set; }

        public DataTemplate DialogWindowContentTemplate { get; set; }

        public Style DialogWindowStyle { get; set; }

        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultDialogWindowEditorStyleKey; }
        }


        /// <summary>
        /// This method does nothing here; subclasses can override it to adjust the window they
        /// receive.
        /// </summary>
        public virtual void OnDialogWindowPreparedToOpen(Window dialogWindow)
        { }
    }

    /// <summary>
    /// Dialog settings titled "Data Form", with CreateNewIfNull switched on.
    /// </summary>
    public class DataFormEditorSettings : DialogWindowEditorSettings
    {
        public DataFormEditorSettings()
        {
            DialogWindowTitle = "Data Form";
            CreateNewIfNull = true;
        }

        public bool ShowSubFields { get; set; }

        public bool ShowReadOnlyFields { get; set; }

        IList _FieldDescriptors;

        /// <summary>
        /// The list is created empty on first read and has no setter, so callers add to it. Its
        /// concrete type is List&lt;DataFormFieldDescriptor&gt;, so adding any other item type
        /// through IList throws.
        /// </summary>
        public IList FieldDescriptors
        {
            get
            {
                if (_FieldDescriptors == null)
                {
                    _FieldDescriptors = new List<DataFormFieldDescriptor>();
                }
                return _FieldDescriptors;
            }
        }


        List<ValidationRule> _FormValidationRules;

        /// <summary>
        /// This rule list is separate from the inherited ValidationRules and is created lazily in
        /// the same way.
        /// </summary>
        public List<ValidationRule> FormValidationRules
        {
            get
            {
                if (_FormValidationRules == null)
                {
                    _FormValidationRules = new List<ValidationRule>();
                }
                return _FormValidationRules;
            }
            set { _FormValidationRules = value; }
        }



        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultDataFormEditorStyleKey; }
        }
    }
}
