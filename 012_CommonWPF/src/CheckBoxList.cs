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
