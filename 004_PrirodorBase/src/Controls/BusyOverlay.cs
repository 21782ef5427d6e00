/*
 * A content control that also holds a WorkingContent object and an IsWorking flag as dependency
 * properties, so a template can bind to both; its look comes from the default style keyed by its
 * own type.
 */
using System.Windows;

namespace Prirodor.Base.Controls
{
	public class BusyOverlay : System.Windows.Controls.ContentControl
	{
		public static readonly DependencyProperty WorkingContentProperty =
			DependencyProperty.Register(nameof(WorkingContent), typeof(object), typeof(BusyOverlay));

		public static readonly DependencyProperty IsWorkingProperty =
			DependencyProperty.Register(nameof(IsWorking), typeof(bool), typeof(BusyOverlay));

		public object WorkingContent
		{
			get => GetValue(WorkingContentProperty);
			set => SetValue(WorkingContentProperty, value);
		}

		public bool IsWorking
		{
			get => (bool) GetValue(IsWorkingProperty);
			set => SetValue(IsWorkingProperty, value);
		}

		static BusyOverlay()
		{
			// Overriding the default style key makes WPF look up the style keyed by BusyOverlay
			// rather than the ContentControl one.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BusyOverlay),
				new FrameworkPropertyMetadata(typeof(BusyOverlay)));
		}
	}
}
