/*
 * Holds the rows of a property grid for one target, for several selected objects at once, or for
 * the child properties of a parent row. LoadProperties picks the source (the parent row's value,
 * the grid's SelectedObjects or its SelectedObject) and gathers descriptors through
 * TypeDescriptor. It filters them with ShowProperty and the grid's definitions and merges them
 * into the current rows, reusing rows it matches and removing visible rows it did not find again.
 * Rows that must not show are kept in a private hidden list, so the lookups still find them and
 * Hide and AddOrRestore can move rows between the two lists. A single target is watched through
 * INotifyPropertyChanged so its rows refresh, and value changes in nested collections bubble up to
 * the root's PropertyValueChanged event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
  public class PropertyGridPropertyCollection : ObservableCollection<PropertyGridProperty>
  {
    #region Constructors

    /// <summary>
    /// Single-object form: sets and subscribes to the target, then loads its rows without raising
    /// TargetChanged. The grid must not be null, because loading reads its settings.
    /// </summary>
    public PropertyGridPropertyCollection(PropertyGrid grid, object target)
    {
      this.Grid = grid;
      this.SetTarget(target);
      this.LoadPropertiesFromSingleTarget();
    }

    /// <summary>
    /// Leaves the collection empty; Load or Refresh must be called to fill it from the grid's
    /// selection.
    /// </summary>
    public PropertyGridPropertyCollection(PropertyGrid grid)
    {
      this.Grid = grid;
    }

    /// <summary>
    /// Child form: LoadProperties takes the parent row's Value as the target and loads the child
    /// descriptors of the parent row.
    /// </summary>
    public PropertyGridPropertyCollection(PropertyGridProperty parentProperty, PropertyGrid grid)
    {
      this.Grid = grid;
      this.ParentProperty = parentProperty;

      this.LoadProperties();
    }
    #endregion

    #region Public Events

    /// <summary>
    /// Raised by Load and Refresh only when the target or the target set actually changed, not when
    /// only property values changed.
    /// </summary>
    public event EventHandler TargetChanged;

    /// <summary>
    /// Raised only on the root collection, because sub-collections forward value changes to their
    /// parent under the parent row's name.
    /// </summary>
    public event PropertyChangedEventHandler PropertyValueChanged;
    #endregion

    #region Public Properties
    public bool AllowResetOnlyIfPropertyDescriptorCan { get; set; }

    public PropertyGridProperty ParentProperty { get; private set; }

    public bool IsSubPropertyCollection
    {
      get { return this.ParentProperty != null; }
    }

    public PropertyGridProperty DefaultProperty { get; set; }

    public object Target
    {
      get { return this._Target; }
    }

    public ObservableCollection<object> Targets { get; private set; }

    /// <summary>
    /// Priority: the parent row's declared type, then the single target's runtime type, then the
    /// type of the first of several targets, or null when nothing is set. With a mixed selection
    /// this still reports the first object's type.
    /// </summary>
    public Type TargetType
    {
      get
      {
        if (this.ParentProperty != null && this.ParentProperty.PropertyType != null)
        {
          return this.ParentProperty.PropertyType;
        }
        if (this.Target != null)
        {
          return this.Target.GetType();
        }
        if (this.Targets != null && this.Targets.Count > 0)
        {
          return this.Targets[0].GetType();
        }

        return null;
      }
    }

    /// <summary>
    /// Enumeration is deferred, and hidden rows are not searched. With includeDerived, any row
    /// whose type can be assigned to propertyType matches, for example Object matches every row.
    /// </summary>
    public IEnumerable<PropertyGridProperty> this[Type propertyType, bool includeDerived = true]
    {
      get
      {
        foreach (var prop in this)
        {
          if (includeDerived)
          {
            if (propertyType.IsAssignableFrom(prop.PropertyType))
              yield return prop;
          }
          else
          {
            if (propertyType == prop.PropertyType)
              yield return prop;
          }
        }
      }
    }

    /// <summary>
    /// Searches the visible rows first and then the hidden ones, and returns the first row whose
    /// name matches exactly (case-sensitive), or null.
    /// </summary>
    public PropertyGridProperty this[string propertyName]
    {
      get
      {
        var candidate = this.FirstOrDefault(prop => prop.Name == propertyName);
        if (candidate == null)
        {
          if (this._HiddenProperties == null)
            return null;
          candidate = this._HiddenProperties.FirstOrDefault(prop => prop.Name == propertyName);
        }

        return candidate;
      }
    }

    /// <summary>
    /// Compares descriptors with ==, visible rows before hidden ones; LoadProperties uses this
    /// lookup to reuse existing rows.
    /// </summary>
    internal PropertyGridProperty this[PropertyDescriptor property]
    {
      get
      {
        foreach (var prop in this)
        {
          if (prop.Property == property)
            return prop;
        }

        if (this._HiddenProperties != null)
        {
          foreach (var prop in this._HiddenProperties)
          {
            if (prop.Property == property)
              return prop;
          }
        }

        return null;
      }
    }

    internal PropertyGrid Grid { get; private set; }
    #endregion

    #region Protected Overrided Methods

    /// <summary>
    /// Add also comes through here, so every inserted row gets this collection as its
    /// ParentCollection, and a row whose Show is false goes to the hidden list instead of the
    /// visible list. An index past the end is clamped to Count.
    /// </summary>
    protected override void InsertItem(int index, PropertyGridProperty item)
    {
      item.ParentCollection = this;

      if (item.Show)
      {
        if (index > this.Count)
          index = this.Count;

        base.InsertItem(index, item);
      }
      else
      {
        this.AddToHiddenProperties(item);
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Reloads the rows from the current source; TargetChanged fires only if LoadProperties reports
    /// that the target changed.
    /// </summary>
    public void Load()
    {
      if (this.LoadProperties())
        this.OnTargetChanged();
    }

    public void Refresh()
    {
      if (this.LoadProperties())
        this.OnTargetChanged();
    }

    /// <summary>
    /// PropertyChanged for TargetType is raised before TargetChanged.
    /// </summary>
    protected virtual void OnTargetChanged()
    {
      this.OnPropertyChanged(new PropertyChangedEventArgs("TargetType"));
      var handler = this.TargetChanged;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }

    protected virtual void OnPropertyValueChanged(PropertyChangedEventArgs e)
    {
      var handler = this.PropertyValueChanged;
      if (handler != null)
        handler(this, e);
    }
    #endregion

    #region Internal Methods

    /// <summary>
    /// Acts only on visible rows; a row that is already hidden, or that belongs to another
    /// collection, is ignored.
    /// </summary>
    internal void Hide(PropertyGridProperty property)
    {
      if (this.Contains(property))
      {
        this.Remove(property);
        this.AddToHiddenProperties(property);
      }
    }

    /// <summary>
    /// A restored row is appended at the end, not put back in sort order, and if its Show is still
    /// false InsertItem puts it straight back into the hidden list.
    /// </summary>
    internal void AddOrRestore(PropertyGridProperty property)
    {
      if (this.Contains(property))
        return;

      if (this._HiddenProperties != null && this._HiddenProperties.Contains(property))
        this._HiddenProperties.Remove(property);

      this.Add(property);
    }

    /// <summary>
    /// Walks up through ParentProperty.ParentCollection to the root, replacing the name at each
    /// level with the parent row's name. For example, a change to Width under a Size row raises
    /// PropertyValueChanged("Size") at the root.
    /// </summary>
    internal void FirePropertyValueChanged(string propertyName)
    {
      if (this.ParentProperty == null)
      {
        this.OnPropertyValueChanged(new PropertyChangedEventArgs(propertyName));
      }
      else
      {
        this.ParentProperty.ParentCollection.FirePropertyValueChanged(this.ParentProperty.Name);
      }
    }

    /// <summary>
    /// Sorts only inside sub-property collections with SortProperties on. The row moves before the
    /// first row whose SortString is greater (ordinal), otherwise to the end. For example, in [A,
    /// C, E], if the row at index 2 becomes B, the loop stops at index 1 and gives [A, B, C].
    /// </summary>
    internal void MoveToOrderedPosition(PropertyGridProperty property)
    {
      if (!this.IsSubPropertyCollection || !this.Grid.SortProperties)
        return;

      var str = property.SortString ?? string.Empty;
      var startIndex = this.IndexOf(property);
      for (var i = 0; i < this.Count; i++)
      {
        if (string.Compare(str, this[i].SortString, StringComparison.Ordinal) < 0)
        {
          base.Move(startIndex, i);
          return;
        }
      }

      if (startIndex < this.Count - 1)
      {
        base.Move(startIndex, this.Count - 1);
      }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Appends when the list is empty, unsorted or top-level. Otherwise the row goes before the
    /// first row with a greater ordinal SortString, so C placed into [A, B, D] lands at index 2,
    /// and a row whose SortString equals an existing one goes after it.
    /// </summary>
    private void InsertInOrder(PropertyGridProperty property)
    {
      if (this.Count <= 0 || !this.Grid.SortProperties || !this.IsSubPropertyCollection)
      {
        this.Add(property);
        return;
      }

      var str = property.SortString ?? string.Empty;
      var index = 0;
      for (; index < this.Count; index++)
      {
        if (string.Compare(str, this[index].SortString, StringComparison.Ordinal) < 0)
          break;
      }

      this.InsertItem(index, property);
    }

    /// <summary>
    /// Returns whether the target changed. SetTargets runs first, and any non-empty
    /// SelectedObjects, even with a single object, switches to multi-target mode and clears the
    /// single Target, which also drops its subscription.
    /// </summary>
    private bool LoadProperties()
    {
      var changed = false;

      if (this.ParentProperty != null)
      {
        changed = this.SetTarget(this.ParentProperty.Value);
        this.LoadPropertiesFromSingleTarget();
      }
      else if (this.Grid != null)
      {
        changed = this.SetTargets(this.Grid.SelectedObjects);

        if (this.Targets != null)
        {
          changed |= this.SetTarget(null);
          this.LoadPropertiesFromMultipleTargets();
        }

        else
        {
          changed |= this.SetTarget(this.Grid.SelectedObject);
          this.LoadPropertiesFromSingleTarget();
        }
      }

      return changed;
    }

    /// <summary>
    /// Compares by reference and moves the PropertyChanged subscription from the old target to the
    /// new one, so only the current target is listened to; the same object returns false and leaves
    /// the subscription alone.
    /// </summary>
    private bool SetTarget(object target)
    {
      if (this.Target == target)
        return false;

      var propertyChanged = this._Target as System.ComponentModel.INotifyPropertyChanged;
      if (propertyChanged != null)
        propertyChanged.PropertyChanged -= this.HandleTargetPropertyChanged;

      this._Target = target;

      propertyChanged = this._Target as System.ComponentModel.INotifyPropertyChanged;
      if (propertyChanged != null)
        propertyChanged.PropertyChanged += this.HandleTargetPropertyChanged;

      return true;
    }

    /// <summary>
    /// Null or empty input drops Targets, and counts as a change only if the old set had items.
    /// Otherwise the existing collection is kept and updated through SynchronizeWith, whose result
    /// is returned.
    /// </summary>
    private bool SetTargets(IList targets)
    {
      var changed = false;

      if (targets != null && targets.Count > 0)
      {
        if (this.Targets == null)
          this.Targets = new ObservableCollection<object>();

        changed = this.Targets.SynchronizeWith(targets);
      }
      else if (this.Targets != null)
      {
        changed = this.Targets.Count > 0;
        this.Targets = null;
      }

      return changed;
    }

    /// <summary>
    /// The list is created on first use, and a row that is already present is not added again.
    /// </summary>
    private void AddToHiddenProperties(PropertyGridProperty property)
    {
      if (this._HiddenProperties == null)
        this._HiddenProperties = new List<PropertyGridProperty>();

      if (!this._HiddenProperties.Contains(property))
      {
        this._HiddenProperties.Add(property);
      }
    }

    /// <summary>
    /// Looks the row up by the event's property name, visible or hidden, and refreshes it; a name
    /// that matches no row is ignored.
    /// </summary>
    private void HandleTargetPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      var prop = this[e.PropertyName];
      if (prop != null)
      {
        prop.Refresh();
      }
    }

    /// <summary>
    /// Child rows come from the parent descriptor's GetChildProperties on the parent value, and
    /// other rows from the target's descriptors. When there are no descriptors, only the visible
    /// rows are cleared and the hidden list is kept. DefaultProperty is set twice: before loading,
    /// the lookup can find only rows already present, and after loading it also sees the new rows.
    /// </summary>
    private void LoadPropertiesFromSingleTarget()
    {
      PropertyDescriptorCollection propertyDescriptors = null;

      if (this.ParentProperty != null && this.ParentProperty.Property != null)
      {
        propertyDescriptors =
          this.ParentProperty.Property.GetChildProperties(
            this.ParentProperty.Value, GetEffectiveAttributes(this.Grid.BrowsableAttributes));
      }
      else if (this.Target != null)
      {
        this.DefaultProperty = GetDefaultProperty(this.Target);
        propertyDescriptors = GetPropertyDescriptors(this.Target, GetEffectiveAttributes(this.Grid.BrowsableAttributes), false);
      }

      if (propertyDescriptors == null || propertyDescriptors.Count == 0)
      {
        this.Clear();
        return;
      }

      this.LoadProperties(propertyDescriptors.Cast<PropertyDescriptor>(), this.TargetType, null);

      this.AddCustomProperties(this.Target);

      if (this.Target != null && (this.ParentProperty == null || this.ParentProperty.Property == null))
        this.DefaultProperty = GetDefaultProperty(this.Target);
    }

    /// <summary>
    /// A target type is passed on only when every object has the same runtime type, otherwise it is
    /// null. Custom rows consider an object only when exactly one is selected, and DefaultProperty
    /// is kept only if all objects agree on it.
    /// </summary>
    private void LoadPropertiesFromMultipleTargets()
    {
      if (this.Targets == null || this.Targets.Count == 0)
      {
        this.Clear();
        return;
      }
      Type targetType = this.Targets[0].GetType();
      {
        for (var i = 1; i < this.Targets.Count; i++)
        {
          if (this.Targets[i].GetType() != targetType)
          {
            targetType = null;
            break;
          }
        }
      }

      var differentValues = new List<PropertyDescriptor>();
      var propertyDescriptors =
        GetPropertyDescriptors(this.Targets, GetEffectiveAttributes(this.Grid.BrowsableAttributes), differentValues);

      this.LoadProperties(propertyDescriptors, targetType, differentValues);

      this.AddCustomProperties(this.Targets.Count == 1 ? this.Targets[0] : null);

      this.DefaultProperty = GetDefaultProperty(this.Targets);
    }

    /// <summary>
    /// Reuses rows matched by descriptor and updates their definition, and inserts new rows in
    /// order. A value that differs across targets shows "(multiple values)" and makes the row
    /// read-only unless its definition sets IsReadOnlyOverride. A TargetInvocationException while
    /// reading a value is swallowed, and the row stays in the list.
    /// </summary>
    private void LoadProperties(
      IEnumerable<PropertyDescriptor> propertyDescriptors, Type targetType, List<PropertyDescriptor> differentValues)
    {
      var existingProperties = new List<PropertyGridProperty>();

      foreach (var pd in propertyDescriptors)
      {
        var pdef = this.Grid.PropertyDefinitions.GetDefinition(pd, targetType);

        var show = ShowProperty(pd, pdef, this.Grid.IgnoredCategories, this.Grid.IgnoredProperties);

        if (show)
        {
          var prop = this[pd];
          if (prop != null)
          {
            prop.PropertyDefinition = pdef;
          }
          else
          {
            prop = new PropertyGridProperty(pd, pdef)
                               {
                                 ParentCollection = this
                               };

            this.InsertInOrder(prop);
          }

          existingProperties.Add(prop);

          if (differentValues == null || !differentValues.Contains(pd))
          {
            try
            {
              prop.SetValueFromPropertySource(false);
            }
            catch (TargetInvocationException)
            {
            }
          }
          else if (!pdef.IsReadOnlyOverride.HasValue)
          {
            prop.SetValueNoVerify("(multiple values)");
            prop.IsReadOnly = true;
          }
        }
      }

      // The loop runs backwards so that RemoveAt does not shift rows not yet checked. Custom rows
      // were not collected above, so they are removed here and then recreated by
      // AddCustomProperties.
      for (var i = this.Count - 1; i >= 0; i--)
      {
        var prop = this[i];

        if (!existingProperties.Contains(prop))
        {
          this.RemoveAt(i);
        }
      }
    }

    /// <summary>
    /// Runs only for the top-level collection. For each definition with a PropertyGridPropertyType
    /// that applies to any object (SelectedObjectType null) or to this target, it creates one
    /// instance through the parameterless constructor, unless a visible row of exactly that type
    /// already exists. A new instance whose Show is false is dropped, not hidden.
    /// </summary>
    private void AddCustomProperties(object target)
    {
      if (this.ParentProperty != null)
        return;

      foreach (var propDef in this.Grid.PropertyDefinitions.Where(p => p.PropertyGridPropertyType != null))
      {
        if (propDef.SelectedObjectType == null || (target != null && propDef.SelectedObjectType.IsInstanceOfType(target)))
        {
          var p2 = propDef;

          if (this.Count == 0 || !this.Where(p => p.GetType() == p2.PropertyGridPropertyType).HasItems())
          {
            var newProp = Activator.CreateInstance(propDef.PropertyGridPropertyType) as PropertyGridProperty;
            if (newProp != null)
            {
              newProp.PropertyDefinition = this.Grid.PropertyDefinitions.MergeApplicableDefinitions(propDef, newProp);
              newProp.ParentCollection = this;

              if (newProp.Show)
                this.Add(newProp);
            }
          }
        }
      }
    }

    /// <summary>
    /// An explicit ShowPropertyOverride decides outright and skips every later check, including
    /// ignored names and attached properties. Otherwise, non-browsable descriptors are excluded,
    /// and so are read-only ones when IsReadOnlyOverride is unset or true and the grid hides
    /// read-only properties. Then attached dependency properties, ignored names and ignored
    /// categories (exact matches) are excluded.
    /// </summary>
    private bool ShowProperty(
      PropertyDescriptor property, PropertyDefinition propertyDefinition,
      IEnumerable<string> ignoredCategories, IEnumerable<string> ignoredProperties)
    {
      if (propertyDefinition != null)
      {
        if (propertyDefinition.ShowPropertyOverride.HasValue)
        {
          return propertyDefinition.ShowPropertyOverride.Value;
        }

        if (!property.IsBrowsable && (!(propertyDefinition.ShowPropertyOverride.GetValueOrDefault()) || !propertyDefinition.ShowPropertyOverride.HasValue))
          return false;

        if (property.IsReadOnly
            && ((propertyDefinition.IsReadOnlyOverride.GetValueOrDefault() || !propertyDefinition.IsReadOnlyOverride.HasValue))
            && !this.Grid.ShowReadOnlyProperties)
        {
          return false;
        }
      }

      if (!this.Grid.ShowAttachedDependencyProperties)
      {
        var dpDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(property);
        if (dpDescriptor != null && dpDescriptor.IsAttached)
          return false;
      }

      if (ignoredProperties != null && ignoredProperties.Contains(property.Name))
        return false;

      return ignoredCategories == null || !ignoredCategories.Contains(property.Category);
    }

    /// <summary>
    /// An ICustomTypeDescriptor takes precedence, then a TypeConverter that supports properties,
    /// then TypeDescriptor. Only interface descriptors equal to ones already in the list are moved,
    /// and the moving happens on a copy, not on the returned collection.
    /// </summary>
    private static PropertyDescriptorCollection GetPropertyDescriptors(
      object target, Attribute[] attributes, bool multipleTargets)
    {
      var ictd = target as ICustomTypeDescriptor;
      if (ictd != null)
        return ictd.GetProperties(attributes);

      var typeConverter = System.ComponentModel.TypeDescriptor.GetConverter(target);
      var propsSupported = typeConverter.GetPropertiesSupported();

      var properties = propsSupported
             ? typeConverter.GetProperties(null, target, attributes)
             : TypeDescriptor.GetProperties(target, attributes);

      if (!multipleTargets || properties == null || properties.Count == 0)
      {
        return properties;
      }

      // if we are dealing with multiple objects, check to see if the properties are on an interface
      // and if so, move them to the end of the properties list.

      var objInterfaces = target.GetType().GetInterfaces();

      if (objInterfaces.Length == 0)
        return properties;

      var targetInterfaceProperties = objInterfaces.SelectMany(i => TypeDescriptor.GetProperties(i, attributes).Cast<PropertyDescriptor>()).Where(p => properties.Contains(p)).ToArray();

      if (targetInterfaceProperties.Length == 0)
        return properties;

      var adjustedProperties = new PropertyDescriptorCollection(properties.OfType<PropertyDescriptor>().ToArray());

      foreach (var interfaceProperty in targetInterfaceProperties)
      {
        adjustedProperties.Remove(interfaceProperty);
        adjustedProperties.Add(interfaceProperty);
      }

      return adjustedProperties;
    }

    /// <summary>
    /// Intersects the first object's descriptors with each other object's, keeping the first
    /// object's order. Each kept value is compared with object 0's value using Equals. For example,
    /// Width values of 10, 10 and 20 add Width on the pass for object 2. A descriptor can be added
    /// more than once, and differentValues must not be null.
    /// </summary>
    private static IEnumerable<PropertyDescriptor> GetPropertyDescriptors(
      IList targets, Attribute[] attributes, List<PropertyDescriptor> differentValues)
    {
      if (targets == null || targets.Count == 0)
      {
        return null;
      }

      var properties = new List<PropertyDescriptor>();

      properties.AddRange(GetPropertyDescriptors(targets[0], attributes, true).Cast<PropertyDescriptor>());

      for (var i = 1; i < targets.Count; i++)
      {
        var newProps = GetPropertyDescriptors(targets[i], attributes, true);

        for (var propIndex = properties.Count - 1; propIndex >= 0; propIndex--)
        {
          var pd = properties[propIndex];

          if (!newProps.Contains(pd))
          {
            properties.RemoveAt(propIndex);
          }
          else
          {
            var val1 = pd.GetValue(targets[0]);
            var val2 = pd.GetValue(targets[i]);
            if ((val1 != null && !val1.Equals(val2)) || (val1 == null && val2 != null))
              differentValues.Add(pd);
          }
        }
      }

      return properties;
    }

    /// <summary>
    /// Tries the object's own ICustomTypeDescriptor default, then TypeDescriptor's
    /// DefaultPropertyAttribute default, then the XAML ContentProperty. If a default descriptor
    /// exists but its row is absent, the result is null, without falling back to ContentProperty.
    /// Hidden rows can be returned.
    /// </summary>
    private PropertyGridProperty GetDefaultProperty(object target)
    {
      PropertyDescriptor pd = null;

      var ictd = target as ICustomTypeDescriptor;
      if (ictd != null)
      {
        pd = ictd.GetDefaultProperty();
      }

      if (pd == null)
      {
        pd = System.ComponentModel.TypeDescriptor.GetDefaultProperty(target);
      }

      if (pd != null)
      {
        return this[pd.Name];
      }

      var attrib =
        System.ComponentModel.TypeDescriptor.GetAttributes(target)[typeof(ContentPropertyAttribute)] as
        ContentPropertyAttribute;
      if (attrib == null)
      {
        return null;
      }

      return this[attrib.Name];
    }

    /// <summary>
    /// Null results are passed over until a row is found. After that, any different result,
    /// including null, returns null, so a row is returned only if the later objects give that same
    /// instance. An empty sequence gives null.
    /// </summary>
    private PropertyGridProperty GetDefaultProperty(IEnumerable targets)
    {
      PropertyGridProperty defProp = null;

      foreach (var obj in targets)
      {
        var prop = this.GetDefaultProperty(obj);

        if (defProp == null)
        {
          defProp = prop;
          continue;
        }

        if (!ReferenceEquals(defProp, prop))
          return null;
      }

      return defProp;
    }

    /// <summary>
    /// When the grid sets no attributes, the filter defaults to Browsable(true), so properties
    /// marked Browsable(false) are left out of the descriptor queries.
    /// </summary>
    private static Attribute[] GetEffectiveAttributes(AttributeCollection gridBrowsableAttributes)
    {
      Attribute[] attributes;
      if (gridBrowsableAttributes != null && gridBrowsableAttributes.Count > 0)
      {
        attributes = new Attribute[gridBrowsableAttributes.Count];
        gridBrowsableAttributes.CopyTo(attributes, 0);
      }
      else
      {
        attributes = new Attribute[] { BrowsableAttribute.Yes };
      }
      return attributes;
    }
    #endregion

    #region Fields

    /// <summary>
    /// Holds rows whose Show was false or that Hide removed; the lookups search them, but they are
    /// not part of the observable list.
    /// </summary>
    private List<PropertyGridProperty> _HiddenProperties;
    /// <summary>
    /// Only SetTarget writes this field, which keeps the PropertyChanged subscription paired with
    /// the current target.
    /// </summary>
    private object _Target;
    #endregion
  }
}
