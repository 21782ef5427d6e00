/*
 * Editor settings for a property whose value is chosen from PossibleValues. The constructor
 * installs a converter that maps between the stored value and its display text. When
 * SelectedValuePath is set, the stored value is a property of one of the possible items. Convert
 * finds that item and formats it, and ConvertBack matches the entered text against each item's
 * formatted text. Either direction falls back to the base converter when nothing matches. When no
 * AutoCompleteList is set, one is built from the possible values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents the Editor Settings when a Property is consider a Selection
    /// </summary>
    public class SelectorEditorSettings : EditorSettings
    {
        #region Constructor

        public SelectorEditorSettings()
        {
            ToStringValueConverter = new SelectorEditorToStringValueConverter();
        }

        /// <summary>
        /// The params array itself becomes the list, so PossibleValues is then fixed-size and Add
        /// on it throws NotSupportedException.
        /// </summary>
        public SelectorEditorSettings(params object[] possibleValues)
            : this()
        {
            PossibleValues = possibleValues;
        }

        #endregion

        #region Internal Classes

        private class SelectorEditorToStringValueConverter : PropertyToStringValueConverter
        {
            #region IValueConverter

            /// <summary>
            /// Example: items carry Id and Name, SelectedValuePath is "Id" and the value is 3. The
            /// item whose Id equals 3 is passed to base instead of 3. If nothing matches, the
            /// original value is passed.
            /// </summary>
            public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var val = value;
                var contentControl = (EditingContentControl) parameter;
                var es = contentControl.EditorSettings as SelectorEditorSettings;
                // Settings of any other type get plain base conversion.
                if (es == null)
                    return base.Convert(value, targetType, parameter, culture);

                var possibleValues = es.PossibleValues;
                if (possibleValues != null && !string.IsNullOrEmpty(es.SelectedValuePath))
                {
                    foreach (object item in possibleValues)
                    {
                        object propValue = item.GetPropertyValue(es.SelectedValuePath);
                        // Matching uses Equals on the item's value, so a boxed int 3 does not
                        // equal a long 3. Items whose path value is null are skipped.
                        if (propValue != null && propValue.Equals(value))
                        {
                            val = item;
                            break;
                        }
                    }
                }
                return base.Convert(val, targetType, parameter, culture);
            }


            /// <summary>
            /// Maps entered text back to a possible item, or to its SelectedValuePath value.
            /// </summary>
            public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var contentControl = (EditingContentControl) parameter;
                var es = contentControl.EditorSettings as SelectorEditorSettings;
                if (es == null)
                    return base.ConvertBack(value, targetType, parameter, culture);

                var stringValue = value as string;
                // Values that are not strings pass through unchanged.
                if (stringValue == null)
                    return value;

                var possibleValues = es.PossibleValues;
                if (possibleValues != null)
                {
                    string itemStringValue;
                    foreach (object item in possibleValues)
                    {
                        // Each item is formatted through Convert, so it is compared with exactly
                        // the text the editor would show. If that result is not a string,
                        // item.ToString() is used. The comparison is exact and case-sensitive, and
                        // the first match wins when two items display the same text.
                        itemStringValue = Convert(item, typeof (string), parameter, culture) as string ??
                                          item.ToString();
                        if (itemStringValue == stringValue)
                        {
                            return (string.IsNullOrEmpty(es.SelectedValuePath))
                                       ? item
                                       : item.GetPropertyValue(es.SelectedValuePath);
                        }
                    }
                }

                // Text that matches no item is left to the base converter.
                return base.ConvertBack(value, targetType, parameter, culture);
            }

            #endregion
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The type of the editor
        /// </summary>
        public EditorType Type { get; set; }

        /// <summary>
        /// The template of the items in dropdown
        /// </summary>
        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// The value path, that if set will be used in selection
        /// </summary>
        public string SelectedValuePath { get; set; }

        /// <summary>
        /// The possible values, present in PropertyGrid or DataForm EditorProperty
        /// </summary>
        private IList _PossibleValues;

        /// <summary>
        /// Reading this lazily creates an empty list. The field stays null until the property is
        /// read or set, and GenerateAutoCompleteList checks the field directly.
        /// </summary>
        public IList PossibleValues
        {
            get
            {
                if (_PossibleValues == null)
                {
                    _PossibleValues = new List<object>();
                }
                return _PossibleValues;
            }
            set { _PossibleValues = value; }
        }

        public Binding PossibleValuesBinding { get; set; }

        /// <summary>
        /// The auto-complete list; generated from the possible values when not set
        /// </summary>
        public override IList AutoCompleteList
        {
            // An explicitly set list wins. Otherwise a new list is generated on every read,
            // without caching.
            get
            {
                IList list = base.AutoCompleteList;
                if (list == null)
                    list = GenerateAutoCompleteList();
                return list;
            }
            set { base.AutoCompleteList = value; }
        }

        /// <summary>
        /// The Default Editor Style for SelectorEditor
        /// </summary>
        protected override ComponentResourceKey DefaultEditorStyleResourceKey
        {
            get { return EditingContentControl.DefaultSelectorEditorStyleKey; }
        }

        /// <summary>
        /// Enumeration of the Selector Editor Type
        /// </summary>
        public enum EditorType
        {
            DropDown,
            InLine
        }

        #endregion

        #region Utilities Methods

        /// <summary>
        /// Example: with DisplayMemberPath "Name", the items "a", {Name="b"} and {Name=5} yield
        /// ["a","b"]. Strings are kept as they are, and path values that are not strings are
        /// dropped. With no DisplayMemberPath, the possible values themselves are returned,
        /// including any that are not strings.
        /// </summary>
        private IList GenerateAutoCompleteList()
        {
            if (_PossibleValues == null)
                return null;
            // Reading the field instead of PossibleValues avoids creating an empty list just to
            // return it.
            if (DisplayMemberPath == null)
                return _PossibleValues;

            var result = new List<string>();
            string textVal;
            foreach (object item in _PossibleValues)
            {
                textVal = item as string;
                if (textVal == null && DisplayMemberPath != null)
                    textVal = item.GetPropertyValue(DisplayMemberPath) as string;
                if (textVal != null)
                    result.Add(textVal);
            }

            return result;
        }

        #endregion
    }
}
