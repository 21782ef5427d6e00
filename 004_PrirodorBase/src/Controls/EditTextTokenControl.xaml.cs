/*
 * Editable token control: it binds a text box's Text two-way to the member path, and moves
 * keyboard focus into the box each time the control becomes visible.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Prirodor.Base.Controls
{
	/// <summary>
	/// Interaction logic for EditTextTokenControl.xaml
	/// </summary>
	public partial class EditTextTokenControl
	{
		protected override FrameworkElement ItemElement => _textBox;
		protected override DependencyProperty Property => System.Windows.Controls.TextBox.TextProperty;
		protected override System.Windows.Data.BindingMode BindingMode => System.Windows.Data.BindingMode.TwoWay;

		public EditTextTokenControl()
		{
			InitializeComponent();

			IsVisibleChanged += (c, d) =>
			{
				if ((bool) d.NewValue)
				{
					// Focus is queued at ContextIdle, so it runs only after higher-priority
					// dispatcher work such as layout has finished for the newly shown box.
					Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
						new System.Action(() => _textBox.Focus()));
				}
			};
		}
	}
}
