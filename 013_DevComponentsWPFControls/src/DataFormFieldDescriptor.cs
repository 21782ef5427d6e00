/*
 * Describes one field of a data form: its display name, bound property, formatting, editor and
 * template settings, and an optional tree of nested field descriptors. Most public setters go
 * through the base SetPropertyValue helper with the matching property name, while SortString and
 * HasSubFields assign their fields directly. The underlying PropertyDescriptor is set internally
 * and supplies PropertyType.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class DataFormFieldDescriptor : ViewModelBase {
        private IList _SubFields;
        private string _SortString;
        private bool _HasSubFields;
        private object _DisplayName;
        private string _PropertyName;
        private string _StringFormat;
        private EditorSettings _EditorSettings;
        private bool? _IsReadOnly;
        private bool? _IsExpanded;
        private bool? _IsVisible;
        private DataFormFieldBeginEditTrigger? _BeginEditTrigger;
        private DataTemplate _ValueTemplate;
        private Style _FieldStyle;

        public object DisplayName {
            get { return _DisplayName; }
            set { SetPropertyValue(value, ref _DisplayName, "DisplayName"); }
        }

        public EditorSettings EditorSettings {
            get { return _EditorSettings; }
            set { SetPropertyValue(value, ref _EditorSettings, "EditorSettings"); }
        }

        public bool? IsExpanded {
            get { return _IsExpanded; }
            set { SetPropertyValue(value, ref _IsExpanded, "IsExpanded"); }
        }

        public bool? IsReadOnly {
            get { return _IsReadOnly; }
            set { SetPropertyValue(value, ref _IsReadOnly, "IsReadOnly"); }
        }

        public bool? IsVisible {
            get { return _IsVisible; }
            set { SetPropertyValue(value, ref _IsVisible, "IsVisible"); }
        }

        public string PropertyName {
            get { return _PropertyName; }
            set { SetPropertyValue(value, ref _PropertyName, "PropertyName"); }
        }

        /// <summary>
        /// Null until the internal PropertyDescriptor has been assigned; otherwise it is that
        /// descriptor's own property type.
        /// </summary>
        public Type PropertyType {
            get {
                if (PropertyDescriptor == null)
                    return null;
                return PropertyDescriptor.PropertyType;
            }
        }

        public string StringFormat {
            get { return _StringFormat; }
            set { SetPropertyValue(value, ref _StringFormat, "StringFormat"); }
        }

        public DataFormFieldBeginEditTrigger? BeginEditTrigger {
            get { return _BeginEditTrigger; }
            set { SetPropertyValue(value, ref _BeginEditTrigger, "BeginEditTrigger"); }
        }

        /// <summary>
        /// Gets or sets string used to sort field in the form. If not set DisplayName of the field is used.
        /// </summary>
        public string SortString {
            // With no sort string assigned, this falls back to DisplayName's text, so DisplayName
            // must be non-null at that point; for example, a DisplayName of 42 sorts as "42".
            get { return _SortString ?? DisplayName.ToString(); }
            set { _SortString = value; }
        }

        public Style FieldStyle {
            get { return _FieldStyle; }
            set { SetPropertyValue(value, ref _FieldStyle, "FieldStyle"); }
        }

        public DataTemplate ValueTemplate {
            get { return _ValueTemplate; }
            set { SetPropertyValue(value, ref _ValueTemplate, "ValueTemplate"); }
        }

        /// <summary>
        /// Created lazily as an ObservableCollection of descriptors on first read; the setter
        /// accepts any IList, and assigning null makes the next read create a fresh empty
        /// collection.
        /// </summary>
        public IList SubFields {
            get {
                if (_SubFields == null)
                    _SubFields = new ObservableCollection<DataFormFieldDescriptor>();
                return _SubFields;
            }
            set { SetPropertyValue(value, ref _SubFields, "SubFields"); }
        }

        internal bool HasSubFields {
            // True when explicitly flagged or when the list already holds items; it reads the
            // field rather than SubFields, so checking never allocates the lazy collection.
            get { return _HasSubFields || (_SubFields != null && _SubFields.Count > 0); }
            set { _HasSubFields = value; }
        }

        internal PropertyDescriptor PropertyDescriptor { get; set; }
    }
}
