/*
 * A control that shows a VectorIcon scaled by a Stretch mode, with Uniform as the default; how the
 * icon is drawn comes from the default style keyed by this type, which can bind both properties.
 */
using System.Windows;
using System.Windows.Media;

using Prirodor.Base.UI;

namespace Prirodor.Base.Controls
{
	public class VectorImage : System.Windows.Controls.Control
	{
		public static readonly DependencyProperty IconProperty =
			DependencyProperty.Register(nameof(Icon), typeof(VectorIcon),
				typeof(VectorImage));

		public static readonly DependencyProperty StretchProperty =
			DependencyProperty.Register(nameof(Stretch), typeof(Stretch),
				typeof(VectorImage), new PropertyMetadata(Stretch.Uniform));

		public VectorIcon Icon
		{
			get => (VectorIcon) GetValue(IconProperty);
			set => SetValue(IconProperty, value);
		}

		public Stretch Stretch
		{
			get => (Stretch) GetValue(StretchProperty);
			set => SetValue(StretchProperty, value);
		}

		static VectorImage()
		{
			// Without this override the control would keep the base Control style key and would
			// not pick up the VectorImage style.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(VectorImage),
				new FrameworkPropertyMetadata(typeof(VectorImage)));
		}
	}
}
