/*
 * Binds a Node's Count and Visibility to data through WPF bindings whose paths are built from
 * lambda expressions, not literal strings. Each method joins a fixed prefix path with a second
 * path using a dot, then hands the result to WpfHelper with a source and one-way mode. The prefix
 * comes from the engine or the node's own DataContext. Each method returns the same node, so calls
 * can be chained.
 */
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Projects;
using Common;
using Common.WPF;
using Common.WPF.Converters;
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Expression = System.Linq.Expressions.Expression;

namespace Prirodor.Libraries
{
	/// <summary>
	/// Contains a few setters.
	/// </summary>
	public static class NodesExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Node SetSummaryCount(this Node node, Expression<Func<AnalysisDataSummary, int>> selectorExpression, IEngine engine)
		{
			// Builds the engine-to-summary part of the path, so renaming Analyzer, Data or Summary
			// changes this path.
			var p1Path = ReflectionHelper<IEngine>.GetPath(e => e.Analyzer.Data.Summary);
			// The caller's selector supplies the tail, so the binding walks from the engine
			// through the summary to the selected int.
			var p2Path = ReflectionHelper<AnalysisDataSummary>.GetPath(selectorExpression);
			var path = string.Join(".", new[] { p1Path, p2Path });

			WpfHelper.SetupBinding(node, Node.CountProperty, path, engine, BindingMode.OneWay);
			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Node SetDetailedCount(this Node node, Expression<Func<SitePage, int>> selectorExpression)
		{
			// The path starts at the node's own DataContext.
			var p1Path = ReflectionHelper<Node>.GetPath(n => n.DataContext);
			var p2Path = ReflectionHelper<SitePage>.GetPath(selectorExpression);
			var path = string.Join(".", new[] { p1Path, p2Path });

			// The node is its own source, so the binding follows the node's DataContext even when
			// that DataContext is replaced later.
			WpfHelper.SetupBinding(node, Node.CountProperty, path, node, BindingMode.OneWay);
			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Node SetContentTypeToVisibility(this Node node, SupportedContentType type)
		{
			var p1Path = ReflectionHelper<Node>.GetPath(n => n.DataContext);
			var p2Path = ReflectionHelper<SitePage>.GetPath(p => p.SupportedContentType);
			var path = string.Join(".", new[] { p1Path, p2Path });

			// The requested type goes in as the converter parameter, so visibility depends on the
			// page's content type relative to it.
			WpfHelper.SetupBinding(node, Node.VisibilityProperty, path, node, BindingMode.OneWay, EnumToVisibilityConverter.Instance, type);
			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Node SetDetailedViewVisibility(this Node node, DetailedView view, ISiteAnalyzer siteAnalyzer, IDetailedViewManager detailedViewManager)
		{
			var path1 = ReflectionHelper<Node>.GetPath(n => n.DataContext);
			var path2 = ReflectionHelper<ISiteAnalyzer>.GetPath(a => a.Data.Summary.Settings);
			// A multi-binding converter receives values in this order: the DataContext, the
			// summary settings, then the view manager itself with no path.
			var bindings = new BindingBase[]
			{
				new Binding(path1) { Source = node },
				new Binding(path2) { Source = siteAnalyzer },
				new Binding { Source = detailedViewManager },
			};

			WpfHelper.SetupMultiBinding(node, Node.VisibilityProperty, SitePageControlVisibilityConverter.Instance, view, bindings);
			return node;
		}
	}
}
