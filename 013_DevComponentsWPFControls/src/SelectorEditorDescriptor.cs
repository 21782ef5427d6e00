using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Creates an editor for selecting value(s) from a list (including enumerations)
    /// </summary>
    public class SelectorEditorDescriptor : EditorDescriptor
    {
        /// <summary>
        /// One shared converter serves every instance; it reads per-property state from the
        /// converter parameter, so it holds no state of its own.
        /// </summary>
        private static readonly SelectorEditorToStringValueConverter _DefaultValueConverter = new SelectorEditorToStringValueConverter();

        /// <summary>
        /// Creates a new instance of <see cref="SelectorEditorDescriptor"/>
        /// </summary>
        public SelectorEditorDescriptor()
            : base(false)
        {
            // Set before any chained constructor body runs, so the params overload also gets the
            // selector converter.
            _ToStringValueConverter = _DefaultValueConverter;
        }

        /// <summary>
        /// Creates a new instance of <see cref="SelectorEditorDescriptor"/>
        /// with the specified possible values.
        /// </summary>
        /// <param name="possibleValues"></param>
        public SelectorEditorDescriptor(params object[] possibleValues)
            : this()
        {
            // A null array here leaves the field null, which PrepareEditor treats as "ask the type
            // converter".
            _PossibleValues = possibleValues;
        }

        /// <summary>
        /// Gets the editor style for the property
        /// </summary>
        /// <param name="property">property associated with this editor descriptor</param>
        /// <returns>editor style</returns>
        public override Style GetEditorStyle(PropertyGridItem property)
        {
            // A non-null PossibleValuesSource picks the static-member style even when
            // PossibleValues is also set.
            if (this.PossibleValuesSource != null)
            {
                return property.TryFindResource(PropertyGridEditor.DefaultStaticMemberEditorStyleKey) as Style;
            }
            return property.TryFindResource(PropertyGridEditor.DefaultSelectorEditorStyleKey) as Style;
        }

        protected internal override void PrepareEditor(PropertyGridEditor editor)
        {
            // Only the backing field is tested, because the PossibleValues getter would replace
            // null with an empty list and hide the unset state.
            if (_PossibleValues == null && editor.Property != null)
            {
                GetPossibleValuesFromTypeConverter(editor.Property.PropertyType, editor.Property.TypeConverter, this);
            }
            // Any auto-complete mode other than Off needs in-cell text editing, so it is switched
            // on before the base prepares the editor.
            if (this.AutoComplete != AutoCompleteOptions.Off)
                this.EnableInCellEditing = true;
            base.PrepareEditor(editor);
        }


        /// <summary>
        /// Gets or sets the list object to used for Auto-Complete. Only applies when Editor is used inline
        /// in the PropertyGrid, ignored when editor is used as a simple editor. PossibleValuesBinding takes
        /// precedence over this property.
        /// </summary>
        public override IList AutoCompleteList
        {
            get
            {
                // A list set explicitly wins; otherwise one is built on each read, so changes to
                // PossibleValues show up without a cache.
                IList autoCompleteList = base.AutoCompleteList;
                if (autoCompleteList == null)
                {
                    autoCompleteList = this.CreateAutoCompleteList();
                }
                return autoCompleteList;
            }
            set
            {
                base.AutoCompleteList = value;
            }
        }

        private IList CreateAutoCompleteList()
        {
            // The getter never returns null, so this check only matters if a subclass overrides
            // it; an empty source gives an empty list.
            if (this.PossibleValues == null)
                return null;
            // With a display path, auto-complete matches the display text, e.g. Item1 of each
            // tuple built from a type converter. An item whose member is not a string adds a null
            // entry.
            if (!string.IsNullOrEmpty(this.DisplayMemberPath))
            {
                List<string> list = new List<string>();
                foreach (object value in this.PossibleValues)
                {
                    list.Add(value.GetPropertyValue(this.DisplayMemberPath) as string);
                }
                return list;
            }
            // A source that is enumerable but not an IList, such as a type converter's standard
            // values, gives null here, which leaves auto-complete without a list.
            return this.PossibleValues as IList;
        }

        private string _SelectedValuePath;

        /// <summary>
        /// Gets or sets the path used to get selected value. This is path from an
        /// item in possible value collection to the data item that will be used
        /// when applying selected item to the property.
        /// </summary>
        public string SelectedValuePath
        {
            get
            {
                return _SelectedValuePath;
            }
            set
            {
                if (value != _SelectedValuePath)
                {
                    _SelectedValuePath = value;
                    this.OnPropertyChanged("SelectedValuePath");
                }
            }
        }

        private IEnumerable _PossibleValues;
        /// <summary>
        /// Gets or sets a enumerable collection of values that this property
        /// can contain.
        /// </summary>
        public IEnumerable PossibleValues
        {
            get
            {
                // Lazily replaced by an empty list so callers can enumerate without a null check;
                // the field stays null so PrepareEditor still sees it as unset.
                if (_PossibleValues == null)
                    return new List<object>();
                return _PossibleValues;
            }
            set
            {
                _PossibleValues = value;
                this.OnPropertyChanged("PossibleValues");
                // AutoCompleteList is derived from this collection, so its listeners are told as
                // well.
                this.OnPropertyChanged("AutoCompleteList");
            }
        }

        private Binding _PossibleValuesBinding;
        /// <summary>
        /// Gets or sets binding to be used to populate PossibleValues collection. this
        /// value takes precedence over PossibleValues and AutoCompleteList.
        /// </summary>
        public Binding PossibleValuesBinding
        {
            get { return _PossibleValuesBinding; }
            set
            {
                if (value != _PossibleValuesBinding)
                {
                    _PossibleValuesBinding = value;
                    this.OnPropertyChanged("PossibleValuesBinding");
                }
            }
        }

        /// <summary>
        /// Gets or sets the enum type that list of valid values come from.
        /// </summary>
        public Type PossibleValuesSource { get; set; }

        /// <summary>
        /// Controls the look of editor control.
        /// </summary>
        public enum EditorType
        {
            /// <summary>
            /// Specifies drop-down editor type.
            /// </summary>
            DropDown,
            /// <summary>
            /// Specifies inline editor type.
            /// </summary>
            InLine,
        }

        /// <summary>
        /// -1 marks "not set", because enum fields default to 0, which is DropDown; the getter
        /// resolves it to DropDown on first read.
        /// </summary>
        private EditorType _Type = (EditorType)(-1);
        /// <summary>
        /// Gets or sets the type of editor dialog that is shown
        /// when user activates control. This option is enforced when
        /// a PossibleValues collection is specified, otherwise the editor
        /// settings apply.
        /// </summary>
        public EditorType Type
        {
            get
            {
                if (_Type == (EditorType)(-1))
                    _Type = EditorType.DropDown;
                return _Type;
            }
            set { _Type = value; }
        }

        /// <summary>
        /// Fills the editor from the converter's standard values. It returns false and changes
        /// nothing when there is no converter or it offers no standard values.
        /// </summary>
        private static bool GetPossibleValuesFromTypeConverter(Type propertyType, TypeConverter typeConverter, SelectorEditorDescriptor selectorEditor)
        {
            if (typeConverter == null)
                return false;

            if (!typeConverter.GetStandardValuesSupported())
                return false;

            // check if type is string, if do, build collection of source strings
            if (propertyType == typeof(string))
            {
                // String values are their own display text, so no tuple wrapping or member paths
                // are needed.
                selectorEditor.PossibleValues = typeConverter.GetStandardValues();
                return true;
            }

            // other values types, convert value to text
            List<Tuple<string, object>> list = new List<Tuple<string, object>>();
            string display;
            foreach (object value in typeConverter.GetStandardValues())
            {
                // ConvertToString may return null; the value's own ToString is the fallback. A
                // null standard value would throw here.
                display = typeConverter.ConvertToString(value) ?? value.ToString();
                // build two-part object, string is display text, object is the underlying value
                list.Add(new Tuple<string, object>(display, value));
            }
            selectorEditor.PossibleValues = list;
            // Item1 and Item2 are the Tuple member names, so the display text and the stored value
            // are read by path from each entry.
            selectorEditor.DisplayMemberPath = "Item1";
            selectorEditor.SelectedValuePath = "Item2";
            selectorEditor.EnableInCellEditing = true;
            // An exclusive list allows only listed entries (ReadOnly); otherwise typed text
            // outside the list is accepted (FreeText).
            selectorEditor.AutoComplete = typeConverter.GetStandardValuesExclusive() ? AutoCompleteOptions.ReadOnly : AutoCompleteOptions.FreeText;
            return true;
        }

        /// <summary>
        /// Maps between the stored property value and the text shown, using the owning editor's
        /// PossibleValues and SelectedValuePath.
        /// </summary>
        private class SelectorEditorToStringValueConverter : PropertyToStringValueConverter
        {
            public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                object originalValue = value;

                // this converter relays on the editor instance and will not work in the DataForm
                // since DataForm is not aware of the editor instance
                PropertyGridProperty property = (PropertyGridProperty)parameter;
                // The parameter must be a PropertyGridProperty and its descriptor a
                // SelectorEditorDescriptor, otherwise these casts throw.
                SelectorEditorDescriptor editorSource = (SelectorEditorDescriptor)property.EditorDescriptor;
                if (editorSource == null)
                    return base.Convert(value, targetType, parameter, culture);

                IEnumerable list = editorSource.PossibleValues;
                // Without a SelectedValuePath the property value is the list item itself, so it is
                // converted directly.
                if (list != null && !string.IsNullOrEmpty(editorSource.SelectedValuePath))
                {
                    foreach (var listValue in list)
                    {
                        // The stored value is matched against each item's selected-value member;
                        // on a match the whole item is converted, so its display form is used. For
                        // the tuple (\"Red\", v), value v is shown through the tuple.
                        object selectedValue = listValue.GetPropertyValue(editorSource.SelectedValuePath);
                        if (selectedValue != null && selectedValue.Equals(value))
                        {
                            originalValue = listValue;
                            break;
                        }
                    }
                }
                return base.Convert(originalValue, targetType, parameter, culture);
            }

            /// <summary>
            /// Turns typed text back into a value by finding the list item whose converted text is
            /// exactly equal to it, with case significant.
            /// </summary>
            public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // this converter relays on the editor instance and will not work in the DataForm
                // since DataForm is not aware of the editor instance
                PropertyGridProperty property = (PropertyGridProperty)parameter;
                SelectorEditorDescriptor editorSource = (SelectorEditorDescriptor)property.EditorDescriptor;
                if (editorSource == null)
                    return base.ConvertBack(value, targetType, parameter, culture);

                // Convert back is called only when control is in editable mode, in which case value
                // comes from the Text so string that is sent in as a value, should be looked up
                // in the ValuesCollection to find the associated data item and then session should
                // look it up using SelectedValuePath
                string source = value as string;
                // Non-string input did not come from the text box and is passed through unchanged.
                if (source == null)
                    return value;

                IEnumerable list = editorSource.PossibleValues;
                if (list != null)
                {
                    foreach (var listValue in list)
                    {
                        // Reuses Convert so the comparison text is built the same way the item is
                        // displayed.
                        string textValue = this.Convert(listValue, typeof(string), parameter, culture) as string;
                        if (textValue == null)
                            textValue = listValue.ToString();
                        if (textValue == source)
                        {
                            if (!string.IsNullOrEmpty(editorSource.SelectedValuePath))
                                return listValue.GetPropertyValue(editorSource.SelectedValuePath);
                            return listValue;
                        }
                    }
                }

                // Text matching no item is left to the base conversion, which lets free-text
                // entries through.
                return base.ConvertBack(value, targetType, parameter, culture);
            }
        }
    }
}
