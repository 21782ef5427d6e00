using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Provides various advanced behaviors for ToggleButton control.
	/// </summary>
	public static class ToggleButtonBehavior
	{
		/// <summary>
		/// Identifies the <i>InterceptClick</i> attached property.
		/// </summary>
		public static readonly DependencyProperty InterceptClickProperty = DependencyProperty.RegisterAttached("InterceptClick", typeof(bool), typeof(ToggleButtonBehavior), new UIPropertyMetadata(false, (s, e) =>
		{
			var tb = (ToggleButton)s;
			if((bool)e.NewValue)
				tb.PreviewMouseLeftButtonDown += ToggleButton_PreviewMouseLeftButtonDown;
			else
				tb.PreviewMouseLeftButtonDown -= ToggleButton_PreviewMouseLeftButtonDown;
		}));
		/// <summary>
		/// Gets the value of the <see cref="InterceptClickProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="InterceptClickProperty"/> attached property for the specified object.</returns>
		public static bool GetInterceptClick(ToggleButton obj)
		{
			return (bool)obj.GetValue(InterceptClickProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="InterceptClickProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="InterceptClickProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="InterceptClickProperty"/> attached property is written.</param>
		public static void SetInterceptClick(ToggleButton obj, bool value)
		{
			obj.SetValue(InterceptClickProperty, value);
		}

		/// <summary>
		/// Toggles on press rather than on release. Marking the event handled keeps the button's
		/// own click from toggling it back. When IsChecked is null, negating it leaves null.
		/// </summary>
		private static void ToggleButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var tb = (ToggleButton)sender;
			tb.IsChecked = !tb.IsChecked;
			e.Handled = true;
		}
	}
}
