/*
 * Holds per-property overrides for a property grid as a WPF content element, so they can be
 * declared, bound and styled in markup. Each override is a dependency property whose CLR wrapper
 * only calls GetValue or SetValue. OnPropertyChanged republishes every dependency-property change
 * through the public PropertyChanged event. The target is identified by plain auto-properties (a
 * name, a category and several types), which raise no change notification. Validation rules live
 * in a list that is created the first time it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls {
    public class PropertyDefinition : FrameworkContentElement {

        /// <summary>
        /// Nullable bool with a null default, so an unset override can be told apart from an
        /// explicit false; IsReadOnlyOverride, ShowPropertyOverride and ShowSubPropertiesOverride
        /// follow the same pattern.
        /// </summary>
        public static readonly DependencyProperty AllowResetOverrideProperty = DependencyProperty.Register("AllowResetOverride", typeof (bool?), typeof (PropertyDefinition), new PropertyMetadata(null));

        /// <summary>
        /// Registered without metadata, so its default is the type default, which is null for a
        /// string, the same as the other string overrides that pass null explicitly.
        /// </summary>
        public static readonly DependencyProperty CategoryOverrideProperty = DependencyProperty.Register("CategoryOverride", typeof(string), typeof(PropertyDefinition));

        public static readonly DependencyProperty CategorySortStringOverrideProperty = DependencyProperty.Register("CategorySortStringOverride", typeof(string), typeof(PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty DescriptionOverrideProperty = DependencyProperty.Register("DescriptionOverride", typeof(object), typeof(PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty DisplayNameOverrideProperty = DependencyProperty.Register("DisplayNameOverride", typeof(string), typeof(PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty EditorDescriptorOverrideProperty = DependencyProperty.Register("EditorDescriptorOverride", typeof(EditorDescriptor), typeof(PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty EditorStyleProperty = DependencyProperty.Register("EditorStyle", typeof(Style), typeof(PropertyDefinition), new PropertyMetadata(null));

        /// <summary>
        /// A plain int defaulting to 0, so unlike the bool? overrides, an unset value cannot be
        /// told apart from an explicit 0.
        /// </summary>
        public static readonly DependencyProperty MaxSubPropertyLevelOverrideProperty = DependencyProperty.Register("MaxSubPropertyLevelOverride", typeof(int), typeof(PropertyDefinition), new PropertyMetadata(0));

        /// <summary>
        /// Only a default value is given, so UIPropertyMetadata and the PropertyMetadata used by
        /// its neighbours give the same read behaviour here.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyOverrideProperty = DependencyProperty.Register("IsReadOnlyOverride", typeof (bool?), typeof (PropertyDefinition), new UIPropertyMetadata(null));

        public static readonly DependencyProperty PropertyGridItemStyleProperty = DependencyProperty.Register("PropertyGridItemStyle", typeof(Style), typeof(PropertyDefinition), new PropertyMetadata(null));

        /// <summary>
        /// A non-nullable bool defaulting to false, so it reads false whenever nothing has set it.
        /// </summary>
        public static readonly DependencyProperty ShowAdvancedPropertiesButtonProperty = DependencyProperty.Register("ShowAdvancedPropertiesButton", typeof(bool), typeof(PropertyDefinition), new UIPropertyMetadata(false));

        public static readonly DependencyProperty ShowPropertyOverrideProperty = DependencyProperty.Register("ShowPropertyOverride", typeof (bool?), typeof (PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowSubPropertiesOverrideProperty = DependencyProperty.Register("ShowSubPropertiesOverride", typeof (bool?), typeof (PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty SortStringOverrideProperty = DependencyProperty.Register("SortStringOverride", typeof(string), typeof(PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty TypeConverterOverrideProperty = DependencyProperty.Register("TypeConverterOverride", typeof(TypeConverter), typeof(PropertyDefinition), new PropertyMetadata(null));

        public static readonly DependencyProperty ValidationErrorTemplateProperty = DependencyProperty.Register("ValidationErrorTemplate", typeof(ControlTemplate), typeof(PropertyDefinition), new PropertyMetadata(null));

        /// <summary>
        /// Raised after the base handling for every dependency property change on this element, not
        /// only the overrides registered here; subscribers must check e.Property to tell which
        /// value changed, and the args carry the old and new values.
        /// </summary>
        public event DependencyPropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
            base.OnPropertyChanged(e);
            // Copying the delegate to a local keeps the null check and the invocation on the same
            // delegate instance.
            var h = this.PropertyChanged;
            if (h != null) { h(this, e); }
        }

        /// <summary>
        /// Browsable(false) hides these type properties from property grids and designers that
        /// honour the attribute.
        /// </summary>
        [Browsable(false)]
        public Type PropertyGridPropertyType { get; set; }

        [Browsable(false)]
        public Type SelectedObjectType { get; set; }

        /// <summary>
        /// Plain auto-properties, so changing TargetCategory or TargetPropertyName raises no
        /// PropertyChanged, and neither can be a binding target.
        /// </summary>
        public string TargetCategory { get; set; }

        public string TargetPropertyName { get; set; }

        [Browsable(false)]
        public Type TargetPropertyType { get; set; }

        [Browsable(false)]
        public Type TargetPropertyOwnerType { get; set; }

        #region ValidationRules Collection
        /// <summary>
        /// Gets whether there are any validation rules set on the property. This property can be used
        /// by Editor selectors to pick a selector that uses a template that supports validation if it has been
        /// set.
        /// </summary>
        public bool HasValidationRules {
            // Becomes true as soon as the ValidationRules getter has run once, even if no rule was
            // ever added, because that getter creates the list.
            get { return this._ValidationRules != null; }
        }

        /// <summary>
        /// Gets the collection of validation rules.
        /// </summary>
        public List<ValidationRule> ValidationRules {
            // Creates the list on first read and returns that same instance afterwards; there is
            // no setter, so callers add rules to the returned list directly.
            get {
                if (this._ValidationRules == null) {
                    this._ValidationRules = new List<ValidationRule>();
                }
                return this._ValidationRules;
            }
        }
        private List<ValidationRule> _ValidationRules;
        #endregion

        public bool? AllowResetOverride {
             get { return (bool?) this.GetValue(AllowResetOverrideProperty); }
             set { this.SetValue(AllowResetOverrideProperty, value); }
         }

        public string CategoryOverride {
            get { return (string)this.GetValue(CategoryOverrideProperty); }
            set { this.SetValue(CategoryOverrideProperty, value); }
        }

        public string CategorySortStringOverride {
            get { return (string)this.GetValue(CategorySortStringOverrideProperty); }
            set { this.SetValue(CategorySortStringOverrideProperty, value); }
        }

        /// <summary>
        /// Typed as object so that any content, not only text, can be supplied as the description,
        /// and the getter does no cast.
        /// </summary>
        public object DescriptionOverride {
            get { return this.GetValue(DescriptionOverrideProperty); }
            set { this.SetValue(DescriptionOverrideProperty, value); }
        }

        public string DisplayNameOverride {
            get { return (string)this.GetValue(DisplayNameOverrideProperty); }
            set { this.SetValue(DisplayNameOverrideProperty, value); }
        }

        public EditorDescriptor EditorDescriptorOverride {
            get { return (EditorDescriptor)this.GetValue(EditorDescriptorOverrideProperty); }
            set { this.SetValue(EditorDescriptorOverrideProperty, value); }
        }

        public Style EditorStyle {
            get { return (Style)this.GetValue(EditorStyleProperty); }
            set { this.SetValue(EditorStyleProperty, value); }
        }

        public int MaxSubPropertyLevelOverride {
            get { return (int)this.GetValue(MaxSubPropertyLevelOverrideProperty); }
            set { this.SetValue(MaxSubPropertyLevelOverrideProperty, value); }
        }

        public bool? IsReadOnlyOverride {
             get { return (bool?) this.GetValue(IsReadOnlyOverrideProperty); }
             set { this.SetValue(IsReadOnlyOverrideProperty, value); }
        }

        public Style PropertyGridItemStyle {
            get { return (Style)this.GetValue(PropertyGridItemStyleProperty); }
            set { this.SetValue(PropertyGridItemStyleProperty, value); }
        }

        public bool ShowAdvancedPropertiesButton {
            get { return (bool)this.GetValue(ShowAdvancedPropertiesButtonProperty); }
            set { this.SetValue(ShowAdvancedPropertiesButtonProperty, value); }
        }

        public bool? ShowPropertyOverride {
            get { return (bool?)this.GetValue(ShowPropertyOverrideProperty); }
            set { this.SetValue(ShowPropertyOverrideProperty, value); }
        }

        public bool? ShowSubPropertiesOverride {
            get { return (bool?)this.GetValue(ShowSubPropertiesOverrideProperty); }
            set { this.SetValue(ShowSubPropertiesOverrideProperty, value); }
        }

        public string SortStringOverride {
            get { return (string)this.GetValue(SortStringOverrideProperty); }
            set { this.SetValue(SortStringOverrideProperty, value); }
        }

        public TypeConverter TypeConverterOverride {
            get { return (TypeConverter)this.GetValue(TypeConverterOverrideProperty); }
            set { this.SetValue(TypeConverterOverrideProperty, value); }
        }

        public ControlTemplate ValidationErrorTemplate {
            get { return (ControlTemplate)this.GetValue(ValidationErrorTemplateProperty); }
            set { this.SetValue(ValidationErrorTemplateProperty, value); }
        }

    }
}
