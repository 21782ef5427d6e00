/*
 * Supplies the property grid's editor settings for boolean properties. The editor style is looked
 * up by resource key, and DisplayNameTrue and DisplayNameFalse hold the strings shown for the two
 * values. A private converter turns values into those strings and back. That converter is one
 * shared static instance that finds the descriptor through the PropertyGridProperty passed as its
 * parameter, so each row converts with its own descriptor's names. When auto-complete is on,
 * PrepareEditor switches on in-cell editing and fills the auto-complete list from the two names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Globalization;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Describes how a boolean property is represented and handled.
    /// </summary>
    public class BooleanEditorDescriptor : EditorDescriptor
    {
        public BooleanEditorDescriptor()
        {
            // Sharing one converter across instances works because it keeps no state and reads the
            // names from the descriptor reached through the converter parameter.
            this._ToStringValueConverter = _DefaultValueConverter;
        }

        #region EditorDescriptor Overrides
        public override Style GetEditorStyle(PropertyGridItem property)
        {
            if (property == null) return null;

            // Yields null when the key is not found or the resource found is not a Style.
            return property.TryFindResource(PropertyGridEditor.DefaultBooleanEditorStyleKey) as Style;
        }

        protected internal override void PrepareEditor(PropertyGridEditor editor)
        {
            if (this.AutoComplete != AutoCompleteOptions.Off)
            {
                this.EnableInCellEditing = true;
                // An existing list is kept, so a list built here is a snapshot of the names at
                // first preparation, and later name changes do not refresh it.
                if (this.AutoCompleteList == null)
                {
                    this.AutoCompleteList = this.GetAutoCompleteList();
                }
            }
            base.PrepareEditor(editor);
        }
        #endregion

        #region Properties

        public EditorType Type { get; set; }

        private string _DisplayNameTrue = Boolean.TrueString;
        /// <summary>
        /// Gets or sets the string that describes the 'true' value.
        /// </summary>
        public string DisplayNameTrue
        {
            get { return _DisplayNameTrue; }
            set
            {
                // Assigning the same string again raises no PropertyChanged.
                if (value != this._DisplayNameTrue)
                {
                    this._DisplayNameTrue = value;
                    this.OnPropertyChanged("DisplayNameTrue");
                }
            }
        }

        private string _DisplayNameFalse = Boolean.FalseString;
        /// <summary>
        /// Gets or sets the string that describes the 'false' value.
        /// </summary>
        public string DisplayNameFalse
        {
            get { return _DisplayNameFalse; }
            set
            {
                if (value != this._DisplayNameFalse)
                {
                    this._DisplayNameFalse = value;
                    this.OnPropertyChanged("DisplayNameFalse");
                }
            }
        }

        private static readonly BooleanPropertyToStringConverter _DefaultValueConverter = new BooleanPropertyToStringConverter();
        #endregion

        #region Methods
        private IList GetAutoCompleteList()
        {
            return new List<string>() { this.DisplayNameTrue, this.DisplayNameFalse };
        }
        #endregion

        #region Helper Types

        public enum EditorType
        {
            InLineCheckBox,
            DropDown,
        }

        /// <summary>
        /// Value converter from property type to where a value might be for editor.
        /// </summary>
        private class BooleanPropertyToStringConverter : PropertyToStringValueConverter
        {
            public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var vm = parameter as PropertyGridProperty;
                if (vm != null)
                {
                    var ed = vm.EditorDescriptor as BooleanEditorDescriptor;
                    if (ed != null)
                    {
                        // Example: null gives NullValueDisplayString and true gives
                        // DisplayNameTrue. Any other value, or a parameter whose descriptor is not
                        // a BooleanEditorDescriptor, falls through to the base conversion.
                        if (value == null)
                        {
                            return ed.NullValueDisplayString;
                        }
                        else if (value is bool)
                        {
                            if ((bool)value)
                            {
                                return ed.DisplayNameTrue;
                            }
                            else
                            {
                                return ed.DisplayNameFalse;
                            }
                        }
                    }
                }

                return base.Convert(value, targetType, parameter, culture);
            }

            public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var vm = parameter as PropertyGridProperty;
                if (vm != null)
                {
                    var ed = vm.EditorDescriptor as BooleanEditorDescriptor;
                    if (ed != null)
                    {
                        // A non-string value becomes null here, so it matches only a display name
                        // that is itself null.
                        string str = value as string;

                        // Matching is exact and case-sensitive, and if both names are equal, true
                        // wins because it is tested first. Unmatched text goes to the base
                        // conversion.
                        if (str == ed.DisplayNameTrue)
                        {
                            return true;
                        }
                        else if (str == ed.DisplayNameFalse)
                        {
                            return false;
                        }
                    }
                }

                return base.ConvertBack(value, targetType, parameter, culture);
            }
        }
        #endregion
    }
}
