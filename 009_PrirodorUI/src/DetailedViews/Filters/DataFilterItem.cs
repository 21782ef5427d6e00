/*
 * A templated control that shows one view as a checkbox and keeps the analyzer's shared
 * DataFilters collection in step with it. Its Type property names the view, ticking the template's
 * checkbox adds that view and unticking removes it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews.Filters
{
	public class DataFilterItem : Control
	{
		public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(DetailedView), typeof(DataFilterItem));

		public DetailedView Type
		{
			get { return (DetailedView)GetValue(TypeProperty); }
			set { SetValue(TypeProperty, value); }
		}


		private readonly ISiteAnalyzer _siteAnalyzer;
		private CheckBox _checkBox;


		public ISiteAnalyzer SiteAnalyzer => _siteAnalyzer;




		static DataFilterItem()
		{
			// Points default style lookup at this type's own key, so the theme style supplies the
			// template holding PART_CheckBox.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DataFilterItem), new FrameworkPropertyMetadata(typeof(DataFilterItem)));
		}



		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The template must provide a CheckBox named PART_CheckBox, otherwise the cast or the
			// handler hookup fails.
			_checkBox = (CheckBox) GetTemplateChild("PART_CheckBox");
			_checkBox.Checked += CheckedHandler;
			_checkBox.Unchecked += UncheckedHandler;
		}

		private void UncheckedHandler(object sender, RoutedEventArgs e)
		{
			// Removes by the current Type, so Type must be set before the box is unticked.
			SiteAnalyzer.Data.FilteredItems.DataFilters.Remove(Type);
		}

		private void CheckedHandler(object sender, RoutedEventArgs e)
		{
			// The box is also ticked by its binding when the filter already holds the view.
			if (!SiteAnalyzer.Data.FilteredItems.DataFilters.Contains(Type))
				SiteAnalyzer.Data.FilteredItems.DataFilters.Add(Type);
		}

		public DataFilterItem()
		{
			// The analyzer is resolved once here and used by both checkbox handlers.
			_siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
		}
	}
}
