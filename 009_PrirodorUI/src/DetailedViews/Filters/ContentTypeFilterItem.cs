/*
 * A templated control that ties one checkbox to one content type in the site analyzer's shared
 * filter set, FilteredItems.ContentTypes. The template must supply a CheckBox named PART_CheckBox.
 * Once OnApplyTemplate finds it, ticking the box adds Type to the set and unticking removes it.
 * The selection therefore lives in the shared set, not in the control, and other code changing
 * that set is seen by every item.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Common;


namespace Prirodor.UI.DetailedViews.Filters
{
	[TemplatePart(Name = "PART_CheckBox", Type = typeof(CheckBox))]
	public class ContentTypeFilterItem : Control
	{
		#region Dependency Properties
		public static readonly DependencyProperty TypeProperty;
		#endregion


		#region Private members
		private CheckBox _checkBox;

		private readonly ISiteAnalyzer _siteAnalyzer;
		#endregion


		#region Public properties
		public SupportedContentType Type
		{
			get => (SupportedContentType)GetValue(TypeProperty);
			set => SetValue(TypeProperty, value);
		}

		public ISiteAnalyzer SiteAnalyzer => _siteAnalyzer;
		#endregion


		#region Constructor

		static ContentTypeFilterItem()
		{
			// Registered without metadata, so Type holds the default value of SupportedContentType
			// until it is set.
			TypeProperty = DependencyProperty.Register(nameof(Type), typeof(SupportedContentType), typeof(ContentTypeFilterItem));

			// Makes WPF look up a default style keyed by this type, which is where the template
			// with the checkbox part is expected to come from.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentTypeFilterItem), new FrameworkPropertyMetadata(typeof(ContentTypeFilterItem)));
		}

		public ContentTypeFilterItem()
		{
			_siteAnalyzer         = Locator.Instance.GetInstance<ISiteAnalyzer>();
		}
		#endregion


		#region Template Methods
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// A template without PART_CheckBox leaves this null, and the subscription below then
			// throws; a part of another type fails the cast.
			_checkBox = (CheckBox)GetTemplateChild("PART_CheckBox");
			_checkBox.Checked   += OnChecked;
			_checkBox.Unchecked += OnUnchecked;
		}
		#endregion


		#region Event Handlers
		private void OnUnchecked(object sender, RoutedEventArgs e)
		{
			SiteAnalyzer.Data.FilteredItems.ContentTypes.Remove(Type);
		}

		private void OnChecked(object sender, RoutedEventArgs e)
		{
			// The box is also ticked by its binding when the filter already holds the type.
			if (!SiteAnalyzer.Data.FilteredItems.ContentTypes.Contains(Type))
				SiteAnalyzer.Data.FilteredItems.ContentTypes.Add(Type);
		}

		#endregion
	}
}
