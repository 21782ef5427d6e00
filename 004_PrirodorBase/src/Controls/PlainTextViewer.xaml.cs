/*
 * A XAML-defined view whose Text is a dependency property, so a string can be bound to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Base.Controls
{
	/// <summary>
	/// Interaction logic for PlainTextViewer.xaml
	/// </summary>
	public partial class PlainTextViewer
	{
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register(nameof(Text), typeof(string), typeof(PlainTextViewer));

		public string Text
		{
			// The "as" cast returns null rather than throwing when no string value is set.
			get => GetValue(TextProperty) as string;
			set => SetValue(TextProperty, value);
		}

		public PlainTextViewer()
		{
			InitializeComponent();
		}
	}
}
