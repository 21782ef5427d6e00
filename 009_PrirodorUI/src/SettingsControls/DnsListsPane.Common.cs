/*
 * Edits the DNS list definitions held by a manager. LoadItems copies the manager's items, sorted
 * by hostname, into _defs and puts each definition's List into _nodes, which is the tree's source.
 * Adding, removing or restoring lists, and any PropertyChanged on a list or one of its return
 * codes, set Changed, which enables the Save and Cancel commands. Saving is blocked by duplicate
 * hostnames or by items that report errors, and otherwise writes every definition back. Cancelling
 * reloads the stored definitions and rebuilds both collections. Closing the pane with pending
 * changes asks whether to save, discard or stay open.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Common;
using Common.Res;
using MoreLinq;

namespace Prirodor.UI.SettingsControls
{
  partial class DnsListsPane
  {
    private bool Changed
    {
      get => (bool) GetValue(ChangedProperty);
      set => SetValue(ChangedProperty, value);
    }

    public Libraries.Settings.DnsList SelectedItem
    {
      get => GetValue(SelectedItemProperty) as Libraries.Settings.DnsList;
      set => SetValue(SelectedItemProperty, value);
    }

    private void OnLoadedFirstTime(object sender, EventArgs e)
    {
      // Hands Node the _nodes collection and its Count property path, built from a lambda rather
      // than a literal string.
      Node.SetCount(_nodes, ReflectionHelper<ObservableCollection<Libraries.Settings.DnsList>>.GetPath(x => x.Count));
    }

    protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
    {
      if (Changed)
      {
        Node.IsSelected = true;

				var result = _dialogHelper.Show(CommonResources.DialogText_WindowContainsUnsavedItems, CommonResources.Title_DnsLists,
          MessageBoxButton.YesNoCancel, DialogWindowImage.Question, MessageBoxResult.Yes, null);
        // Cancel keeps the pane open. No discards the edits through CancelCore and lets the close
        // go on. Yes falls through to the save checks below.
        if (result == MessageBoxResult.Cancel)
        {
          e.Cancel = true;
          return;
        }
        if (result == MessageBoxResult.No)
        {
          CancelCore();
          return;
        }
        // Duplicate hostnames block the save, as with the Save command.
        if (_defs.GroupBy(i => i.List.Hostname).Any(i => i.Count() > 1))
        {
          _dialogHelper.ShowError(CommonResources.DnsListsPane_Text_Duplicate, CommonResources.Title_DnsLists);
          e.Cancel = true;
          return;
        }
        // A save that finds item errors also keeps the pane open, so the edits are not lost.
        if (!SaveCore())
        {
          e.Cancel = true;
          return;
        }
      }
    }

    private void AddButton_OnClick(object sender, RoutedEventArgs e)
    {
			var definition = new Libraries.Settings.DnsListDefinition();
			var list = new Libraries.Settings.DnsList
			{
				InputType = API.Domains.DnsListInputType.IPv4,
				ListType = API.Domains.DnsListType.Blacklist,
				AllowsTxtRecord = true,
			};
			definition.List = list;

			// The definition and its List are added as a pair, because Remove finds the definition
			// by matching its List.
			_defs.Add(definition);
			_nodes.Add(definition.List);
      SubscribeToChanges(definition.List);

      // New items are appended, so scrolling to the end brings the new row into view.
      _treeView.ScrollViewer.ScrollToEnd();
      SelectedItem = definition.List;
					Changed = true;
    }

    private void LoadItems()
    {
      // Handlers are detached before clearing, so dropped objects can no longer set Changed.
      _nodes.ForEach(x => UnsubscribeFromChanges(x));
      _nodes.Clear();

      _defs.Clear();
      // For example, hostnames c, a, b load as a, b, c.
      _defs.AddRange(_manager.Items.OrderBy(x => x.List.Hostname));

      _nodes.AddRange(_defs.Select(x => x.List));

      _treeView.ItemsSource = _nodes;

      _nodes.ForEach(x => SubscribeToChanges(x));
    }

    private void CancelCore()
    {
      SelectedItem = null;

      // ToArray iterates over a copy. Only definitions the manager already holds are reloaded.
      // Definitions added in the pane and never saved are dropped when LoadItems rebuilds from
      // _manager.Items.
      foreach (var i in _defs.ToArray())
      {
        if (_manager.Items.Contains(i))
          _manager.Reload(i);
      }

      LoadItems();
      Changed = false;
    }

    private void SaveCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = Changed;
    }

    private bool SaveCore()
    {
      // Error messages are gathered from every list in _nodes. Any error at all cancels the whole
      // save.
      var errors = _nodes.SelectMany(x => Common.ReflectionHelper.GetErrors(x)).ToArray();
      if (errors.Length > 0)
      {
        var message = string.Format(CommonResources.DialogText_ItemContainsErrors, string.Join(Environment.NewLine, errors));
        _dialogHelper.ShowError(message, CommonResources.Title_DnsLists);
        return false;
      }

      // Every definition is written, not only the ones that changed.
      foreach (var i in _defs)
        _manager.Save(i);

      Changed = false;
      return true;
    }

    private void SaveCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      // For example, two lists with hostname "a" form a group of two, so the save stops here.
      var hasDuplicates = _defs.GroupBy(i => i.List.Hostname).Any(i => i.Count() > 1);
      if (hasDuplicates)
      {
        _dialogHelper.ShowError(CommonResources.DnsListsPane_Text_Duplicate, CommonResources.Title_DnsLists);
        return;
      }

      if (SaveCore())
        _appHub.ShowNotification(CommonResources.Notification_ChangesSaved);
    }

    private void RestoreDefaultsButton_OnClick(object sender, RoutedEventArgs e)
    {
      var added = 0;
      // A default whose Id matches an existing definition only contributes the return codes
      // missing from it. For example, existing codes 2 and 3 plus default codes 2 and 4 add only
      // code 4. A default with no match is added as a whole list.
      foreach (var code in _manager.CreateDefault())
      {
        var exists = _defs.SingleOrDefault(i => i.Id == code.Id);
        if (exists != null)
        {
          foreach (var item in code.List.ReturnCodes)
          {
            if (exists.List.ReturnCodes.All(i => i.ReturnCode != item.ReturnCode))
            {
              exists.List.ReturnCodes.Add(item);
              item.PropertyChanged += ItemOnPropertyChanged;
              Changed = true;
            }
          }
          continue;
        }
        _defs.Add(code);
        _nodes.Add(code.List);
        SubscribeToChanges(code.List);
        // added counts new lists only, not the merged codes.
        added++;
        Changed = true;
      }

      // Forces Save and Cancel to re-evaluate at once, instead of waiting for the next input
      // event.
      CommandManager.InvalidateRequerySuggested();

      Focus();
      _appHub.ShowNotification(CommonResources.Notification_ItemsRestored, added);
    }

    private void CancelCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
    {
      CancelCore();
      _appHub.ShowNotification(CommonResources.Notification_ChangesCanceled);
    }

    private void CancelCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = Changed;
    }

    private void RemoveButton_OnMouseClick(object sender, RoutedEventArgs e)
    {
      // The button's Tag carries the list of its row.
      var item = (Libraries.Settings.DnsList) ((Base.Controls.ImageButton) sender).Tag;
      Remove(item);
    }

    private void Remove(Libraries.Settings.DnsList item)
    {
      // The item is unsubscribed first and subscribed again if the user declines the deletion.
      UnsubscribeFromChanges(item);

      // A null Parent marks a top-level list. Otherwise the item is a return code under its
      // parent.
      if (item.Parent == null)
      {
        var result = _dialogHelper.ShowYesNo(CommonResources.DialogText_DeleteDnsList, CommonResources.Title_DnsLists, null, true);
        if (!result)
        {
          SubscribeToChanges(item);
          return;
        }

        var definition = _defs.Single(i => i.List == item);

        _defs.Remove(definition);
        _nodes.Remove(item);

        // A definition with a non-empty Id is deleted from the manager right away, without waiting
        // for Save.
        if (definition.Id != Guid.Empty)
          _manager.Delete(definition);
      }
      else
      {
        // When the last return code is about to go, the parent's tree node is collapsed first.
        if (item.Parent.ReturnCodes.Count == 1)
        {
          var node = _treeView.FindNode(item.Parent, default(DevComponents.WPF.Controls.AdvTreeNodeSearchMethod), false, false);
          node.Collapse(false);
        }

        SelectedItem = item.Parent;

        item.Parent.ReturnCodes.Remove(item);
        item.Parent = null;
        Changed = true;
      }
    }

    private void AddReturnCodeButton_OnClick(object sender, RoutedEventArgs e)
    {
      var parent = SelectedItem;
      // Parent links the new code to the selected list. Remove relies on this link to tell a
      // return code from a top-level list.
      var child = new Libraries.Settings.DnsList {Parent = parent};
      parent.ReturnCodes.Add(child);
      child.PropertyChanged += ItemOnPropertyChanged;
      SelectedItem = child;
      Changed = true;
    }

		#region event

    private void SubscribeToChanges(Libraries.Settings.DnsList list)
    {
			list.PropertyChanged += ItemOnPropertyChanged;

			// Only return codes present now are subscribed here. Codes added later are subscribed
			// where they are added.
			foreach (var returnCode in list.ReturnCodes)
				returnCode.PropertyChanged += ItemOnPropertyChanged;
    }

    private void UnsubscribeFromChanges(Libraries.Settings.DnsList list)
    {
      list.PropertyChanged -= ItemOnPropertyChanged;

      foreach (var returnCode in list.ReturnCodes)
        returnCode.PropertyChanged -= ItemOnPropertyChanged;
    }

    private void ItemOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      Changed = true;
			CommandManager.InvalidateRequerySuggested();
    }

    private static void OnSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      // Re-queries commands so any command state that depends on the selection is refreshed.
      CommandManager.InvalidateRequerySuggested();
    }

		#endregion
  }
}
