/*
 * Shows one breadcrumb segment for the Node in its DataContext and offers a popup listing that
 * node's visible, non-group children. A DataContext change copies the filtered children into
 * Children and HasChildren, and the template's separator button opens the popup only when children
 * exist. On opening, the list selects and focuses the active child or the first one. A mouse press
 * on an item, or Return or Space in the list, marks that node selected and ends the popup's mouse
 * capture.
 */
namespace Prirodor.Base.Controls
{
	using Prirodor.Base.Model;

	using Common;

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;

	[TemplatePart(Name = "PART_ListBox", Type = typeof(ListBox))]
	[TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
	[TemplatePart(Name = "PART_SeparatorTextButton", Type = typeof(TextButton))]
	public class Breadcrumb : Control
	{
		private ListBox _popupListBox;
		private Popup _popup;
		private TextButton _separator;

		public static readonly DependencyProperty ChildrenProperty;

		public IEnumerable<Node> Children
		{
			get { return GetValue(ChildrenProperty) as IEnumerable<Node>; }
			private set { SetValue(ChildrenProperty, value); }
		}

		public static readonly DependencyProperty HasChildrenProperty;

		public bool HasChildren
		{
			get { return (bool)GetValue(HasChildrenProperty); }
			private set { SetValue(HasChildrenProperty, value); }
		}

		readonly INavigation _navigation;
		public INavigation Navigation => _navigation;

		Node Node => DataContext as Node;

		static Breadcrumb()
		{
			ChildrenProperty = DependencyProperty.Register(nameof(Children), typeof(IEnumerable<Node>), typeof(Breadcrumb));
			HasChildrenProperty = DependencyProperty.Register(nameof(HasChildren), typeof(bool), typeof(Breadcrumb));

			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Breadcrumb), new FrameworkPropertyMetadata(typeof(Breadcrumb)));
		}

		public Breadcrumb()
		{
			// The navigation service is resolved once, at construction, from the shared locator
			// and is exposed read-only through Navigation.
			_navigation = Locator.Instance.GetInstance<INavigation>();
			DataContextChanged += Breadcrumb_DataContextChanged;
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_popup = (Popup)GetTemplateChild("PART_Popup");
			_popup.Opened += Popup_Opened;

			_popupListBox = (ListBox)GetTemplateChild("PART_ListBox");
			_popupListBox.PreviewKeyDown += PopupListBox_PreviewKeyDown;
			_popupListBox.PreviewMouseDown += PopupListBox_PreviewMouseDown;

			_separator = (TextButton)GetTemplateChild("PART_SeparatorTextButton");
			_separator.MouseClick += Separator_MouseClick;
			// The cursor is set here from HasChildren as it stands when the template is applied.
			_separator.Cursor = HasChildren ? Cursors.Hand : Cursors.Arrow;
		}

		private void Breadcrumb_DataContextChanged(object _, DependencyPropertyChangedEventArgs __)
		{
			// A DataContext that is not a Node is ignored. With no children, Children and
			// HasChildren keep their previous values.
			if (Node != null && Node.HasChildren)
			{
				var children = Node.Children.Where(i => i.IsVisible && !i.IsGroup).ToArray();
				Children = children;
				HasChildren = children.Length != 0;
			}
		}

		private void PopupListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Maps the pressed visual element to its ListBoxItem container; presses outside any
			// item give null and are ignored.
			var listBoxItem = ItemsControl.ContainerFromElement(sender as ListBox, (DependencyObject)e.OriginalSource) as ListBoxItem;
			if (listBoxItem != null)
			{
				var node = (Node)listBoxItem.DataContext;
				if (!node.IsGroup)
				{
					node.IsSelected = true;
					ClosePopup();
				}
			}
		}

		private void ClosePopup()
		{
			// Capturing and at once releasing the mouse on this control moves capture away from
			// the popup list instead of setting IsOpen.
			CaptureMouse();
			ReleaseMouseCapture();
		}

		private void PopupListBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key.In(Key.Return, Key.Space))
			{
				((Node)_popupListBox.SelectedItem).IsSelected = true;
				e.Handled = true;
				ClosePopup();
			}
		}

		private void Popup_Opened(object sender, EventArgs _)
		{
			if (Children.Any())
			{
				// The active child is selected; when no child is active the first one is selected.
				_popupListBox.SelectedItem = Children.FirstOrDefault(i => i.IsActive) ?? Children.First();
				((ListBoxItem)_popupListBox.ItemContainerGenerator.ContainerFromIndex(_popupListBox.SelectedIndex)).Focus();
			}
		}

		private void Separator_MouseClick(object _, RoutedEventArgs __)
		{
			// Children is null until a Node with visible children becomes the DataContext, so it
			// is checked before Any().
			if (Children != null && Children.Any())
			{
				_popup.IsOpen = true;
			}
		}
	}
}
