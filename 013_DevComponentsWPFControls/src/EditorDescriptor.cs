using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Specifies how to create an editor to edit a specific property. EditorDescriptors can be assigned to a property of a specific class
    /// through the EditorDescriptorProvider attribute.
    /// </summary>
    public class EditorDescriptor : Attribute, INotifyPropertyChanged
    {
        private bool _EnableInCellEditing;
        private bool _CommitOnValueChanged;
        private bool _AlwaysShowInCellTextBox;
        /// <summary>
        /// Property ToStringValueConverter.
        /// </summary>
        protected IValueConverter _ToStringValueConverter;
        /// <summary>
        /// Notifies registered conusmers when a property of the descriptor has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Creates a new instance of the object
        /// </summary>
        public EditorDescriptor()
        {
            // The parameterless constructor turns in-cell editing on; the other flags keep their
            // false defaults.
            EnableInCellEditing = true;
        }
        /// <summary>
        /// Creates a new instance of the object
        /// </summary>
        public EditorDescriptor(bool enableInCellEditing)
        {
            EnableInCellEditing = enableInCellEditing;
        }

        /// <summary>
        /// Create the style to be used for the editor to use (generate a DataTemplate for editing).
        /// </summary>
        /// <param name="property">The property instance.</param>
        /// <returns>A normal style or null if no additional style should be applied.</returns>
        public virtual Style GetEditorStyle(PropertyGridItem property)
        {
            return null;
        }

        /// <summary>
        /// Prepares the editor to edit the property using this predefined descriptor.
        /// </summary>
        /// <param name="editor">The editor.</param>
        protected internal virtual void PrepareEditor(PropertyGridEditor editor)
        {
        }

        /// <summary>
        /// Gets or sets the converter used to convert the property value to and from its string representation.
        /// </summary>
        public virtual IValueConverter ToStringValueConverter
        {
            get
            {
                // An unset converter falls back to the shared default, so assigning null restores
                // the default on the next read.
                if (_ToStringValueConverter == null)
                    _ToStringValueConverter = _DefaultValueConverter;

                return _ToStringValueConverter;
            }
            set
            {
                _ToStringValueConverter = value;
            }
        }
        /// <summary>
        /// One instance is shared by every descriptor; it keeps no per-call state, so sharing it is
        /// sound.
        /// </summary>
        private static readonly PropertyToStringValueConverter _DefaultValueConverter = new PropertyToStringValueConverter();

        /// <summary>
        /// Converts property values to and from their string representation.
        /// </summary>
        protected class PropertyToStringValueConverter : IValueConverter
        {
            /// <summary>
            /// Convert method.
            /// </summary>
            /// <param name="value">Value property.</param>
            /// <param name="targetType">Target type of the coversion.</param>
            /// <param name="parameter">Converter parameter.</param>
            /// <param name="culture">Culture to use.</param>
            /// <returns>String value.</returns>
            public virtual object Convert(object value, Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
            {
                // The converter parameter is expected to be the PropertyGridProperty being
                // displayed; any other type fails the cast.
                PropertyGridProperty property = (PropertyGridProperty)parameter;
                EditorDescriptor descriptor = property.EditorDescriptor;

                if (value == null)
                {
                    if (descriptor != null)
                        return descriptor.NullValueDisplayString;
                    else
                        return null;
                }

                // Precedence for the display text: the value at DisplayMemberPath, then
                // StringFormat applied to the value itself, then the value as a string, then a
                // TypeConverter, then ToString.
                string s = null;
                if (descriptor != null)
                {
                    if (!string.IsNullOrWhiteSpace(descriptor.DisplayMemberPath))
                    {
                        object px = value.GetPropertyValue(descriptor.DisplayMemberPath);
                        if (px != null)
                        {
                            if (!string.IsNullOrWhiteSpace(descriptor.StringFormat))
                                s = px.ToString(descriptor.StringFormat);
                            else
                                s = px.ToString();
                        }
                    }

                    if (s == null && !string.IsNullOrWhiteSpace(descriptor.StringFormat))
                        s = value.ToString(descriptor.StringFormat);
                }

                // A string value is shown as it is, except that an empty string is replaced by
                // NullValueDisplayString when there is a descriptor.
                if (s == null)
                    s = value as string;


                if (s == null)
                {
                    // The converter set on the property takes priority over the one found for the
                    // value's runtime type. A converter that throws is treated the same as having
                    // no converter.
                    TypeConverter tc = property.TypeConverter ?? TypeDescriptor.GetConverter(value);
                    if (tc != null && tc.CanConvertTo(typeof(string)))
                    {
                        try
                        {
                            s = (string)tc.ConvertTo(value, typeof(string));
                        }
                        catch
                        {
                            // can't convert
                        }
                    }

                    if (s == null)
                    {
                        // no converter or converter can't convert
                        s = value.ToString();
                    }
                }
                else if (string.IsNullOrEmpty(s) && descriptor != null)
                    s = descriptor.NullValueDisplayString;


                return s;
            }

            /// <summary>
            /// ConvertBack method.
            /// </summary>
            /// <param name="value">Value property.</param>
            /// <param name="targetType">Target type of the conversion.</param>
            /// <param name="parameter">Converter parameter.</param>
            /// <param name="culture">Culture to use.</param>
            /// <returns>String value.</returns>
            public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // A null value, or an object target type, is passed back unchanged.
                if (value == null || targetType == typeof(object))
                    return value;


                // str is null when the edited value is not a string.
                var str = value as string;

                // if allow null value or value is nullable type (.Net 2.0 style)
                if (targetType.IsClass || targetType.IsNullable())
                {
                    // Empty text maps to null only where the target type can hold null; for value
                    // types it goes on to conversion.
                    if (string.IsNullOrEmpty(str))
                        return null;
                }

                var p = (PropertyGridProperty)parameter;

                var d = p != null ? p.EditorDescriptor : null;

                // Text equal to the null placeholder maps back to null, so a displayed placeholder
                // round-trips.
                if (d != null && d.NullValueDisplayString != null && str == d.NullValueDisplayString)
                    return null;


                object ret = null;

                var tc = p != null ? p.TypeConverter : null;
                if (tc == null)
                    tc = TypeDescriptor.GetConverter(targetType);

                // The TypeConverter is tried first. IConvertible ChangeType is the fallback, and
                // when that fails the original value is returned unconverted.
                if (tc.CanConvertFrom(typeof(string)))
                {
                    try
                    {
                        ret = tc.ConvertFrom(value);
                    }
                    catch
                    {
                        // no conversion
                    }
                }

                if (ret == null && value.GetType().GetInterface("IConvertible") != null)
                {
                    try
                    {
                        ret = System.Convert.ChangeType(value, targetType);
                    }
                    catch
                    {
                        // no conversion
                        ret = value;
                    }
                }

                // The result is null when no converter accepts strings and the value does not
                // implement IConvertible.
                return ret;
            }

        }

        /// <summary>
        /// Gets or sets a value indicating if in cell editing is enabled.
        /// </summary>
        public bool EnableInCellEditing
        {
            get { return _EnableInCellEditing; }
            set
            {
                // Each setter raises PropertyChanged only when the value actually changes.
                if (value == _EnableInCellEditing) return;
                _EnableInCellEditing = value;
                OnPropertyChanged("EnableInCellEditing");
            }
        }

        /// <summary>
        /// Gets or sets whether the property value is committed to the instance when it is changed. False value indicates
        /// that value is committed when editor loss focus.
        /// </summary>
        public bool CommitOnValueChanged
        {
            get { return _CommitOnValueChanged; }
            set
            {
                if (value == _CommitOnValueChanged) return;
                _CommitOnValueChanged = value;
                OnPropertyChanged("CommitOnValueChanged");
            }
        }

        /// <summary>
        /// Gets or sets whether the textbox is used for in cell editing even if inline editor is available for the property.
        /// </summary>
        public bool AlwaysShowInCellTextBox
        {
            get { return _AlwaysShowInCellTextBox; }
            set
            {
                if (value == _AlwaysShowInCellTextBox) return;
                _AlwaysShowInCellTextBox = value;
                OnPropertyChanged("AlwaysShowInCellTextBox");
            }
        }

        private string _NullValueDisplayString;
        /// <summary>
        /// Gets or sets a value to display in place of null value. Default value is null.
        /// </summary>
        public string NullValueDisplayString
        {
            get { return _NullValueDisplayString; }
            set
            {
                if (value == _NullValueDisplayString) return;
                _NullValueDisplayString = value;
                OnPropertyChanged("NullValueDisplayString");
            }
        }

        private string _DisplayMemberPath;
        /// <summary>
        /// Gets or sets path to the value that is used to generate display string for the value when value is converted to string value.
        /// Leave null to use TypeConveter or Value.ToString() implementation.
        /// </summary>
        public string DisplayMemberPath
        {
            get { return _DisplayMemberPath; }
            set
            {
                if (value == _DisplayMemberPath) return;
                _DisplayMemberPath = value;
                OnPropertyChanged("DisplayMemberPath");
            }
        }

        private string _StringFormat;
        /// <summary>
        /// Gets or sets the string format in .net format to use when converting property value to a string value. Default value is null.
        /// </summary>
        public string StringFormat
        {
            get { return _StringFormat; }
            set
            {
                if (value == _StringFormat) return;
                _StringFormat = value;
                OnPropertyChanged("StringFormat");
            }
        }

        private AutoCompleteOptions _AutoComplete;
        /// <summary>
        /// Gets or sets when the control should preform auto complete and suggest values. Default value is set to None for integer and boolean property types
        /// and to PropertyName and PropertyValueList for all other property types. 
        /// </summary>
        public AutoCompleteOptions AutoComplete
        {
            get { return _AutoComplete; }
            set
            {
                if (value == _AutoComplete) return;
                _AutoComplete = value;
                OnPropertyChanged("AutoComplete");
            }
        }

        private System.Collections.IList _AutoCompleteList;
        /// <summary>
        /// Gets or sets the auto complete list that is used to provide values to the editor if auto-complete is enabled in the PropertyGrid.
        /// When AutoCompleteList is null it is populated compiling unique property values from the parent collection being edited. When assigning the AutoCompleteList
        /// it is recommended that instance is derived from Collection therefore it can be resued for all other instances of the property within the same grid.
        /// Alternativey, OnPropertyChanged method on the containing type can be overriden and the event raised for the destination property on each item.
        /// </summary>
        public virtual System.Collections.IList AutoCompleteList
        {
            get { return _AutoCompleteList; }
            set
            {
                // Reference comparison is used, so assigning a different list instance always
                // notifies, even when its contents are equal.
                if (ReferenceEquals(value, _AutoCompleteList)) return;
                _AutoCompleteList = value;
                OnPropertyChanged("AutoCompleteList");
            }
        }

        private List<ValidationRule> _ValidationRules;
        /// <summary>
        /// Gets validation rules used by default when property is generated. In generate property event new validation rules can be added or removed
        /// for the editor.
        /// </summary>
        public List<ValidationRule> ValidationRules
        {
            // The list is created on first access; HasValidationRules reads the field directly, so
            // checking it never allocates.
            get { return _ValidationRules ?? (_ValidationRules = new List<ValidationRule>()); }
        }

        /// <summary>
        /// Gets whether there are validation rules assigned.
        /// </summary>
        public bool HasValidationRules
        {
            get { return _ValidationRules != null && _ValidationRules.Count > 0; }
        }
    }
}
