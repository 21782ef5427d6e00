namespace DevComponents.WPF.Controls
{
    public delegate void AutoGeneratingColumnEventHandler(object sender, AutoGeneratingColumnEventArgs e);

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs args);

    public delegate void ColumnRenderDataInvidatedEventHandler(object sender, ColumnRenderDataInvidatedEventArgs e);

    public delegate void ColumnRoutedEventHandler(object sender, ColumnRoutedEventArgs args);

    public delegate void ColumnSortChangingEventHandler(object sender, ColumnSortChangingEventArgs e);

    public delegate void CommitEditEventHandler(object sender, CommitEditEventArgs e);

    public delegate void DragDropEventHandler(object sender, DragDropRoutedEventArgs e);

    public delegate void EditEndingEventHandler(object sender, EditEndingEventArgs e);

    public delegate void InitializingNewItemEventHandler(object sender, InitializingNewItemEventArgs e);

    public delegate void InvalidInputEventHandler(object sender, InvalidInputEventArgs e);

    public delegate void ItemContainerEventHandler(object sender, ItemContainerEventArgs e);

    public delegate void ItemsChangedRoutedEventHandler(object sender, ItemsChangedRoutedEventArgs e);

    public delegate void NewItemAddedEventHandler(object sender, NewItemAddedEventArgs e);

    public delegate void SortByColumnRequestedEventHandler(object sender, SortByColumnRequestedEventArgs e);

    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    /// <summary>
    /// The contravariant type parameter lets a handler for a base argument type be used where a
    /// derived argument type is raised.
    /// </summary>
    public delegate void WeakEventHandler<in TEventArgs>(object sender, TEventArgs args);

    public delegate void WizardEventHandler(object sender, WizardEventArgs e);

    /// <summary>
    /// Returns the page item to navigate to, given the current and proposed items.
    /// </summary>
    public delegate object WizardNavigationCallback(object currentPageItem, object proposedPageItem);

    public delegate void WizardNavigationRequestEventHandler(object sender, WizardNavigationRequestEventArgs e);
}
