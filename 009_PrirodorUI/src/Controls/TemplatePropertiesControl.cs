/*
 * A WPF control that lets the user pick a subset of project settings properties from a three-level
 * checkbox tree: one header for all properties, one checkbox per settings group and one per
 * property. The full list is fetched once from IProjectTemplates at construction and the tree is
 * built from it. The current selection lives in _properties, and callers replace it through
 * SetData or AddAll. Property and group clicks edit that collection, while header clicks go
 * through the group handlers. The group and header boxes are then recomputed as checked, unchecked
 * or indeterminate from counts. Programmatic checkbox changes run inside Suspend scopes over
 * _updating, which the handlers check before doing anything.
 */
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Prirodor.UI.Converters;
using Common;
using Common.WPF.Converters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Prirodor.UI.Controls
{
    public partial class TemplatePropertiesControl : UserControl, INotifyPropertyChanged
    {

        #region Fields
        /// <summary>
        /// Backs IsReadOnly. With no metadata given it defaults to false. Every checkbox binds
        /// IsEnabled to its inverse, so setting it disables the whole tree.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(Boolean), typeof(TemplatePropertiesControl));
        // cache all properties to decrease time of setup
        private readonly ProjectSettingsProperty[] _allProperties;
        // all searched properties, the tree is only their hierarchical view
        private readonly ObservableCollection<ProjectSettingsProperty> _properties;
        // cache group checkboxes
        private readonly Dictionary<ProjectSettingsGroup, CheckBox> _groupCheckBoxesCache;
        // cache tree view items for expand/collapse functionality
        private readonly List<TreeViewItem> _topLevelItems;
        // cache all properties checkbox
        private CheckBox _propertyHeaderCheckBox;
        // flag for disabling event handlers for group and property checboxes
        private bool _updating;
        #endregion Fields

        #region Properties
        /// <summary>
        /// The setter discards assignments, so the collection stays the instance built in the
        /// constructor. The checkbox bindings and handlers all read that instance.
        /// </summary>
        public ObservableCollection<ProjectSettingsProperty> Properties { get { return _properties; } set { } }
        public bool IsReadOnly
        {
            get { return (Boolean)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        #endregion Properties

        #region Constructors
        public TemplatePropertiesControl()
        {
            this._properties = new ObservableCollection<ProjectSettingsProperty>();
            this._groupCheckBoxesCache = new Dictionary<ProjectSettingsGroup, CheckBox>();
            this._topLevelItems = new List<TreeViewItem>();

            // _allProperties must be filled before BuildTemplateResultsControl runs, and the tree
            // needs _treeView from InitializeComponent. Because of this the order of these calls
            // matters, and the caches above must already exist.
            var projectTemplates = Locator.Instance.GetInstance<IProjectTemplates>();
            this._allProperties = projectTemplates.GetSettingsProperties();

            this.InitializeComponent();

            BuildTemplateResultsControl();

            this.MouseRightButtonDown += TemplateResultsControl_MouseRightButtonDown;
            this.ContextMenuOpening += TemplatePropertiesControl_ContextMenuOpening;
        }
        #endregion Constructors

        #region Public Methods and Operators
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAll()
        {
            // Selects every known property. The header, group and property boxes all end up
            // checked unless the list is empty.
            SetData(this._allProperties);
        }

        /// <summary>
        /// names of properties
        /// </summary>
        /// <param name="properties"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetData(IEnumerable<string> properties)
        {
            var selection = new List<ProjectSettingsProperty>();
            foreach (string i in properties)
            {
                // Single throws InvalidOperationException when no property, or more than one, has
                // this XmlName. An unknown name therefore aborts the call before the selection is
                // touched.
                ProjectSettingsProperty v = this._allProperties.Single(property => property.XmlName.Equals(i));
                selection.Add(v);
            }

            SetData(selection);
        }

        private void SetData(IEnumerable<ProjectSettingsProperty> selection)
        {
            // Replacing the collection and then raising PropertyChanged makes every property
            // checkbox binding re-read Properties. The Checked/Unchecked events this causes are
            // dropped by the handlers' _updating check, because the collection has already been
            // filled directly.
            using (new Suspend(b => this._updating = b))
            {
                this._properties.Clear();
                this._properties.AddRange(selection);
                Notify(() => this.Properties);

                // Each group value enumerated here is looked up in _groupCheckBoxesCache, which
                // only holds groups that have at least one property.
                foreach (ProjectSettingsGroup group in EnumHelper.GetAllValues<ProjectSettingsGroup>(new[] { default(ProjectSettingsGroup) }))
                {
                    UpdateGroupCheckBox(group);
                }
                UpdatePropertiesCheckBox();
            }

            // Asks WPF to re-evaluate CanExecute of commands, since the selection they may depend
            // on has changed.
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion Methods

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildTemplateResultsControl()
        {
            // Groups are ordered by their enum's integer value. GroupBy keeps each group's
            // properties in their order within _allProperties.
            IOrderedEnumerable<IGrouping<ProjectSettingsGroup, ProjectSettingsProperty>> g =
                this._allProperties.GroupBy(i => i.Group).OrderBy(i => (int)i.Key);

            var templatePropertiesHeader = new TreeViewItem();
            templatePropertiesHeader.Header = GetPropertyHeaderCheckBox();
            templatePropertiesHeader.Focusable = false;
            templatePropertiesHeader.IsExpanded = true;

            // The header item is expanded here and is not added to _topLevelItems, so the context
            // menu never collapses it.
            this._treeView.Items.Add(templatePropertiesHeader);

            foreach (IGrouping<ProjectSettingsGroup, ProjectSettingsProperty> i in g)
            {
                var templateGroup = new TreeViewItem();
                templateGroup.Header = GetGroupCheckBox(i.Key);
                templateGroup.Focusable = false;

                foreach (ProjectSettingsProperty p in i)
                {
                    var templateProperty = new TreeViewItem();
                    templateProperty.Header = GetPropertyCheckBox(p);
                    templateProperty.Focusable = false;
                    templateGroup.Items.Add(templateProperty);
                }

                this._topLevelItems.Add(templateGroup);
                templatePropertiesHeader.Items.Add(templateGroup);
            }
        }

        private CheckBox GetNewCheckBox()
        {
            var checkBox = new CheckBox();
            checkBox.VerticalAlignment = VerticalAlignment.Center;
            checkBox.HorizontalAlignment = HorizontalAlignment.Left;
            checkBox.VerticalContentAlignment = VerticalAlignment.Center;
            checkBox.HorizontalContentAlignment = HorizontalAlignment.Center;

            checkBox.Margin = new Thickness(1);
            checkBox.Padding = new Thickness(2);

            // A one-way binding to this control's IsReadOnly through the inverting converter:
            // read-only true gives IsEnabled false.
            var binding = new Binding(ReflectionHelper.GetPropertyName(() => IsReadOnly));
            binding.Source = this;
            binding.Mode = BindingMode.OneWay;
            binding.Converter = InvertedBooleanConverter.Instance;

            checkBox.SetBinding(IsEnabledProperty, binding);

            return checkBox;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FrameworkElement GetPropertyCheckBox(ProjectSettingsProperty property)
        {
            CheckBox checkBox = GetNewCheckBox();

            checkBox.Content = property.DisplayName;
            checkBox.Tag = property;

            // The converter gets the whole Properties collection plus this property as parameter.
            // The box is re-evaluated whenever PropertyChanged is raised for Properties. With an
            // Explicit trigger and no UpdateSource call, clicks never write back through the
            // converter; PropertyCheckBox_CheckedChanged edits the collection instead.
            var binding = new Binding(ReflectionHelper.GetPropertyName(() => Properties));
            binding.Source = this;
            binding.Converter = ContainsSettingsPropertyConverter.Instance;
            binding.ConverterParameter = property;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;

            checkBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, binding);

            checkBox.Checked += PropertyCheckBox_CheckedChanged;
            checkBox.Unchecked += PropertyCheckBox_CheckedChanged;

            return checkBox;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FrameworkElement GetPropertyHeaderCheckBox()
        {
            CheckBox checkBox = GetNewCheckBox();

            checkBox.Content = "Properties";
            checkBox.IsThreeState = true;
            // Set before the handlers are attached, so this initial value raises nothing.
            checkBox.IsChecked = false;

            checkBox.Checked += PropertiesCheckBox_CheckedChanged;
            checkBox.Unchecked += PropertiesCheckBox_CheckedChanged;
            checkBox.Indeterminate += PropertiesCheckBox_CheckedChanged;

            this._propertyHeaderCheckBox = checkBox;

            return checkBox;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FrameworkElement GetGroupCheckBox(ProjectSettingsGroup group)
        {
            CheckBox checkBox = GetNewCheckBox();

            checkBox.Content = group.GetDisplayName();
            checkBox.Tag = group;

            checkBox.IsThreeState = true;
            checkBox.IsChecked = false;

            checkBox.Checked += GroupCheckBox_CheckedChanged;
            checkBox.Unchecked += GroupCheckBox_CheckedChanged;
            checkBox.Indeterminate += GroupCheckBox_CheckedChanged;

            // Group checkboxes are found by group through this cache. A second checkbox for the
            // same group would make Add throw.
            this._groupCheckBoxesCache.Add(group, checkBox);

            return checkBox;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PropertiesCheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            if (this._updating)
            {
                return;
            }

            var checkBox = (CheckBox) sender;
            // A three-state box cycles unchecked to checked to indeterminate. Forcing
            // indeterminate back to false makes user clicks alternate between all and none. The
            // forced change is suspended so its Unchecked event does not re-enter here.
            if (checkBox.IsChecked == null) // indeterminate
            {
                using (new Suspend(b => this._updating = b))
                {
                    checkBox.IsChecked = false;
                }
            }

            bool isChecked = checkBox.IsChecked.Value;
            foreach (KeyValuePair<ProjectSettingsGroup, CheckBox> i in this._groupCheckBoxesCache)
            {
                // Each group box that actually changes value raises GroupCheckBox_CheckedChanged,
                // which adds or removes that group's properties. A group already at the target
                // value raises nothing and needs no change.
                i.Value.IsChecked = isChecked;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GroupCheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            if (this._updating)
            {
                return;
            }

            var checkBox = (CheckBox) sender;
            var group = (ProjectSettingsGroup) checkBox.Tag;

            Boolean? @checked = checkBox.IsChecked;
            // As with the header, a click that lands on indeterminate is turned into unchecked.
            // From a partly selected group (indeterminate), WPF moves the box to unchecked, so the
            // click clears the group.
            if (@checked == null) // indeterminate
            {
                using (new Suspend(b => this._updating = b))
                {
                    checkBox.IsChecked = false;
                }
            }

            ProjectSettingsProperty[] groupProperties =
                this._allProperties.Where(i => i.Group == group).ToArray();

            @checked = checkBox.IsChecked;
            if (@checked.Value)
            {
                foreach (ProjectSettingsProperty i in groupProperties)
                {
                    // The Contains checks keep the collection free of duplicates when part of the
                    // group was already selected, and skip properties not present when removing.
                    if (!Properties.Contains(i))
                    {
                        Properties.Add(i);
                    }
                }
            }
            else
            {
                foreach (ProjectSettingsProperty i in groupProperties)
                {
                    if (Properties.Contains(i))
                    {
                        Properties.Remove(i);
                    }
                }
            }

            // Notifying makes each property checkbox of the group update its IsChecked through its
            // binding. The suspension keeps PropertyCheckBox_CheckedChanged from adding or
            // removing those properties a second time.
            using (new Suspend(b => this._updating = b))
            {
                Notify(() => this.Properties);
            }
            UpdatePropertiesCheckBox();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PropertyCheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            if (this._updating)
            {
                return;
            }

            var checkBox = (CheckBox) sender;
            var property = (ProjectSettingsProperty) checkBox.Tag;

            if (checkBox.IsChecked.GetValueOrDefault())
            {
                // Changes the collection without raising PropertyChanged for Properties, so other
                // property boxes keep their bound state. Only the group and header boxes are
                // recomputed below.
                Properties.Add(property);
            }
            else
            {
                Properties.Remove(property);
            }

            UpdateGroupCheckBox(property.Group);
            UpdatePropertiesCheckBox();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateGroupCheckBox(ProjectSettingsGroup group)
        {
            // Example for a group of 4 properties: 0 selected gives false, 4 gives true, 2 gives
            // null (indeterminate). A count above 4 reaches the throw.
            CheckBox checkBox = this._groupCheckBoxesCache[group];
            int checkedCount = Properties.Where(i => i.Group == group).ToArray().Length;
            int groupCount = this._allProperties.Where(i => i.Group == group).ToArray().Length;
            // Suspended so that setting the state here does not run GroupCheckBox_CheckedChanged
            // and alter the selection.
            using (new Suspend(b => this._updating = b))
            {
                if (checkedCount == 0)
                {
                    checkBox.IsChecked = false;
                }
                else if (checkedCount == groupCount)
                {
                    checkBox.IsChecked = true;
                }
                else if (checkedCount < groupCount)
                {
                    checkBox.IsChecked = null;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdatePropertiesCheckBox()
        {
            // Same rule as the group box but over all properties. For example, 3 of 10 selected
            // shows indeterminate, and more selected than exist throws.
            int checkedCount = this._properties.Count;
            int propertiesCount = this._allProperties.Length;
            using (new Suspend(b => this._updating = b))
            {
                if (checkedCount == 0)
                {
                    this._propertyHeaderCheckBox.IsChecked = false;
                }
                else if (checkedCount == propertiesCount)
                {
                    this._propertyHeaderCheckBox.IsChecked = true;
                }
                else if (checkedCount < propertiesCount)
                {
                    this._propertyHeaderCheckBox.IsChecked = null;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Notify([CallerMemberName] string propertyName = null)
        {
            // Nothing is raised when no one has subscribed, such as before bindings attach.
            if (this.PropertyChanged == null)
            {
                return;
            }
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Notify<TProperty>(System.Linq.Expressions.Expression<Func<TProperty>> property)
        {
            // Resolves the property name from a lambda such as () => this.Properties, so callers
            // pass no string.
            Notify(ReflectionHelper.GetPropertyName(property));
        }

        private static void TemplateResultsControl_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Refreshes command CanExecute states on right-click, before the context menu for the
            // tree appears.
            CommandManager.InvalidateRequerySuggested();
        }

        private void TemplatePropertiesControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Each menu item is enabled only when it would change something. With a mix of
            // expanded and collapsed groups, both stay enabled.
            this._collapseMenuItem.IsEnabled = this._topLevelItems.Any(i => i.IsExpanded);
            this._expandMenuItem.IsEnabled = this._topLevelItems.Any(i => !i.IsExpanded);
        }

        private void ContextMenuCollapseClick(object sender, RoutedEventArgs e)
        {
            // Only group items are collapsed. The header and the property items inside each group
            // are left as they are.
            foreach (TreeViewItem i in this._topLevelItems)
            {
                i.IsExpanded = false;
            }
        }

        private void ContextMenuExpandClick(object sender, RoutedEventArgs e)
        {
            foreach (TreeViewItem i in this._topLevelItems)
            {
                i.IsExpanded = true;
            }
        }

        /// <summary>
        /// Raised only by Notify, which this control calls with the Properties name after replacing
        /// or changing the selection in bulk.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Event Handlers
    }
}
