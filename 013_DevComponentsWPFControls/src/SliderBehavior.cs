using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
	/// <summary>
	/// Implements advanced Slider control behaviors.
	/// </summary>
	public static class SliderBehavior
	{
		/// <summary>
		/// Identifies the <i>IsMoveToPointEnabled</i> attached property.
		/// </summary>
		public static readonly DependencyProperty IsMoveToPointEnabledProperty = DependencyProperty.RegisterAttached("IsMoveToPointEnabled", typeof(bool), typeof(SliderBehavior), new UIPropertyMetadata(false, (s, e) =>
		{
			var slider = (Slider)s;
			if((bool)e.NewValue == true)
				slider.PreviewMouseDown += Slider_PreviewMouseDown;
			else
				slider.PreviewMouseDown -= Slider_PreviewMouseDown;
		}));
		/// <summary>
		/// Gets the value of the <see cref="IsMoveToPointEnabledProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The object whose property value is returned.</param>
		/// <returns>The value of the <see cref="IsMoveToPointEnabledProperty"/> attached property for the specified object.</returns>
		public static bool GetIsMoveToPointEnabled(Slider obj)
		{
			return (bool)obj.GetValue(IsMoveToPointEnabledProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="IsMoveToPointEnabledProperty"/> attached property.
		/// </summary>
		/// <param name="value">The value to assign to the <see cref="IsMoveToPointEnabledProperty"/> attached property of the specified object.</param>
		/// <param name="obj">The object to which the <see cref="IsMoveToPointEnabledProperty"/> attached property is written.</param>
		public static void SetIsMoveToPointEnabled(Slider obj, bool value)
		{
			obj.SetValue(IsMoveToPointEnabledProperty, value);
		}

		/// <summary>
		/// Jumps the value to the pressed point, then keeps tracking the pointer while the button
		/// is held.
		/// </summary>
		private static void Slider_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			// ignore thumb since it handles the drag
			if(((DependencyObject)e.OriginalSource).GetVisualParent<Thumb>(null, true, false) != null)
				return;

			// center thumb to mouse position (needed if slider is too small so that the thumb doesn't stick
			// out outside the actual slider's range
			var slider = (Slider)sender;
			var position = e.GetPosition(slider);
			SetSliderValueFromMousePosition(slider, position);

			// need to capture mouse here else the slider will stop tracking and the users will have to
			// move the mouse to interact with thumb
			if(slider.CaptureMouse())
			{
                slider.MouseMove += HandleSliderMouseMove;
                slider.MouseUp += HandleSliderMouseUp;
                slider.LostMouseCapture += HandleSliderLostMouseCapture;
			}
		}

	    private static void HandleSliderLostMouseCapture(object sender, MouseEventArgs e)
	    {
	        var slider = (Slider) sender;
	        slider.MouseMove -= HandleSliderMouseMove;
	        slider.MouseUp -= HandleSliderMouseUp;
	        slider.LostMouseCapture -= HandleSliderLostMouseCapture;
	    }

	    private static void HandleSliderMouseMove(object sender, MouseEventArgs e)
	    {
	        var slider = (Slider) sender;
	        SetSliderValueFromMousePosition(slider, e.GetPosition(slider));
	    }

	    private static void HandleSliderMouseUp(object sender, MouseButtonEventArgs e)
	    {
	        var slider = (Slider) sender;
	        slider.ReleaseMouseCapture();
	        slider.MouseMove -= HandleSliderMouseMove;
            slider.MouseUp -= HandleSliderMouseUp;
            slider.LostMouseCapture -= HandleSliderLostMouseCapture;
	    }

	    /// <summary>
	    /// Maps the pointer proportionally across the size minus borders. Example: range 0–100,
	    /// width 210 with 5-pixel borders on both sides, X = 100 gives 100 × 100 / 200 = 50.
	    /// </summary>
	    private static void SetSliderValueFromMousePosition(Slider slider, Point pos)
		{
			if(slider.Orientation == System.Windows.Controls.Orientation.Horizontal)
			{
				var value = (slider.Maximum - slider.Minimum) * pos.X / (slider.ActualWidth - slider.BorderThickness.Left - slider.BorderThickness.Right);
				if(slider.IsDirectionReversed)
					value = slider.Maximum - slider.Minimum - value;
				slider.Value = slider.Minimum + value;
			}
			else
			{
				// Y grows downward, so unless the direction is reversed the result is flipped: Y =
				// 0 gives Maximum − Minimum.
				var value = (slider.Maximum - slider.Minimum) * pos.Y / (slider.ActualHeight - slider.BorderThickness.Top - slider.BorderThickness.Bottom);
				if(!slider.IsDirectionReversed)
					value = slider.Maximum - slider.Minimum - value;
				slider.Value = slider.Minimum + value;
			}
		}
	}
}
