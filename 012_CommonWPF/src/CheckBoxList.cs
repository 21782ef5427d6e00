using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Common.WPF
{
	/// <summary>
	/// A list that shows each item with a check box; the checked items are the selected items.
	/// </summary>
	public class CheckBoxList : ListBox
	{
		/// <summary>
		/// The collection that holds the checked items (their values, where SelectedValuePath names one);
		/// kept in step both ways with the check boxes.
		/// </summary>
		public static readonly DependencyProperty CheckedItemsProperty = DependencyProperty.Register(
			nameof(CheckedItems), typeof(IList), typeof(CheckBoxList), new FrameworkPropertyMetadata(null, OnCheckedItemsChanged));

		private bool _syncing;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CheckBoxList()
		{
			SelectionMode = SelectionMode.Multiple;

			// Each item is a check box bound to its container's selection.
			var checkBox = new FrameworkElementFactory(typeof(CheckBox));
			checkBox.SetValue(MarginProperty, new Thickness(2));
			checkBox.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(ListBoxItem.IsSelected))
			{
				RelativeSource = RelativeSource.TemplatedParent,
				Mode = BindingMode.TwoWay
			});
			checkBox.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

			var style = new Style(typeof(ListBoxItem));
			style.Setters.Add(new Setter(TemplateProperty, new ControlTemplate(typeof(ListBoxItem)) { VisualTree = checkBox }));
			ItemContainerStyle = style;
		}

		public IList CheckedItems
		{
			get => (IList)GetValue(CheckedItemsProperty);
			set => SetValue(CheckedItemsProperty, value);
		}

		private static void OnCheckedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var list = (CheckBoxList)d;
			if (e.OldValue is INotifyCollectionChanged oldItems)
				oldItems.CollectionChanged -= list.OnCheckedItemsCollectionChanged;
			if (e.NewValue is INotifyCollectionChanged newItems)
				newItems.CollectionChanged += list.OnCheckedItemsCollectionChanged;
			list.CheckFromCheckedItems();
		}

		private void OnCheckedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => CheckFromCheckedItems();

		private object ValueOf(object item) =>
			string.IsNullOrEmpty(SelectedValuePath) || item == null ? item : item.GetType().GetProperty(SelectedValuePath)?.GetValue(item);

		private void CheckFromCheckedItems()
		{
			if (_syncing || CheckedItems == null)
				return;
			_syncing = true;
			try
			{
				SetSelectedItems(Items.Cast<object>().Where(i => CheckedItems.Contains(ValueOf(i))).ToArray());
			}
			finally
			{
				_syncing = false;
			}
		}

		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			// Items leaving the list are unchecked without leaving CheckedItems.
			_syncing = true;
			try
			{
				base.OnItemsChanged(e);
			}
			finally
			{
				_syncing = false;
			}
			CheckFromCheckedItems();
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			if (_syncing || CheckedItems == null)
				return;
			_syncing = true;
			try
			{
				foreach (var item in e.RemovedItems)
					CheckedItems.Remove(ValueOf(item));
				foreach (var value in e.AddedItems.Cast<object>().Select(ValueOf).Where(v => !CheckedItems.Contains(v)))
					CheckedItems.Add(value);
			}
			finally
			{
				_syncing = false;
			}
		}

		/// <summary>
		/// Checks the item when the list holds it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddSelectedItem(object item)
		{
			if (Items.Contains(item) && !SelectedItems.Contains(item))
				SelectedItems.Add(item);
		}

		/// <summary>
		/// Checks the unchecked items and unchecks the checked ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InvertSelection()
		{
			var selected = SelectedItems.Cast<object>().ToArray();
			SetSelectedItems(Items.Cast<object>().Where(i => !selected.Contains(i)).ToArray());
		}

		/// <summary>
		/// Reads the items again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Refresh()
		{
			Items.Refresh();
		}

		/// <summary>
		/// Shows on the "all" check box whether all items are checked (checked), none (unchecked)
		/// or some (indeterminate).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateAllCheckBox(CheckBox allCheckBox)
		{
			allCheckBox.IsChecked = SelectedItems.Count == 0 ? false : SelectedItems.Count == Items.Count ? true : (bool?)null;
		}
	}
}
