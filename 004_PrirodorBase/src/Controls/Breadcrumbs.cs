/*
 * Holds the current Node and derives from it NodesHierarchy, the breadcrumb path the template
 * shows. Each change of Node runs the registered change callback, which recomputes the path from
 * Node.GetHierarchy. NodesHierarchy has a private setter, so it only ever follows Node.
 */
namespace Prirodor.Base.Controls
{
	using Prirodor.Base.Model;

	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;

	public class Breadcrumbs : Control
	{
		public static readonly DependencyProperty NodeProperty;

		public Node Node
		{
			get { return GetValue(NodeProperty) as Node; }
			set { SetValue(NodeProperty, value); }
		}

		public static readonly DependencyProperty NodesHierarchyProperty;
		public IEnumerable<Node> NodesHierarchy
		{
			get { return GetValue(NodesHierarchyProperty) as IEnumerable<Node>; }
			private set { SetValue(NodesHierarchyProperty, value); }
		}

		static Breadcrumbs()
		{
			// The change callback is static, so it casts the sender back to Breadcrumbs to reach
			// the instance and rebuild its hierarchy.
			NodeProperty = DependencyProperty.Register(nameof(Node), typeof(Node), typeof(Breadcrumbs), new PropertyMetadata(OnNodeChanged));
			NodesHierarchyProperty = DependencyProperty.Register(nameof(NodesHierarchy), typeof(IEnumerable<Node>), typeof(Breadcrumbs));

			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Breadcrumbs), new FrameworkPropertyMetadata(typeof(Breadcrumbs)));
		}

		private void SetNodesHierarchy()
		{
			// Setting Node to null clears the hierarchy, because the change callback always runs this.
			NodesHierarchy = Node?.GetHierarchy();
		}

		private static void OnNodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((Breadcrumbs)d).SetNodesHierarchy();
		}
	}
}
