/*
 * An image button with an active state: when IsActive turns on, it saves the current icon and
 * tooltip and shows ActiveSource and ActiveToolTip instead; when it turns off, it restores the
 * saved pair.
 */
using System.Windows;

using Prirodor.Base.UI;

namespace Prirodor.Base.Controls
{
	public class ToggleImageButton : ImageButton
	{
		public static readonly DependencyProperty IsActiveProperty =
			DependencyProperty.Register("IsActive", typeof(bool), typeof(ToggleImageButton),
				new PropertyMetadata(false, IsActiveChanged));

		public static readonly DependencyProperty ActiveSourceProperty =
			DependencyProperty.Register("ActiveSource", typeof(VectorIcon), typeof(ToggleImageButton),
				new FrameworkPropertyMetadata(VectorIcon.About,
					FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
					ActiveSourceChanged));

		public static readonly DependencyProperty ActiveToolTipProperty =
			DependencyProperty.Register("ActiveToolTip", typeof(object), typeof(ToggleImageButton));

		/// <summary>
		/// Icon saved when the button became active; null until the first activation.
		/// </summary>
		private VectorIcon? _source;
		/// <summary>
		/// Tooltip saved together with _source and put back on deactivation.
		/// </summary>
		private object _toolTip;

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ToggleImageButton"/> is active.
		/// </summary>
		public bool IsActive
		{
			get => (bool) GetValue(IsActiveProperty);
			set => SetValue(IsActiveProperty, value);
		}

		/// <summary>
		/// Gets or sets the active source.
		/// </summary>
		public VectorIcon ActiveSource
		{
			get => (VectorIcon) GetValue(ActiveSourceProperty);
			set => SetValue(ActiveSourceProperty, value);
		}

		public object ActiveToolTip
		{
			get => GetValue(ActiveToolTipProperty);
			set => SetValue(ActiveToolTipProperty, value);
		}

		private static void IsActiveChanged(DependencyObject c, DependencyPropertyChangedEventArgs d)
		{
			((ToggleImageButton) c).SwitchActiveState();
		}

		/// <summary>
		/// The property system calls this only when IsActive really changes, and IsActive starts
		/// false, so every deactivation follows an activation that filled _source. An icon or
		/// tooltip set while active is replaced by the saved one when the button turns off.
		/// </summary>
		private void SwitchActiveState()
		{
			if (IsActive)
			{
				_source = Icon;
				Icon = ActiveSource;
				_toolTip = ToolTip;
				ToolTip = ActiveToolTip;
			}
			else
			{
				Icon = _source.Value;
				ToolTip = _toolTip;
			}
		}

		private static void ActiveSourceChanged(DependencyObject c, DependencyPropertyChangedEventArgs d)
		{
		}
	}
}
