/*
 * A WPF control that lets the user pick one property of an object type and filters items by that
 * property's value. When the object type changes, the control rebuilds the list of properties the
 * user can choose from. Choosing a property creates a matching BaseFilter and puts it in Content.
 * SetFilter binds that filter's Data and Property to this control and binds IsEmpty back from the
 * filter. Pass, Serialize and Deserialize all go through whichever filter is current, and the
 * filter's changes reach the owner through FilterChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Prirodor.API.Export;
using Prirodor.Base.Export;
using Common;
using Common.WPF;
using DevComponents.WPF.Controls;
using RelayCommand = Common.WPF.RelayCommand;
using MoreLinq;

namespace Prirodor.Base.DataFilters
{
    [TemplatePart(Name = "PART_PropertyComboBox", Type = typeof(System.Windows.Controls.ComboBox))]
    public class FilterDefinition : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Reads from an item the value at the path of the selected property. Property must be set
        /// before this delegate is called.
        /// </summary>
        public Func<object, object> Getter => c => ReflectionHelper.GetValueFromPath(c, Property.BindingPath);

        public event EventHandler FilterChanged;

        public event EventHandler Remove;

        /// <summary>
        /// This property is shared with DataFilter, so the object type can come down from the
        /// owning filter. Each change rebuilds Properties.
        /// </summary>
        public static readonly DependencyProperty ObjectTypeProperty = DataFilter.ObjectTypeProperty
            .AddOwner(typeof(FilterDefinition),
            new PropertyMetadata(OnObjectTypeChanged));

        private Type ObjectType => GetValue(ObjectTypeProperty) as Type;

        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(IEnumerable), typeof(FilterDefinition));

        public IEnumerable Data => GetValue(DataProperty) as IEnumerable;

        public static readonly DependencyProperty PropertyProperty = DependencyProperty
            .Register("Property", typeof(ExportProperty), typeof(FilterDefinition),
            new PropertyMetadata(new PropertyChangedCallback(OnPropertyChanged)));

        /// <summary>
        /// Setting this runs UpdatePropertyChanged, which swaps in a new filter that suits the
        /// property's type.
        /// </summary>
        public ExportProperty Property
        {
            get { return GetValue(PropertyProperty) as ExportProperty; }
            set { SetValue(PropertyProperty, value); }
        }

        public static readonly DependencyProperty PropertiesProperty = DependencyProperty
            .Register("Properties", typeof(IEnumerable<ExportProperty>), typeof(FilterDefinition));

        public IEnumerable<ExportProperty> Properties
        {
            get { return GetValue(PropertiesProperty) as IEnumerable<ExportProperty>; }
            private set { SetValue(PropertiesProperty, value); }
        }

        private BaseFilter Filter
        {
            get { return Content as BaseFilter; }
        }

        /// <summary>
        /// This is bound one way from the current filter's IsEmpty. It starts as true and goes back
        /// to that default once the binding is cleared.
        /// </summary>
        public static readonly DependencyProperty IsEmptyProperty = DependencyProperty
            .Register("IsEmpty", typeof(bool), typeof(FilterDefinition), new PropertyMetadata(true));

        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
        }

        /// <summary>
        /// This passes the call straight to the current filter, so Content must hold a filter when
        /// it is called.
        /// </summary>
        public bool Pass(object item)
        {
            return Filter.Pass(item);
        }

        public RelayCommand RemoveCommand
        {
            // The command is built on first use. It only raises Remove, and the owner is left to
            // take this definition away.
            get { return _removeCommand ?? (_removeCommand = new RelayCommand(_ => Remove?.Invoke(this, EventArgs.Empty))); }
        }

        private RelayCommand _removeCommand;

        private System.Windows.Controls.ComboBox _propertyComboBox;

        private FilterManager _manager;

        /// <summary>
        /// The manager is kept so that filters created later by SetFilter get it too, not only the
        /// filter present now.
        /// </summary>
        internal void UpdateSource(FilterManager manager)
        {
            _manager = manager;
            if (Filter != null)
            {
                Filter.UpdateSource(manager);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The selection handler is hooked here because the combo box exists only once the
            // template has been applied.
            _propertyComboBox = (System.Windows.Controls.ComboBox)GetTemplateChild("PART_PropertyComboBox");
            _propertyComboBox.SelectionChanged += OnPropertyComboBoxSelectionChanged;
        }

        static FilterDefinition()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FilterDefinition), new FrameworkPropertyMetadata(typeof(FilterDefinition)));
        }

        private static void OnObjectTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FilterDefinition)d).UpdateProperties();
        }

        private void UpdateProperties()
        {
            // Only non-collection properties at the top level are expanded. A nested property is
            // then dropped if it is a collection, has any collection among its parents, or is a
            // root. With no object type, the result is an empty array rather than null.
            Properties = ObjectType?.GetByType().Where(i => !i.IsCollection).GetItemsRecursive()
                .Where(i => !i.IsCollection && !i.GetParentsRecursive().Any(e => e.IsCollection)
                && !i.IsRoot).ToArray() ?? new ExportProperty[] { };
        }

        public DataFilterProperties Serialize()
        {
            // Null means there is nothing to save: no filter, an empty filter, or one of type
            // None.
            if (Filter == null || IsEmpty || Filter.FilterType == FilterType.None)
            {
                return null;
            }
            var obj = new DataFilterProperties();
            obj.FilterType = Filter.FilterType;
            obj.Property =
                Property.Path;
            Filter.Serialize(obj);
            return obj;
        }

        public bool Deserialize(DataFilterProperties obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // This matches on Path, the same value Serialize writes. If more than one property has
            // that path, SingleOrDefault throws.
            var prop = Properties.SingleOrDefault(i => i.Path == obj.Property);
            if (prop == null)
            {
                return false;
            }
            // Setting Property already installs a filter chosen from the property's type. The next
            // steps replace it with the filter type that was stored.
            Property = prop;
            var filter = CreateFilter(obj.FilterType);
            // A stored type of None gives no filter, so the load is reported as failed.
            if (filter == null)
            {
                return false;
            }
            SetFilter(filter);
            try
            {
                // Any exception while reading the stored values is turned into false. The new
                // filter stays in Content even so.
                filter.Deserialize(obj);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static BaseFilter CreateFilter(FilterType filterType)
        {
            switch (filterType)
            {
                case FilterType.None:
                    return null;
                case FilterType.Text:
                    return new TextFilter();
                case FilterType.Enum:
                    return new EnumFilter();
                case FilterType.NumberCompare:
                    return new NumberCompareFilter();
                case FilterType.DateCompare:
                    return new DateCompareFilter();
                case FilterType.Boolean:
                    return new BooleanFilter();
                default:
                    // Only values outside the listed filter types reach this branch, and they
                    // throw instead of returning null.
                    throw new ArgumentOutOfRangeException("filter");
            }
        }

        /// <summary>
        /// The event is raised again with this definition as the sender, not the inner filter.
        /// </summary>
        private void OnFilterChanged(object sender, EventArgs e)
        {
            FilterChanged?.Invoke(this, EventArgs.Empty);
        }

        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FilterDefinition)d).UpdatePropertyChanged();
        }

        private void UpdatePropertyChanged()
        {
            if (Property == null)
            {
                return;
            }
            var type = Property.PropertyType;
            bool found = false;
            // The checks go in order: enum first, then bool, then other value types. For example,
            // int? is a nullable value type whose argument is IFormattable and numeric, so it gets
            // a NumberCompareFilter.
            if (type.IsEnum || type.IsNullableEnum())
            {
                SetFilter(new EnumFilter());
                found = true;
            }
            else if (type == typeof(bool) || type == typeof(bool?))
            {
                SetFilter(new BooleanFilter());
                found = true;
            }
            else if (type.IsValueType)
            {
                if (typeof(IFormattable).IsAssignableFrom(type) || (type.IsNullable() && typeof(IFormattable).IsAssignableFrom(type.GetGenericArguments()[0])))
                {
                    if (type != typeof(bool) && !type.IsEnum)
                    {
                        if (type.IsNumericType() || (type.IsNullable() && type.GetGenericArguments()[0].IsNumericType()))
                        {
                            SetFilter(new NumberCompareFilter());
                            found = true;
                        }
                        else if (type == typeof(DateTime) || type == typeof(DateTime?))
                        {
                            SetFilter(new DateCompareFilter());
                            found = true;
                        }
                    }
                }
            }
            // This check is separate from the chain above because string is not a value type.
            if (typeof(string).IsAssignableFrom(type))
            {
                SetFilter(new TextFilter());
                found = true;
            }
            if (!found)
            {
                // Any type that no branch matched, such as a plain class, gets a NoFilter, so
                // Content is not left empty.
                SetFilter(new NoFilter());
            }
        }

        private void SetFilter(BaseFilter filter)
        {
            // The old filter is unhooked and its bindings cleared so it stops raising
            // FilterChanged and no longer drives IsEmpty.
            var f = Filter;
            if (f != null)
            {
                f.FilterChanged -= OnFilterChanged;
                BindingOperations.ClearBinding(f, BaseFilter.DataProperty);
                BindingOperations.ClearBinding(f, BaseFilter.PropertyProperty);
                BindingOperations.ClearBinding(this, IsEmptyProperty);
            }
            if (filter != null)
            {
                filter.FilterChanged += OnFilterChanged;
                filter.SetupBinding(BaseFilter.DataProperty, ReflectionHelper.GetPropertyName(() => Data), this);
                filter.SetupBinding(BaseFilter.PropertyProperty, ReflectionHelper.GetPropertyName(() => Property), this);
                this.SetupBinding(IsEmptyProperty, ReflectionHelper<BaseFilter>.GetPath(e => e.IsEmpty), filter);
                // The filter gets its bindings and the manager before it becomes Content.
                filter.UpdateSource(_manager);
            }
            Content = filter;
        }

        private void OnPropertyComboBoxSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only index 0 is handled here. It clears the property and the filter, then tells
            // listeners that the filter changed.
            if (_propertyComboBox.SelectedIndex == 0)
            {
                Property = null;
                SetFilter(null);
                FilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
