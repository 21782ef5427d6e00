/*
 * A text block preset for error messages: dark red italic text, wrapped, centred, with a 20-unit
 * margin on every side.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Prirodor.Base.Controls
{
	public class ErrorControl : System.Windows.Controls.TextBlock
	{
		public ErrorControl()
		{
			Foreground = Brushes.DarkRed;
			FontStyle = FontStyles.Italic;
			TextWrapping = TextWrapping.Wrap;
			HorizontalAlignment = HorizontalAlignment.Center;
			Margin = new Thickness(20);
		}
	}
}
