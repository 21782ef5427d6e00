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
			var p1 = Expression.Parameter(typeof(IEngine));
			// Builds the engine-to-summary part of the path from reflected getters, so renaming
			// Analyzer, Data or Summary changes this path.
			var p1Path = ReflectionHelper<IEngine>.GetPath<AnalysisDataSummary>(Expression.Lambda<Func<IEngine, AnalysisDataSummary>>(Expression.Property(Expression.Property(Expression.Property(p1, typeof(IEngine).GetMethod("get_Analyzer")), typeof(ISiteAnalyzer).GetMethod("get_Data")), typeof(AnalysisData).GetMethod("get_Summary")), p1));
			var p2Path = ReflectionHelper<AnalysisDataSummary>.GetPath(selectorExpression);
			// The binding path is the summary path, then a dot, then the path taken from the
			// selector.
			var path = string.Join(".", new[] { p1Path, p2Path });

			// One-way binding with the engine as source, so Count follows the summary and never
			// writes back.
			WpfHelper.SetupBinding(node, Node.CountProperty, path, engine, BindingMode.OneWay);
			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Node SetDetailedCount(this Node node, Expression<Func<SitePage, int>> selectorExpression)
		{
			var p1 = Expression.Parameter(typeof(Node));
			// The DataContext getter is looked up with both public and non-public flags, and the
			// path starts at the node's own DataContext.
			var p1Path = ReflectionHelper<Node>.GetPath(Expression.Lambda<Func<Node, object>>(Expression.Property(p1, typeof(Node).GetProperty("DataContext", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetGetMethod()), p1));
			var p2Path = ReflectionHelper<SitePage>.GetPath(selectorExpression);
			var path = string.Join(".", new[] { p1Path, p2Path });

			// The node is its own source, so Count reads from whatever page its DataContext
			// currently holds.
			WpfHelper.SetupBinding(node, Node.CountProperty, path, node, BindingMode.OneWay);
			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Node SetContentTypeToVisibility(this Node node, SupportedContentType type)
		{
			var p1 = Expression.Parameter(typeof(Node));
			var p1Path = ReflectionHelper<Node>.GetPath(Expression.Lambda<Func<Node, object>>(Expression.Property(p1, typeof(Node).GetProperty("DataContext", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetGetMethod()), p1));
			var p2 = Expression.Parameter(typeof(SitePage));
			var p2Path = ReflectionHelper<SitePage>.GetPath(Expression.Lambda<Func<SitePage, SupportedContentType>>(Expression.Property(p2, typeof(SitePage).GetMethod("get_SupportedContentType")), p2));
			var path = string.Join(".", new[] { p1Path, p2Path });

			// The requested content type is passed to the converter as its parameter.
			WpfHelper.SetupBinding(node, Node.VisibilityProperty, path, node, BindingMode.OneWay, EnumToVisibilityConverter.Instance, type);
			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Node SetDetailedViewVisibility(this Node node, DetailedView view, ISiteAnalyzer siteAnalyzer, IDetailedViewManager detailedViewManager)
		{
			var p1 = Expression.Parameter(typeof(Node));
			var path1 = ReflectionHelper<Node>.GetPath(Expression.Lambda<Func<Node, object>>(Expression.Property(p1, typeof(Node).GetProperty("DataContext", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetGetMethod()), p1));
			var p2 = Expression.Parameter(typeof(ISiteAnalyzer));
			var path2 = ReflectionHelper<ISiteAnalyzer>.GetPath(Expression.Lambda<Func<ISiteAnalyzer, ProjectSettings>>(Expression.Property(Expression.Property(Expression.Property(p2, typeof(ISiteAnalyzer).GetMethod("get_Data")), typeof(AnalysisData).GetMethod("get_Summary")), typeof(AnalysisDataSummary).GetMethod("get_Settings")), p2));
			// Order matters to the converter: page, project settings, then the view manager
			// itself, because the last binding has no path.
			var bindings = new BindingBase[]
			{
				new Binding(path1) { Source = node },
				new Binding(path2) { Source = siteAnalyzer },
				new Binding { Source = detailedViewManager },
			};

			// The requested view goes to the converter as its parameter.
			WpfHelper.SetupMultiBinding(node, Node.VisibilityProperty, SitePageControlVisibilityConverter.Instance, view, bindings);
			return node;
		}
	}
}
