namespace Prirodor.UI.Controls
{
	/// <summary>
	/// Handles a quick-access request raised by the site page quick access controls.
	/// </summary>
	public delegate void QuickAccessRoutedEventHandler(object sender, QuickAccessRoutedEventArgs e);
}
