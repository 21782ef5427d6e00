/*
 * Code-behind for a search filter control built on BaseDetailedResultsFilter. It exposes the
 * locator's site analyzer for its XAML bindings and two static arrays over TextItemsFilterTargets
 * for the markup to use.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;

namespace Prirodor.UI.DetailedViews.Filters
{
	public partial class SearchFilterControl : BaseDetailedResultsFilter
	{
		private readonly ISiteAnalyzer siteAnalyzer;

		public static readonly TextItemsFilterTargets[] IgnoredValues;
		public static readonly string[] DisplayNames;

		public ISiteAnalyzer SiteAnalyzer
		{
			get { return siteAnalyzer; }
		}

		public SearchFilterControl()
		{
			// Set before InitializeComponent, so the field is already filled while the XAML loaded
			// there reads SiteAnalyzer.
			siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
			InitializeComponent();
		}

		static SearchFilterControl()
		{
			// Both arrays use the same two values, the zero default and QueryStrings combined with
			// Headers; changing one list without the other makes them disagree.
			IgnoredValues = new[] { default(TextItemsFilterTargets), TextItemsFilterTargets.QueryStrings | TextItemsFilterTargets.Headers };
			DisplayNames = EnumHelper.GetDisplayNames(typeof(TextItemsFilterTargets), new Enum[] { default(TextItemsFilterTargets), TextItemsFilterTargets.QueryStrings | TextItemsFilterTargets.Headers });
		}
	}
}
