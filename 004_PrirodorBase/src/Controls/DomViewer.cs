/*
 * Shows a DomNode tree as a source-code-styled WPF tree view and lets the user navigate, expand
 * and copy nodes. Setting Root rebuilds the tree from a single top item. Child items are built
 * only when an item is first expanded, and each expanded element gets a closing-tag item as its
 * next sibling. NavigateTo walks the ancestor path and expands each level in turn. If Root is not
 * yet set, the request is stored and replayed after the tree is built. Context-menu handlers read
 * the DomNode from the Tag of the item the menu belongs to, and they copy to the clipboard, change
 * expansion or open other views.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;
using ArgumentNullException = System.ArgumentNullException;
using Clipboard = System.Windows.Clipboard;
using MenuItem = System.Windows.Controls.MenuItem;

namespace Prirodor.Base.Controls
{
	public partial class DomViewer
	{
		/// <summary>
		/// Every change of Root goes through RootChangedHandler, which rebuilds the tree and then
		/// replays any pending navigation.
		/// </summary>
		public static readonly DependencyProperty RootProperty = DependencyProperty.Register("Root", typeof (DomNode), typeof (DomViewer), new PropertyMetadata(RootChangedHandler));
		/// <summary>
		/// PageId is set as the DataContext of each context menu when it opens, and it is passed to
		/// IAppHub.View by the go-to-analysis command.
		/// </summary>
		public static readonly DependencyProperty PageIdProperty = DependencyProperty.Register("PageId", typeof (int), typeof (DomViewer));
		/// <summary>
		/// A navigation target stored by NavigateTo while Root is null; NavigateAfterTreeCreated
		/// replays it and then clears it.
		/// </summary>
		private string mXPathToNavigate;
		private StreamPosition mPositionToNavigate;
		private readonly IDialogHelper mDialogHelper;
		private readonly INavigation mNavigation;
		private readonly IAppHub mAppHub;

		public DomNode Root
		{
			get { return GetValue(RootProperty) as DomNode; }
			set { SetValue(RootProperty, value); }
		}


		public int PageId
		{
			get { return (int) GetValue(PageIdProperty); }
			set { SetValue(PageIdProperty, value); }
		}


		public DomViewer()
		{
			mDialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
			mNavigation = Locator.Instance.GetInstance<INavigation>();
			mAppHub= Locator.Instance.GetInstance<IAppHub>();

			InitializeComponent();

			BorderThickness = new Thickness(1);
		}


		/// <summary>
		/// If both arguments are given, position wins and xpath is ignored. When a node is found,
		/// each item on its root-to-node path is expanded in order, so that lazily created children
		/// exist before the next level is searched.
		/// </summary>
		public void NavigateTo(StreamPosition position = null, string xpath = null)
		{
			if (position == null && string.IsNullOrEmpty(xpath))
				throw new ArgumentException("position and/or xpath must be specified to perform navigation");

			// Nothing is built yet, so the request is remembered and replayed when Root is
			// assigned.
			if (Root == null)
			{
				mPositionToNavigate = position;
				mXPathToNavigate = xpath;
				return;
			}

			DomNode node = position != null
				? Root.SearchByPosition(position.Position)
				: SearchByXPath(Root, xpath);
			if (node == null)
			{
				mDialogHelper.ShowWarning(CommonResources.DialogText_NodeNotFound, CommonResources.Title_DomViewer);
				return;
			}

			DomNode[] path = BuildNodePath(node);

			IEnumerable<object> items = _treeView.Items.GetItems();

			FrameworkElement itemToFocus = null;
			foreach (DomNode pathNode in path)
			{
				// When a level is not found, itemToFocus becomes null and the search stays in the
				// same item list, so focus is set only if the target node itself is located.
				itemToFocus = GetItemByNode(pathNode, items);
				var item = itemToFocus as TreeViewItem;
				if (item != null)
				{
					item.IsExpanded = true;
					// Yields to the dispatcher after expanding, so work queued by the expansion
					// runs before the next level is searched.
					WpfHelper.DoEvents(System.Windows.Threading.DispatcherPriority.Background);
					items = item.Items.GetItems();
				}
			}

			if (itemToFocus != null)
			{
				itemToFocus.Focus();
				itemToFocus.BringIntoView();
			}
		}


		/// <summary>
		/// Returns the first element whose Tag matches node under ==, or null if there is none;
		/// non-FrameworkElement items are skipped.
		/// </summary>
		private static FrameworkElement GetItemByNode(DomNode node, IEnumerable<object> items)
		{
			foreach (object item in items)
			{
				var element = item as FrameworkElement;
				if (element != null && element.Tag as DomNode == node)
					return element;
			}

			return null;
		}

		/// <summary>
		/// Collects the node and then its ancestors, and reverses the list so the root comes first.
		/// For example, a div under body, html and the document gives [document, html, body, div].
		/// </summary>
		private static DomNode[] BuildNodePath(DomNode node)
		{
			var list = new List<DomNode> {node};

			for (DomNode parent = node.Parent; parent != null; parent = parent.Parent)
				list.Add(parent);

			list.Reverse();

			return list.ToArray();
		}


		/// <summary>
		/// Depth-first, pre-order search that compares XPath ordinally and ignores case; the first
		/// match wins. A whitespace-only xpath gets past NavigateTo's IsNullOrEmpty check but
		/// throws here.
		/// </summary>
		private static DomNode SearchByXPath(DomNode node, string xpath)
		{
			if (node == null)
				throw new ArgumentNullException("node");
			if (string.IsNullOrWhiteSpace(xpath))
				throw new ArgumentNullOrWhiteSpaceException("xpath");

			if (string.Equals(node.XPath, xpath, StringComparison.OrdinalIgnoreCase))
				return node;

			foreach (DomNode child in node.Children)
			{
				DomNode result = SearchByXPath(child, xpath);
				if (result != null)
					return result;
			}

			return null;
		}


		private static void RootChangedHandler(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			// The tree must exist before navigation runs; otherwise NavigateTo would find no items
			// to expand.
			var control = (DomViewer) sender;
			control.CreateTreeRoot();
			control.NavigateAfterTreeCreated();
		}


		private void NavigateAfterTreeCreated()
		{
			// Root is set at this point, so NavigateTo acts at once instead of storing the request
			// again. The fields are cleared even if the node is not found and a warning is shown.
			if (mPositionToNavigate != null || !string.IsNullOrEmpty(mXPathToNavigate))
			{
				NavigateTo(mPositionToNavigate, mXPathToNavigate);
				mPositionToNavigate = null;
				mXPathToNavigate = null;
			}
		}


		private void CreateTreeRoot()
		{
			// Clearing comes first, so assigning a null Root leaves an empty tree.
			_treeView.Items.Clear();

			if (Root == null)
				return;

			object rootElement = CreateTreeItem(Root);
			_treeView.Items.Add(rootElement);
		}


		private object CreateTreeItem(DomNode node)
		{
			// Documents and elements share the expandable builder, comments and text become leaf
			// items, and any other type throws ArgumentOutOfRangeException.
			switch (node.Type)
			{
				case DomNodeType.Document:
				case DomNodeType.Element:
					return CreateObjectElement(node);
				case DomNodeType.Comment:
					return CreateCommentElement(node);
				case DomNodeType.Text:
					return CreateTextElement(node);
			}
			throw new ArgumentOutOfRangeException();
		}


		private object CreateCommentElement(DomNode node)
		{
			var item = new TreeViewItem
			{
				Style = UIHelper.GetStyle(AppStyle.SourceCodeDefault),
				Tag = node,
				Foreground = AppColors.SourceCodeCommentsBrush,
				FontStyle = FontStyles.Italic,
				Header = node.Header,
				Focusable = true,
			};
			// Comment items handle their own Expanded and Collapsed events, so these bubbling
			// routed events do not reach the lazy-loading handlers on ancestor items.
			item.Expanded += ExpandedHandler;
			item.Collapsed += CollapsedHandler;

			item.ContextMenu = (ContextMenu) Resources["CommentContextMenu"];
			item.ContextMenuOpening += OnContextMenuOpening;
			item.ToolTip = node.XPath;

			return item;
		}


		/// <summary>
		/// Marking the event handled stops it from bubbling to ancestor TreeViewItems, whose
		/// handlers do not receive events that are already handled.
		/// </summary>
		private static void CollapsedHandler(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}


		private static void ExpandedHandler(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}


		private object CreateObjectElement(DomNode node)
		{
			// Element and document items; only elements are focusable and carry an XPath tooltip.
			var item = new TreeViewItem {Style = UIHelper.GetStyle(AppStyle.SourceCodeDefault)};
			item.Header = GetHeaderTextBlock(node);
			item.Tag = node;
			item.Focusable = node.Type == DomNodeType.Element;
			item.ContextMenuOpening += OnContextMenuOpening;
			item.ContextMenu = node.Type == DomNodeType.Element ? (ContextMenu) Resources["ElementContextMenu"] : (ContextMenu) Resources["DocumentContextMenu"];
			if (node.Type == DomNodeType.Element)
				item.ToolTip = node.XPath;

			// A placeholder child makes the expander arrow show for nodes with children;
			// ExpandingHandler replaces it on first expansion. Leaf items swallow double-clicks
			// instead.
			if (node.HasChildren)
				item.Items.Add(new TreeViewItem {Header = CommonResources.DomViewer_Text_Loading, Focusable = false});
			else
				item.MouseDoubleClick += SuppressMouseHandler;

			// Subscribing before IsExpanded is set below means a document item fills in its
			// children right away.
			item.Expanded += ExpandingHandler;

			if (node.Type == DomNodeType.Document)
				item.IsExpanded = true;

			return item;
		}


		private static void SuppressMouseHandler(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}


		/// <summary>
		/// The closing-tag item carries the same DomNode in its Tag, so context actions and Ctrl+C
		/// on it act on the element itself.
		/// </summary>
		private static object CreateCloseTreeElement(DomNode node)
		{
			var textBlock = new TextBlock {Style = UIHelper.GetStyle(AppStyle.SourceCodeDefault)};
			textBlock.Inlines.Add(new Run("</") {Foreground = AppColors.SourceCodeSpecialCharsBrush});
			textBlock.Inlines.Add(new Run(node.Header) {Foreground = AppColors.SourceCodeTagNamesBrush});
			textBlock.Inlines.Add(new Run(">") {Foreground = AppColors.SourceCodeSpecialCharsBrush});
			var item = new TreeViewItem {Header = textBlock, Focusable = true, Tag = node, ToolTip = node.XPath};
			item.MouseDoubleClick += IgnorMouseClickHandler;
			return item;
		}


		private static void IgnorMouseClickHandler(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}


		/// <summary>
		/// Non-element nodes use their plain Header. For an element with children, the result reads
		/// like &lt;a href="x"&gt;. A childless div marked CantSelfClose renders as
		/// &lt;div&gt;&lt;/div&gt;, and a childless node that can self-close renders as &lt;br
		/// /&gt;.
		/// </summary>
		private static object GetHeaderTextBlock(DomNode node)
		{
			if (node.Type != DomNodeType.Element)
				return node.Header;

			var textBlock = new TextBlock {Style = UIHelper.GetStyle(AppStyle.SourceCodeDefault)};
			textBlock.Inlines.Add(new Run("<") { Foreground = AppColors.SourceCodeSpecialCharsBrush });
			textBlock.Inlines.Add(new Run(node.Header) { Foreground = AppColors.SourceCodeTagNamesBrush });

			foreach (DomNodeAttribute attribute in node.Attributes)
			{
				// A minimizable attribute with an empty value is shown by name alone, such as
				// disabled; all other attributes are shown as name="value" with the value
				// unescaped.
				if (attribute.MinimizationAllowed && string.IsNullOrEmpty(attribute.Value))
				{
					textBlock.Inlines.Add(new Run(string.Format(" {0}", attribute.Name)) { Foreground = AppColors.SourceCodeAttributeNamesBrush });
				}
				else
				{
					textBlock.Inlines.Add(new Run(string.Format(" {0}=\"", attribute.Name)) { Foreground = AppColors.SourceCodeAttributeNamesBrush });
					textBlock.Inlines.Add(new Run(attribute.Value) { Foreground = AppColors.SourceCodeAttributeValuesBrush });
					textBlock.Inlines.Add(new Run("\"") { Foreground = AppColors.SourceCodeAttributeNamesBrush });
				}
			}

			string closeTag = node.HasChildren || node.CantSelfClose ? ">" : " />";
			textBlock.Inlines.Add(new Run(closeTag) { Foreground = AppColors.SourceCodeSpecialCharsBrush });

			if (!node.HasChildren && node.CantSelfClose)
			{
				textBlock.Inlines.Add(new Run("</") { Foreground = AppColors.SourceCodeSpecialCharsBrush });
				textBlock.Inlines.Add(new Run(node.Header) { Foreground = AppColors.SourceCodeTagNamesBrush });
				textBlock.Inlines.Add(new Run(">") { Foreground = AppColors.SourceCodeSpecialCharsBrush });
			}

			return textBlock;
		}


		/// <summary>
		/// Runs once per item, because it unsubscribes itself first. It swaps the placeholder for
		/// real child items and, for elements, inserts the closing-tag sibling. It then attaches
		/// the handlers for later expand and collapse.
		/// </summary>
		private void ExpandingHandler(object sender, RoutedEventArgs e)
		{
			var item = (TreeViewItem) sender;
			item.Expanded -= ExpandingHandler;
			var node = (DomNode) item.Tag;
			if (node.HasChildren)
			{
				item.Items.Clear();
				foreach (DomNode child in node.Children)
				{
					object childControl = CreateTreeItem(child);
					item.Items.Add(childControl);
				}

				if (node.Type == DomNodeType.Element)
					InsertCloseElementNode(item, node);

				item.Expanded += TreeView_RootItemExpanded;
				item.Collapsed += TreeView_RootItemCollapsed;
			}

			// Handled, so the event does not bubble up and trigger the ancestors' ExpandingHandler
			// with this item as the sender.
			e.Handled = true;
		}


		private void TreeView_RootItemExpanded(object sender, RoutedEventArgs e)
		{
			// Works on the top-level item, not on the sender. It only acts when that item is an
			// element with children.
			TreeViewItem rootItem = (TreeViewItem) _treeView.Items[0];
			var node = (DomNode) rootItem.Tag;
			if (node.Type != DomNodeType.Element)
				return;

			if (!node.HasChildren)
				return;

			InsertCloseElementNode(rootItem, node);

			e.Handled = true;
		}


		private void TreeView_RootItemCollapsed(object sender, RoutedEventArgs e)
		{
			TreeViewItem rootItem = (TreeViewItem) _treeView.Items[0];
			if (!((DomNode) rootItem.Tag).HasChildren)
				return;

			var item = rootItem.Parent as TreeViewItem;
			// Removes the sibling directly after the top-level item, which is where
			// InsertCloseElementNode puts the closing tag. Nothing happens when that item has no
			// TreeViewItem parent.
			item?.Items.RemoveAt(item.Items.IndexOf(rootItem) + 1);

			e.Handled = true;
		}


		/// <summary>
		/// The item's Parent must be a TreeViewItem, or the cast throws. The closing tag goes
		/// immediately after the item in the parent's Items.
		/// </summary>
		private static void InsertCloseElementNode(TreeViewItem item, DomNode node)
		{
			var parent = (TreeViewItem) item.Parent;
			parent.Items.Insert(parent.Items.IndexOf(item) + 1, CreateCloseTreeElement(node));
		}


		private object CreateTextElement(DomNode node)
		{
			var textBlock = new TextBlock {Style = UIHelper.GetStyle(AppStyle.SourceCodeDefault)};
			// Entities in the text are decoded for display, so &amp; shows as &.
			textBlock.Text = WebUtility.HtmlDecode(node.Header);

			var item = new TreeViewItem
			{
				ContextMenu = (ContextMenu) Resources["TextContextMenu"],
				Style = UIHelper.GetStyle(AppStyle.SourceCodeDefault),
				Header = textBlock,
				Focusable = true,
				Tag = node,
				ToolTip = node.XPath,
				Foreground = AppColors.SourceCodeTextBrush
			};
			item.ContextMenuOpening += OnContextMenuOpening;
			item.MouseDoubleClick += MouseDeadClickHandler;

			return item;
		}


		private static void MouseDeadClickHandler(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}


		/// <summary>
		/// Exposes the current PageId as the DataContext of the opening menu.
		/// </summary>
		private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			((FrameworkElement) sender).ContextMenu.DataContext = PageId;
		}


		private void CopyXPathMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			// GetMenuItemParent supplies the element the menu was opened for, and its Tag holds
			// the DomNode. The clipboard is written inside the SuspendClipboardChange scope, and
			// the notification is shown after that scope ends.
			var node = (DomNode) ((MenuItem) sender).GetMenuItemParent().Tag;
			using (mAppHub.SuspendClipboardChange())
				Clipboard.SetText(node.XPath);

			mAppHub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
		}


		private void CopyValueMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			var node = (DomNode) ((MenuItem) sender).GetMenuItemParent().Tag;
			using (mAppHub.SuspendClipboardChange())
				Clipboard.SetText(WebUtility.HtmlDecode(node.Header));

			mAppHub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
		}


		private void UrlInfoMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			var node = (DomNode) ((MenuItem) sender).GetMenuItemParent().Tag;
			openUrlInfo(node.Header);
		}


		private void openUrlInfo(string url)
		{
			mNavigation.Open(Tool.HtmlInfo, null, url);
		}


		private void CollapseMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			((TreeViewItem) ((MenuItem) sender).GetMenuItemParent()).IsExpanded = false;
		}


		private void CollapseParentMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			// Starts at the clicked item's parent, then collapses it and every TreeViewItem
			// ancestor.
			CollapseUpToRoot((TreeViewItem) ((MenuItem) sender).GetMenuItemParent().Parent);
		}


		private void CollapseAllMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			// Starts from the single top-level item and collapses all descendants that have child
			// items.
			SetIsExpandedRecursively(new object[] {_treeView.Items[0]}, false);
		}


		private void ExpandMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			((TreeViewItem) ((MenuItem) sender).GetMenuItemParent()).IsExpanded = true;
		}


		private void GotoAnalysisMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			var node =  (DomNode) ((MenuItem) sender).GetMenuItemParent().Tag;
			// Opens the Source view of this page at the node's stream position.
			mAppHub.View(PageId, SitePageViewTarget.Source, node.StreamPosition);
		}


		private void ExpandAllMenuItem_Clicked(object sender, RoutedEventArgs e)
		{
			SetIsExpandedRecursively(new object[] {_treeView.Items[0]}, true);
		}


		private void Menu_Opened(object sender, RoutedEventArgs e)
		{
			FrameworkElement item = ((MenuItem) sender).GetMenuItemParent();
			// Expands the whole subtree of the item the menu belongs to.
			SetIsExpandedRecursively(new[] {item}, true);
		}


		private void CopyNodeAndValue_Clicked(object sender, RoutedEventArgs e)
		{
			var item = (DomNode) ((MenuItem) sender).GetMenuItemParent().Tag;
			using (mAppHub.SuspendClipboardChange())
				Clipboard.SetText(item.Output(true));

			mAppHub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
		}


		private void CopyNode_Clicked(object sender, RoutedEventArgs e)
		{
			var item = (DomNode) ((MenuItem) sender).GetMenuItemParent().Tag;
			using (mAppHub.SuspendClipboardChange())
				Clipboard.SetText(item.GenerateRecursively(0));

			mAppHub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
		}


		/// <summary>
		/// Collapses the item and then every ancestor up to the root.
		/// </summary>
		private static void CollapseUpToRoot(TreeViewItem item)
		{
			item.IsExpanded = false;
			var parent = item.Parent as TreeViewItem;
			if (parent != null)
				CollapseUpToRoot(parent);
		}


		/// <summary>
		/// Items with no children are skipped. An unexpanded element with children still counts,
		/// because it holds the placeholder, so expanding it loads real children and the recursion
		/// then descends into them.
		/// </summary>
		private static void SetIsExpandedRecursively(IEnumerable<object> items, bool expand)
		{
			foreach (object item in items)
			{
				var viewItem = item as TreeViewItem;
				if (viewItem == null || viewItem.Items.Count <= 0)continue;
				
				viewItem.IsExpanded = expand;
				// The children are copied before recursing, because expanding a child element
				// inserts its closing-tag item into viewItem.Items, and that would change a
				// collection being enumerated.
				var childs = new List<object>();
				foreach (object child in viewItem.Items)
					childs.Add(child);
				SetIsExpandedRecursively(childs, expand);
			}
		}


		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			
			// Only Ctrl on its own plus C triggers the copy; it copies Output(true) of the
			// selected item, which is the same text as the copy-node-and-value menu command.
			if (e.Key==Key.C && Keyboard.Modifiers==ModifierKeys.Control)
			{
				var item = _treeView.SelectedItem as TreeViewItem;
				if (item != null)
				{
					var node = (DomNode) item.Tag;
					using (mAppHub.SuspendClipboardChange())
						Clipboard.SetText(node.Output(true));

					mAppHub.ShowNotification(CommonResources.Notification_ValueCopiedToClipboard);
				}
			}
		}


		private void NodeInfo_Clicked(object sender, RoutedEventArgs e)
		{
			var item = (DomNode) ((MenuItem) sender).GetMenuItemParent().Tag;

			// Builds four label: value lines (position, length, line and column) and shows them in
			// an info dialog.
			var builder = new StringBuilder();
			builder.AppendFormat("{0}: {1}", ApiResources.StreamPosition_Position, item.StreamPosition.Position).AppendLine();
			builder.AppendFormat("{0}: {1}", ApiResources.StreamPosition_Length, item.StreamPosition.Length).AppendLine();
			builder.AppendFormat("{0}: {1}", CommonResources.SourcePosition_LineNumber, item.LineNumber).AppendLine();
			builder.AppendFormat("{0}: {1}", CommonResources.SourcePosition_ColumnNumber, item.ColumnNumber).AppendLine();

			mDialogHelper.ShowInfo(builder.ToString(), CommonResources.Title_Info);
		}
	}
}
