/*
 * A WPF settings pane for editing a list of search engines. The constructor loads the manager's
 * items, sorted by name, into an observable collection that feeds the grid, and subscribes to each
 * item's PropertyChanged. Any edit, add or restore sets the Changed flag, and that flag enables
 * the Save and Undo commands. Saving validates every item before writing any of them. Closing the
 * pane with unsaved changes asks whether to save, discard or stay. Removing an item that is
 * already stored deletes it from the manager at once.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Settings;
using Common;
using Common.Res;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;

namespace Prirodor.UI.SettingsControls
{
   public partial class SearchEnginesPane
   {
      public static readonly RoutedUICommand SaveCommand = new RoutedUICommand("Save", "Save", typeof(SearchEnginesPane));
      public static readonly RoutedUICommand CancelCommand = new RoutedUICommand("Cancel", "Cancel", typeof(SearchEnginesPane));
      public static readonly RoutedUICommand Remove = new RoutedUICommand("Remove", "Remove", typeof(SearchEnginesPane));

      /// <summary>
      /// A change of selection forces command requery, so Remove's enabled state follows whether an
      /// item is selected.
      /// </summary>
      public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(SearchEngine), typeof(SearchEnginesPane), new FrameworkPropertyMetadata(OnSelectedItemChanged));
      /// <summary>
      /// Dirty flag for the pane; it gates Save_CanExecute and Undo_CanExecute.
      /// </summary>
      public static readonly DependencyProperty ChangedProperty = DependencyProperty.Register("Changed", typeof(bool), typeof(SearchEnginesPane));

      private readonly ObservableCollection<SearchEngine> _links;
      private readonly ISearchEnginesManager _linkManager;
      private readonly IDialogHelper _dialogHelper;
      private readonly IAppHub _appHub;

      public SearchEnginesPane()
      {
         _links = new ObservableCollection<SearchEngine>();
         _linkManager = Locator.Instance.GetInstance<ISearchEnginesManager>();
         _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
         _appHub = Locator.Instance.GetInstance<IAppHub>();

         InitializeComponent();

         // Once the pane first loads, the node is handed the collection and the path to its Count
         // property.
         LoadedFirstTime += (sender, e) => Node.SetCount(_links, ReflectionHelper<ObservableCollection<SearchEngine>>.GetPath(c => c.Count));
         
         Padding = new Thickness(0);
         // Makes the routed Save command resolve against this pane's handlers even when focus is
         // elsewhere.
         _saveButton.CommandTarget = this;

         _links.AddRange(_linkManager.Items.OrderBy(i => i.Name));
         _dataGrid.ItemsSource = _links;

         // Subscribing each loaded item means any edit in the grid marks the pane as changed.
         foreach (var link in _links)
            link.PropertyChanged += OnPropertyChanged;
      }

      protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
      {
         if (Changed)
         {
            Node.IsSelected = true;
            // Yes saves, No discards by reloading, and Cancel keeps the pane open.
            var result = _dialogHelper.Show(CommonResources.DialogText_WindowContainsUnsavedItems, CommonResources.Title_SearchEngines, MessageBoxButton.YesNoCancel, DialogWindowImage.Question, MessageBoxResult.Yes, null);
            if (result == MessageBoxResult.Cancel)
            {
               e.Cancel = true;
               return;
            }

            if (result == MessageBoxResult.No)
            {
               Reload();
               return;
            }

            // If validation fails, closing is cancelled so the errors can be fixed.
            if (!Save())
            {
               e.Cancel = true;
               return;
            }
         }
      }

      private bool Changed
      {
         get => (bool)GetValue(ChangedProperty);
         set => SetValue(ChangedProperty, value);
      }

      public SearchEngine SelectedItem
      {
         get => GetValue(SelectedItemProperty) as SearchEngine;
         set => SetValue(SelectedItemProperty, value);
      }

      void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         Changed = true;
      }

      private void Add_Executed(object sender, RoutedEventArgs e)
      {
         var link = new SearchEngine();
         _links.Add(link);

         // New items are tracked like loaded ones, so their edits also set Changed.
         link.PropertyChanged += OnPropertyChanged;

         SelectedItem = link;
         Changed = true;
      }

      private void Reload()
      {
         // The snapshot allows removal during the loop. Items the manager knows are reverted, and
         // items it doesn't know, which were added here, are dropped.
         foreach (var link in _links.ToArray())
         {
            if (_linkManager.Items.Contains(link))
               _linkManager.Reload(link);
            else
               _links.Remove(link);
         }

         Changed = false;
      }

      private void Remove_Executed(object sender, ExecutedRoutedEventArgs e)
      {
         // An item whose Id is Guid.Empty is removed without confirmation and is never sent to the
         // manager. Any other item needs a Yes and is deleted from storage immediately, without
         // waiting for Save.
         if (SelectedItem.Id == Guid.Empty || _dialogHelper.ShowYesNo(CommonResources.DialogText_DeleteSearchEngine, CommonResources.Title_SearchEngines))
         {
            // Unsubscribing keeps the removed item from setting Changed later.
            SelectedItem.PropertyChanged -= OnPropertyChanged;
            _links.Remove(SelectedItem);

            if (SelectedItem.Id != Guid.Empty)
               _linkManager.Delete(SelectedItem);
            
            SelectedItem = null;
         }
      }

      private void Remove_CanExecute(object sender, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = SelectedItem != null;
      }

      private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = Changed;
      }

      private bool Save()
      {
         // Errors from all items are gathered first, so a single invalid item stops the save
         // before anything is written.
         var list = _links.SelectMany(i => ReflectionHelper.GetErrors(i)).ToArray();

         if (list.Length > 0)
         {
            var message = string.Format(CommonResources.DialogText_ItemContainsErrors, string.Join(Environment.NewLine, list));
            _dialogHelper.ShowError(message, CommonResources.Title_SearchEngines);
            return false;
         }

         foreach (var link in _links)
            _linkManager.Save(link);

         Changed = false;

         return true;
      }

      private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
      {
         if (Save())
            _appHub.ShowNotification(CommonResources.Notification_ChangesSaved);
      }

      private void Restore_Executed(object sender, RoutedEventArgs e)
      {
         var defaults = _linkManager.CreateDefault();
         var count = 0;
         // Defaults are matched by Id. For example, with 5 defaults of which 3 are already listed,
         // 2 are added and count is 2. If none are added, Changed keeps its previous value.
         foreach (var link in defaults)
         {
            if (!_links.Any(i => i.Id == link.Id))
            {
               _links.Add(link);
               link.PropertyChanged += OnPropertyChanged;

               count++;
               Changed = true;
            }
         }

         // Forces Save and Undo to re-check CanExecute after Changed may have been set here.
         CommandManager.InvalidateRequerySuggested();
         Focus();
         _appHub.ShowNotification(CommonResources.Notification_ItemsRestored, count);
      }

      private void Undo_Executed(object sender, ExecutedRoutedEventArgs e)
      {
         // Undo reuses the discard path from closing, which reverts edits and drops unsaved
         // additions.
         Reload();
         _appHub.ShowNotification(CommonResources.Notification_ChangesCanceled);
      }

      private void Undo_CanExecute(object sender, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = Changed;
      }

      private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         CommandManager.InvalidateRequerySuggested();
      }
   }
}
