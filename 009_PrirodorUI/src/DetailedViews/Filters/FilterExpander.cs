/*
 * A content control with a string Header dependency property. It adds no behaviour of its own; how
 * Header and the content are shown is left to the template of the default style keyed by this
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.DetailedViews.Filters
{
	public class FilterExpander : ContentControl
	{
		public static readonly DependencyProperty HeaderProperty;

		public string Header
		{
			get { return GetValue(HeaderProperty) as string; }
			set { SetValue(HeaderProperty, value); }
		}

		static FilterExpander()
		{
			HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(string), typeof(FilterExpander));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FilterExpander), new FrameworkPropertyMetadata(typeof(FilterExpander)));
		}
	}
}
