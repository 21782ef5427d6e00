using System.Windows;
using System.Windows.Controls;
using Common.WPF;

namespace Prirodor.UI
{
	/// <summary>
	/// Small helpers the screens call in extension form.
	/// </summary>
	public static class UIExtensions
	{
		/// <summary>
		/// Visible for true, otherwise the given hidden value.
		/// </summary>
		public static Visibility ToVisibility(this bool value, Visibility hidden)
		{
			return value ? Visibility.Visible : hidden;
		}

		/// <summary>
		/// The given hidden value for true, otherwise Visible.
		/// </summary>
		public static Visibility ToVisibilityInverted(this bool value, Visibility hidden)
		{
			return value ? hidden : Visibility.Visible;
		}

		/// <summary>
		/// The tree item, at any depth, whose Tag is the given object; null when none is.
		/// </summary>
		public static TreeViewItem FindByTag(this ItemsControl itemsControl, object tag)
		{
			foreach (var item in itemsControl.Items)
			{
				var treeItem = item as TreeViewItem ?? itemsControl.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
				if (treeItem == null)
					continue;
				if (Equals(treeItem.Tag, tag))
					return treeItem;
				var found = treeItem.FindByTag(tag);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Scrolls the list's own scroll viewer to its top.
		/// </summary>
		public static void ScrollToTop(this ListBox listBox)
		{
			listBox.FindVisualChild<ScrollViewer>()?.ScrollToTop();
		}

		/// <summary>
		/// Places the element in the given cell of the grid.
		/// </summary>
		public static void Add(this Grid grid, UIElement element, int row, int column)
		{
			Grid.SetRow(element, row);
			Grid.SetColumn(element, column);
			grid.Children.Add(element);
		}

		/// <summary>
		/// Places the element in the grid from the given cell, spanning the given rows and columns.
		/// </summary>
		public static void Add(this Grid grid, UIElement element, int row, int rowSpan, int column, int columnSpan)
		{
			Grid.SetRowSpan(element, rowSpan);
			Grid.SetColumnSpan(element, columnSpan);
			grid.Add(element, row, column);
		}
	}
}
