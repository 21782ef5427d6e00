/*
 * Edits a copy of a collection in a ListBox by wrapping each member in a CollectionItemWrapper
 * that holds a working clone, so edits change the clones rather than the source.
 * EnsureCollectionProperties reconciles Collection and CollectionType, picks default new-item
 * types and loads the wrappers. It runs at once when the template is applied and is rescheduled at
 * ContextIdle whenever either property changes. The New, Delete, Move Up and Move Down commands
 * rearrange only the ListBox Items. PersistChanges later copies clone properties back to the
 * originals and makes the source collection's order and length match Items. In InPlaceSingleValue
 * mode the mouse, keyboard, focus and selection overrides start and commit the editing control
 * inside each item container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
  [DesignTimeVisible(true)]
  public class CollectionEditor : ListBox
  {
    public static readonly ComponentResourceKey NewItemTypesItemTemplateKey;
    public static readonly RoutedCommand MoveItemDownCommand;
    public static readonly RoutedCommand MoveItemUpCommand;

    public static readonly DependencyProperty CollectionProperty;
    public static readonly DependencyProperty CollectionTypeProperty;
    public static readonly DependencyProperty CommitChangesProperty;
    public static readonly DependencyProperty DataFormFieldDescriptorsProperty;
    public static readonly DependencyProperty EditorTypeProperty;
    public static readonly DependencyProperty IsReadOnlyProperty;
    public static readonly DependencyProperty InPlaceEditorSettingsProperty;
    public static readonly DependencyProperty NewItemProviderProperty;
    public static readonly DependencyProperty NewItemTypesProperty;
    public static readonly DependencyProperty PropertyGridPropertyDefinitionsProperty;
    public static readonly DependencyProperty ShowPropertyGridHelpPanelProperty;
    public static readonly DependencyProperty ShowPropertyGridSearchBoxProperty;
    public static readonly DependencyProperty ShowReadOnlyPropertiesProperty;
    public static readonly DependencyProperty ShowSubPropertiesProperty;

    /// <summary>
    /// Starts true and becomes false once the source has been written to (immediate persisting) or
    /// once a wrapper reports that its edits go straight to its original. It is never reset to true
    /// within an instance.
    /// </summary>
    private bool _CanCancel = true;

    /// <summary>
    /// The callbacks are built once in the static constructor and shared by all instances; each one
    /// casts the sender back to CollectionEditor.
    /// </summary>
    private static PropertyChangedCallback CollectionChangedCallback;
    private static PropertyChangedCallback CollectionTypeChangedCallback;
    private static PropertyChangedCallback CommitChangesChangedCallback;
    private static CoerceValueCallback SelectionModeCoercionCallback;

    static CollectionEditor()
    {
      NewItemTypesItemTemplateKey = new ComponentResourceKey(typeof(CollectionEditor), "NewItemTypesItemTemplateKey");
      MoveItemDownCommand = new RoutedCommand("MoveItemDown", typeof(CollectionEditor));
      MoveItemUpCommand = new RoutedCommand("MoveItemUp", typeof(CollectionEditor));

      // Passes the old value so HandleCollectionChanged can tell a replacement from a first
      // assignment.
      CollectionChangedCallback = (s, e) => ((CollectionEditor)s).HandleCollectionChanged(e.OldValue);
      CollectionTypeChangedCallback = (s, e) => ((CollectionEditor)s).HandleCollectionTypeChanged();
      // Persists only when CommitChanges changes to true, because property-changed callbacks fire
      // only on a real change. Setting true while it is already true does not persist again.
      CommitChangesChangedCallback = (s, e) => { if ((bool)e.NewValue) { ((CollectionEditor)s).PersistChanges(); } };

      // AffectsRender on Collection and CollectionType asks for a redraw; the callbacks do the
      // actual reload work.
      CollectionProperty = DependencyProperty.Register("Collection", typeof(IEnumerable), typeof(CollectionEditor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CollectionChangedCallback));
      CollectionTypeProperty = DependencyProperty.Register("CollectionType", typeof(Type), typeof(CollectionEditor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, CollectionTypeChangedCallback));
      CommitChangesProperty = DependencyProperty.Register("CommitChanges", typeof(bool), typeof(CollectionEditor), new FrameworkPropertyMetadata(false, CommitChangesChangedCallback));
      DataFormFieldDescriptorsProperty = DependencyProperty.Register("DataFormFieldDescriptors", typeof(IList), typeof(CollectionEditor), new PropertyMetadata(null));
      // PropertyGrid is the default editor type; the in-place overrides below act only for
      // InPlaceSingleValue.
      EditorTypeProperty = DependencyProperty.Register("EditorType", typeof(CollectionEditorType), typeof(CollectionEditor), new PropertyMetadata(CollectionEditorType.PropertyGrid));
      IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(CollectionEditor), new FrameworkPropertyMetadata(false));
      InPlaceEditorSettingsProperty = DependencyProperty.Register("InPlaceEditorSettings", typeof(EditorSettings), typeof(CollectionEditor), new PropertyMetadata(null));
      NewItemProviderProperty = DependencyProperty.Register("NewItemProvider", typeof(NewItemProvider), typeof(CollectionEditor), new PropertyMetadata(null));
      NewItemTypesProperty = DependencyProperty.Register("NewItemTypes", typeof(IList), typeof(CollectionEditor), new PropertyMetadata(null));
      PropertyGridPropertyDefinitionsProperty = DependencyProperty.Register("PropertyGridPropertyDefinitions", typeof(IList<PropertyDefinition>), typeof(CollectionEditor), new PropertyMetadata(null));
      ShowPropertyGridHelpPanelProperty = DependencyProperty.Register("ShowPropertyGridHelpPanel", typeof(bool), typeof(CollectionEditor), new UIPropertyMetadata(false));
      ShowPropertyGridSearchBoxProperty = DependencyProperty.Register("ShowPropertyGridSearchBox", typeof(bool), typeof(CollectionEditor), new UIPropertyMetadata(false));
      ShowReadOnlyPropertiesProperty = DependencyProperty.Register("ShowReadOnlyProperties", typeof(bool), typeof(CollectionEditor), new UIPropertyMetadata(false));
      ShowSubPropertiesProperty = DependencyProperty.Register("ShowSubProperties", typeof(bool), typeof(CollectionEditor), new UIPropertyMetadata(true));

      // Coercing every requested value to Single keeps SelectedItem the only selection. The
      // commands and HandlePropertyValueChanged all work on that one item.
      SelectionModeCoercionCallback = (s, v) => SelectionMode.Single;

      DefaultStyleKeyProperty.OverrideMetadata(typeof(CollectionEditor), new FrameworkPropertyMetadata(typeof(CollectionEditor)));
      ListBox.SelectionModeProperty.OverrideMetadata(typeof(CollectionEditor), new FrameworkPropertyMetadata(SelectionMode.Single, null, SelectionModeCoercionCallback));
    }
    // Static constructor

    public CollectionEditor()
    {
      // Each command is bound on this control, so buttons in the template that target these
      // commands are enabled by the matching CanExecute handlers.
      CommandBindings.Add(new CommandBinding(MoveItemDownCommand, HandleMoveDownCommandExecuted, HandleMoveDownCommandCanExecute));
      CommandBindings.Add(new CommandBinding(MoveItemUpCommand, HandleMoveUpCommandExecuted, HandleMoveUpCommandCanExecute));
      CommandBindings.Add(new CommandBinding(ApplicationCommands.New, HandleNewCommandExecuted, HandleNewCommandCanExecute));
      CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, HandleDeleteCommandExecuted, HandleDeleteCommandCanExecute));
      // Value-change events raised by the embedded PropertyGrid or DataForm reach this handler,
      // which refreshes the display name and may persist.
      AddHandler(PropertyGridEditor.PropertyValueChangedEvent, new RoutedEventHandler(HandlePropertyValueChanged));
      AddHandler(DataFormField.ValueChangedEvent, new RoutedEventHandler(HandlePropertyValueChanged));
    }
    //Default constructor

    public bool CanCancel { get { return _CanCancel; } }

    [Description("The list to edit.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public IEnumerable Collection
    {
      get { return (IEnumerable)GetValue(CollectionProperty); }
      // SetCurrentValue changes the effective value without removing a binding set on the
      // property, so a bound Collection keeps its binding when the control assigns a value itself.
      set { SetCurrentValue(CollectionProperty, value); }
    }
    [Description("The Type of the list to edit. Required if Collection is null.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public Type CollectionType
    {
      get { return (Type)GetValue(CollectionTypeProperty); }
      set { SetCurrentValue(CollectionTypeProperty, value); }
    }
    [Description("Determines whether changes are committed to the underlying data source.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public bool CommitChanges
    {
      get { return (bool)GetValue(CommitChangesProperty); }
      set { SetCurrentValue(CommitChangesProperty, value); }
    }
    [Description("Field descriptors for the embedded DataForm, when EditorType is DataForm")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public IList DataFormFieldDescriptors
    {
      get { return (IList)GetValue(DataFormFieldDescriptorsProperty); }
      set { SetValue(DataFormFieldDescriptorsProperty, value); }
    }
    [Description("Determines whether collection member properties are edited with a DataForm or a PropertyGrid")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public CollectionEditorType EditorType
    {
      get { return (CollectionEditorType)GetValue(EditorTypeProperty); }
      set { SetValue(EditorTypeProperty, value); }
    }
    [Description("If true, then the collection is not editable and none of the collection members are editable.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public bool IsReadOnly
    {
      get { return (bool)GetValue(IsReadOnlyProperty); }
      // When true, the New, Delete and move commands cannot execute.
      set { SetValue(IsReadOnlyProperty, value); }
    }
    public EditorSettings InPlaceEditorSettings
    {
      get { return (EditorSettings)GetValue(InPlaceEditorSettingsProperty); }
      set { SetCurrentValue(InPlaceEditorSettingsProperty, value); }
    }
    public NewItemProvider NewItemProvider
    {
      get { return (NewItemProvider)GetValue(NewItemProviderProperty); }
      set { SetCurrentValue(NewItemProviderProperty, value); }
    }
    [Description("A list of Types which is used to populate the create new item drop down.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public IList NewItemTypes
    {
      get { return (IList)GetValue(NewItemTypesProperty); }
      set { SetValue(NewItemTypesProperty, value); }
    }
    [Description("A list of custom property definitions for the embedded PropertyGrid, when EditorType is PropertyGrid.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public IList<PropertyDefinition> PropertyGridPropertyDefinitions
    {
      get { return (IList<PropertyDefinition>)GetValue(PropertyGridPropertyDefinitionsProperty); }
      set { SetValue(PropertyGridPropertyDefinitionsProperty, value); }
    }
    [Description("Determines whether the help panel of the embedded PropertyGrid is visible. Applies when EditorType is PropertyGrid.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public bool ShowPropertyGridHelpPanel
    {
      get { return (bool)GetValue(ShowPropertyGridHelpPanelProperty); }
      set { SetCurrentValue(ShowPropertyGridHelpPanelProperty, value); }
    }
    [Description("Determines whether the search box of the embedded PropertyGrid is visible. Applies when EditorType is PropertyGrid.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public bool ShowPropertyGridSearchBox
    {
      get { return (bool)GetValue(ShowPropertyGridSearchBoxProperty); }
      set { SetCurrentValue(ShowPropertyGridSearchBoxProperty, value); }
    }
    [Description("Determines whether the read-only properties of the selected collection member are visible.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public bool ShowReadOnlyProperties
    {
      get { return (bool)GetValue(ShowReadOnlyPropertiesProperty); }
      set { SetCurrentValue(ShowReadOnlyPropertiesProperty, value); }
    }
    [Description("Determines whether sub properties of the selected collection member are included.")]
    [Category("CollectionEditor")]
    [Browsable(true)]
    public bool ShowSubProperties
    {
      get { return (bool)GetValue(ShowSubPropertiesProperty); }
      set { SetCurrentValue(ShowSubPropertiesProperty, value); }
    }
    // Public properties

    public override void OnApplyTemplate()
    {
      // Tries to resolve the collection at once; it returns false when neither Collection nor a
      // constructible CollectionType is available yet, and a retry is then queued at ContextIdle.
      base.OnApplyTemplate();
      if (!EnsureCollectionProperties())
      {
        ScheduleEnsureCollectionProperties();
      }
      // Queued at ContextIdle so that, after loading, WPF asks the command handlers again and the
      // template's buttons get the right enabled state.
      Dispatcher.BeginInvoke((Action)CommandManager.InvalidateRequerySuggested, DispatcherPriority.ContextIdle);
    }

    protected override void OnSelectionChanged(SelectionChangedEventArgs e)
    {
      base.OnSelectionChanged(e);
      if (EditorType != CollectionEditorType.InPlaceSingleValue)
      {
        return;
      }
      // Only the first removed item matters, since selection mode is forced to Single; its
      // in-place editor is committed when the selection moves away.
      if (e.RemovedItems != null && e.RemovedItems.Count > 0)
      {
        DependencyObject container = ItemContainerGenerator.ContainerFromItem(e.RemovedItems[0]);
        if (container != null)
        {
          var edit = container.GetFirstDescendent<EditingContentControl>();
          if (edit != null)
          {
            edit.EndEdit(EditEndingAction.Commit);
          }
        }
      }
    }
    // Overrides

    protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
    {
      base.OnLostKeyboardFocus(e);
      // Pending edits of the selected item are committed when focus leaves the list, so a value
      // typed and then abandoned by a click elsewhere is kept.
      if (EditorType != CollectionEditorType.InPlaceSingleValue || SelectedItem == null)
      {
        return;
      }
      DependencyObject container = ItemContainerGenerator.ContainerFromItem(SelectedItem);
      if (container != null)
      {
        var edit = container.GetFirstDescendent<EditingContentControl>();
        if (edit != null)
        {
          edit.CommitPendingChanges();
        }
      }
    }

    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
      base.OnPreviewMouseDown(e);
      if (EditorType != CollectionEditorType.InPlaceSingleValue)
      {
        return;
      }
      // Hit-tests the click before the ListBox handles it. Only a click on an item that is already
      // selected starts editing, so the first click selects and a later click edits.
      ListBoxItem item = this.HitTestForOne<ListBoxItem>(e.GetPosition(this));
      if (item == null || !item.IsSelected)
      {
        return;
      }
      EnsureSelectedItemEditing(false);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      if (EditorType != CollectionEditorType.InPlaceSingleValue)
      {
        return;
      }
      // F2 starts editing; Enter starts editing or, if the editor is already editing, commits it.
      if (e.Key == Key.F2)
      {
        EnsureSelectedItemEditing(false);
      }
      else if (e.Key == Key.Enter)
      {
        EnsureSelectedItemEditing(true);
      }
    }

    public void PersistChanges()
    {
      // Typed as dynamic so IndexOf, RemoveAt, Insert and Count bind at run time to whatever list
      // type Collection holds.
      dynamic collection = Collection;
      if (collection == null)
      {
        return;
      }
      // For each position i, the wrapper's edits are copied to its original and the original is
      // then placed at index i of the source. Example: source [A,B,C] and Items [A,C] after
      // deleting B. At i=1, C is found at 2, so RemoveAt(2) gives [A,B] and Insert(1,C) gives
      // [A,C,B]. The trailing loop then trims B.
      for (int i = 0; i < Items.Count; i++)
      {
        CollectionItemWrapper item = (CollectionItemWrapper)Items[i];
        item.CopyChangesToOriginalSource();

        dynamic itemIndex = collection.IndexOf(item.OriginalItem);
        if (itemIndex != i)
        {
          // An item found after i is removed before it is inserted so it is not duplicated. A new
          // item has IndexOf -1, so it is only inserted; adding D to [A,B] at i=2 gives [A,B,D].
          if (itemIndex > i)
          {
            collection.RemoveAt(itemIndex);
          }
          collection.Insert(i, item.OriginalItem);
        }
      }
      // Anything left past Items.Count, such as deleted members pushed to the end, is removed from
      // the end backwards so earlier indexes stay valid.
      if (collection.Count > Items.Count)
      {
        for (var index = collection.Count - 1; index >= Items.Count; index--)
        {
          collection.RemoveAt(index);
        }
      }
    }

    private void HandleDeleteCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = SelectedItem != null && !IsReadOnly && !CollectionType.IsReadOnlyCollection();
    }
    // Delete command handlers

    private void HandleDeleteCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      // Deletion changes only Items; the source collection loses the member when PersistChanges
      // trims it.
      var item = SelectedItem as CollectionItemWrapper;
      if (item == null)
      {
        return;
      }
      int index = Items.IndexOf(item);
      Items.RemoveAt(index);
      // Picks the next selection. With 5 items, deleting index 2 leaves 4, and 2 < 3 selects the
      // item that moved into index 2. Deleting index 3 leaves 4, and 3 < 3 fails, so the last
      // item, at index 3, is selected. The list may be emptied.
      if (index < Items.Count - 1)
      {
        SelectedItem = Items[index];
      }
      else if (Items.Count > 0)
      {
        SelectedItem = Items[Items.Count - 1];
      }
      else
      {
        SelectedItem = null;
      }
    }

    private void HandleMoveDownCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = false;
      if (SelectedItem == null || IsReadOnly || CollectionType.IsReadOnlyCollection())
      {
        return;
      }
      var item = (CollectionItemWrapper)SelectedItem;
      var index = Items.IndexOf(item);
      // Move down is offered only when the selected item is not already last.
      if (index < Items.Count - 1)
      {
        e.CanExecute = true;
      }
    }// Move down command handlers

    private void HandleMoveDownCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      var item = SelectedItem as CollectionItemWrapper;
      if (item == null)
      {
        return;
      }
      int index = Items.IndexOf(item);
      if (index < 0)
      {
        return;
      }
      Items.RemoveAt(index);
      // The bounds here are the ones checked by HandleMoveDownCommandCanExecute. The item is
      // reselected because removing it from Items clears the selection.
      Items.Insert(index + 1, item);
      SelectedItem = item;
    }

    private void HandleMoveUpCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = false;
      if (SelectedItem == null || IsReadOnly || CollectionType.IsReadOnlyCollection())
      {
        return;
      }
      var item = (CollectionItemWrapper)SelectedItem;
      var index = Items.IndexOf(item);
      // Move up is offered only when the selected item is not already first.
      if (index > 0)
      {
        e.CanExecute = true;
      }
    }// Move up command handlers

    private void HandleMoveUpCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      var item = SelectedItem as CollectionItemWrapper;
      if (item == null)
      {
        return;
      }
      int index = Items.IndexOf(item);
      if (index < 0)
      {
        return;
      }
      Items.RemoveAt(index);
      // The bounds here are the ones checked by HandleMoveUpCommandCanExecute. The item is
      // reselected for the same reason as in move down.
      Items.Insert(index - 1, item);
      SelectedItem = item;
    }

    private void HandleNewCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      var type = e.Parameter as Type;
      // The command parameter must be the Type to create. An interface type needs a
      // NewItemProvider, and a class needs a public parameterless constructor even when a provider
      // exists. Value types pass both checks.
      e.CanExecute = !IsReadOnly && CollectionType != null && !CollectionType.IsReadOnlyCollection() && type != null && (!type.IsInterface || NewItemProvider != null) && (!type.IsClass || type.GetConstructor(Type.EmptyTypes) != null);
    }// New command handlers

    private void HandleNewCommandExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      CreateNewItem((Type)e.Parameter);
    }

    private void EnsureSelectedItemEditing(bool endEditIfIsEditing)
    {
      // Does nothing when no container has been generated for the selected item or it holds no
      // EditingContentControl.
      DependencyObject container = ItemContainerGenerator.ContainerFromItem(SelectedItem);
      if (container != null)
      {
        var edit = container.GetFirstDescendent<EditingContentControl>();
        if (edit != null)
        {
          if (!edit.IsEditing)
          {
            edit.BeginEdit(null);
          }
          else if (endEditIfIsEditing)
          {
            edit.EndEdit(EditEndingAction.Commit);
          }
        }
      }
    }

    private void HandlePropertyValueChanged(object sender, RoutedEventArgs e)
    {
      // The change always belongs to the selected item, since only it is shown in the embedded
      // editor.
      var wrapper = (CollectionItemWrapper)SelectedItem;
      if (wrapper == null)
      {
        return;
      }
      wrapper.InvalidateDisplayName();
      // With CommitChanges on, every edit is written to the source at once, so cancelling can no
      // longer undo anything.
      if (CommitChanges)
      {
        PersistChanges();
        _CanCancel = false;
      }
      else if (_CanCancel)
      {
        var wrapperCanCancel = wrapper.CanCancel;
        if (wrapperCanCancel != null)
        {
          _CanCancel = wrapper.CanCancel.Value;
        }
      }
    }

    private void CreateNewItem(Type type)
    {
      // The provider, when set, creates the instance; otherwise Activator.CreateInstance uses the
      // parameterless constructor that HandleNewCommandCanExecute required.
      object value = NewItemProvider != null ? NewItemProvider.CreateNewItem(type) : Activator.CreateInstance(type);
      var wrapper = new CollectionItemWrapper(value, EditorType == CollectionEditorType.InPlaceSingleValue, InPlaceEditorSettings);
      // The new wrapper's original object is not in the source until PersistChanges inserts it at
      // its index.
      Items.Add(wrapper);
      SelectedItem = wrapper;
    }

    private bool EnsureCollectionProperties()
    {
      IEnumerable collection = Collection;
      Type type = CollectionType;
      if (collection != null)
      {
        // If the collection's runtime type cannot be assigned from CollectionType, the runtime
        // type replaces it. Example: Collection is List<Foo> and CollectionType is IList<Foo>, so
        // CollectionType becomes List<Foo>. That assignment fires HandleCollectionTypeChanged,
        // which schedules another pass that finds the types consistent.
        if (type == null || !collection.GetType().IsAssignableFrom(type))
        {
          CollectionType = type = collection.GetType();
        }
      }
      else if (type != null && type.IsList())
      {
        // With no Collection, a list type with a parameterless constructor is instantiated.
        // Assigning Collection then schedules another pass through HandleCollectionChanged.
        ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
        if (constructor != null)
        {
          Collection = collection = constructor.Invoke(null) as IEnumerable;
        }
      }
      if (collection == null)
      {
        return false;
      }
      IList types = NewItemTypes;
      // Default new-item types are filled in only when none were supplied.
      if (types == null || types.Count == 0)
      {
        NewItemTypes = GetDefaultNewItemTypes(type);
      }
      // Items are loaded only into an empty list, so a repeated pass does not add duplicates.
      // HandleCollectionChanged clears Items when a collection is replaced so the new one loads.
      if (Items.Count == 0 && collection.HasItems())
      {
        LoadCollectionItems();
      }
      return true;
    }
    // Private methods

    private static List<Type> GetDefaultNewItemTypes(Type collectionType)
    {
      var types = new List<Type>();
      // A generic collection type with exactly one type argument offers that argument, so
      // List<Foo> yields Foo. A type with two arguments, such as Dictionary<K,V>, yields nothing
      // here and falls back to object without its interfaces being checked.
      if (collectionType.IsGenericType)
      {
        Type[] typeArguments = collectionType.GetGenericArguments();
        if (typeArguments.Length == 1)
        {
          types.Add(typeArguments[0]);
        }
      }
      else
      {
        // A non-generic type takes the argument of the first single-argument generic interface
        // that GetInterfaces returns.
        foreach (Type @interface in collectionType.GetInterfaces())
        {
          if (@interface.IsGenericType)
          {
            Type[] typeArguments = @interface.GetGenericArguments();
            if (typeArguments.Length == 1)
            {
              types.Add(typeArguments[0]);
              break;
            }
          }
        }
      }
      // Falls back to object so the new-item list is never empty.
      if (types.Count == 0)
      {
        types.Add(typeof(object));
      }
      return types;
    }

    private void HandleCollectionChanged(object oldCollection)
    {
      if (oldCollection != null)
      {
        // The wrappers of a replaced collection are dropped. On a first assignment, when the old
        // value is null, existing Items are kept and block reloading.
        Items.Clear();
      }
      ScheduleEnsureCollectionProperties();
    }

    private void HandleCollectionTypeChanged()
    {
      ScheduleEnsureCollectionProperties();
    }

    private void LoadCollectionItems()
    {
      // Enumerates the live Collection and wraps each member with the current editor type and
      // in-place settings.
      if (Collection == null)
      {
        return;
      }
      foreach (object value in Collection)
      {
        Items.Add(new CollectionItemWrapper(value, EditorType == CollectionEditorType.InPlaceSingleValue, InPlaceEditorSettings));
      }
      // The first member is selected so the embedded editor shows something right after loading.
      if (Items.Count > 0)
      {
        SelectedItem = Items[0];
      }
    }

    private void ScheduleEnsureCollectionProperties()
    {
      // Deferred to ContextIdle so several property changes made together, and the template, can
      // settle before the collection is resolved.
      Dispatcher.ScheduleInvoke(new Func<bool>(EnsureCollectionProperties), DispatcherPriority.ContextIdle);
    }

    /// <summary>
    /// Pairs an original collection member with a working clone that the editors bind to. It raises
    /// PropertyChanged only for DisplayName, when the owner asks.
    /// </summary>
    private class CollectionItemWrapper : INotifyPropertyChanged
    {
      private object _ClonedItem;
      private readonly object _OriginalItem;

      public CollectionItemWrapper(object item, bool isInPlaceEditing, EditorSettings inPlaceEditorSettings)
      {
        _OriginalItem = item;
        _ClonedItem = CloneItem(_OriginalItem);
        EditorSettings = inPlaceEditorSettings;
        // In in-place mode without shared settings, the settings are chosen from the member's
        // runtime type.
        if (isInPlaceEditing && inPlaceEditorSettings == null)
        {
          EditorSettings = EditorSettingsFactory.GetSettings(item.GetType());
        }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      public bool? CanCancel
      {
        get
        {
          if (_ClonedItem == null)
          {
            return null;
          }
          // Reference comparison: true when a separate clone exists, false when cloning fell back
          // to the original object, and null when the member itself is null.
          return !(_ClonedItem == _OriginalItem);
        }
      }

      public string DisplayName
      {
        get
        {
          string name = _ClonedItem.ToString();
          // A name equal to the full type name is what an object without its own ToString returns,
          // so the short type name is used instead. For a class Foo.Bar this gives "Bar".
          if (name == _ClonedItem.GetType().FullName || string.IsNullOrEmpty(name))
          {
            name = _ClonedItem.GetType().Name;
          }
          return name;
        }
      }

      public object Item
      {
        // Reclones from the original if the working copy was cleared; the setter replaces the
        // working copy outright.
        get { return _ClonedItem ?? (_ClonedItem = CloneItem(_OriginalItem)); }
        set { _ClonedItem = value; }
      }

      public object OriginalItem
      {
        get { return _OriginalItem; }
      }

      public EditorSettings EditorSettings { get; private set; }

      internal void CopyChangesToOriginalSource()
      {
        // Skipped when the clone is the original object, since there is nothing separate to copy.
        if (_OriginalItem != _ClonedItem)
        {
          CopyEditableProperties(_ClonedItem, _OriginalItem);
        }
      }

      internal void InvalidateDisplayName()
      {
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
        {
          handler(this, new PropertyChangedEventArgs("DisplayName"));
        }
      }

      private static PropertyDescriptorCollection GetPropertyDescriptors(object target)
      {
        // Only browsable properties are returned. A custom type descriptor comes first, then the
        // type converter's property list if it supports one, and then TypeDescriptor.
        var attributes = new Attribute[] { BrowsableAttribute.Yes };
        ICustomTypeDescriptor typeDescriptor = target as ICustomTypeDescriptor;
        if (typeDescriptor != null)
        {
          return typeDescriptor.GetProperties(attributes);
        }
        TypeConverter converter = TypeDescriptor.GetConverter(target);
        if (!converter.GetPropertiesSupported())
        {
          return TypeDescriptor.GetProperties(target, attributes);
        }
        return converter.GetProperties(null, target, attributes);
      }

      private static object CloneItem(object item)
      {
        if (item == null)
        {
          return null;
        }
        object cloneItem = null;
        Type sourceType = item.GetType();
        // Reference types are cloned by creating a fresh instance with the parameterless
        // constructor and copying its writable browsable properties; types without such a
        // constructor keep the original object.
        if (sourceType.IsValueType)
        {
          // if the source is a value type, we can just use it (copies by value)
          cloneItem = item;
        }
        else
        {
          // using default constructor for reference types to avoid issues with read only properties being null
          ConstructorInfo constructor = sourceType.GetConstructor(Type.EmptyTypes);
          if (constructor != null)
          {
            cloneItem = constructor.Invoke(null);
          }
        }
        if (cloneItem != null)
        {
          CopyEditableProperties(item, cloneItem);
        }
        else
        {
          // worst case the destination object will essentially be the same as the source object
          // but any changes will that are not committed due to cancellation will still be reflected.
          cloneItem = item;
        }
        return cloneItem;
      }

      private static void CopyEditableProperties(object source, object destination)
      {
        if (source == null)
        {
          return;
        }
        PropertyDescriptorCollection sourceProperties = GetPropertyDescriptors(source);
        // The descriptors come from the source and are applied to the destination. Each non-null
        // value is passed through CloneObject.Clone before it is set, and null values are copied
        // as null.
        foreach (PropertyDescriptor property in sourceProperties)
        {
          if (property.IsBrowsable && !property.IsReadOnly)
          {
            object sourceValue = property.GetValue(source);
            property.SetValue(destination, sourceValue != null ? CloneObject.Clone<object>(sourceValue) : null);
          }
        }
      }
    }
  }
}
