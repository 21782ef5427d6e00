/*
 * Read-only token control: it binds a text block's Text one way, so changes in the data show in
 * the block but nothing is written back to the source.
 */
using System.Windows;
using System.Windows.Controls;

using Prirodor.Base.UI;

namespace Prirodor.Base.Controls
{
	/// <summary>
	/// Interaction logic for ReadonlyTextTokenControl.xaml
	/// </summary>
	public partial class ReadonlyTextTokenControl
	{
		protected override FrameworkElement ItemElement => _textBlock;
		protected override DependencyProperty Property => System.Windows.Controls.TextBlock.TextProperty;
		protected override System.Windows.Data.BindingMode BindingMode => System.Windows.Data.BindingMode.OneWay;

		public ReadonlyTextTokenControl()
		{
			InitializeComponent();
		}
	}
}
