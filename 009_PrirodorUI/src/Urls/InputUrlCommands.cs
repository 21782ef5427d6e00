/*
 * Creates four routed UI commands once, in a static constructor. Bindings and handlers that refer
 * to these fields all share the same instances.
 */
#region

using System.Windows.Input;

#endregion

namespace Prirodor.UI.Urls
{
	public static class InputUrlCommands
	{
		public static readonly RoutedUICommand Start;
		public static readonly RoutedUICommand Stop;
		public static readonly RoutedUICommand Append;
		public static readonly RoutedUICommand ChangeToTextInput;

		static InputUrlCommands()
		{
			Start = new RoutedUICommand("Start", "Start", typeof(InputUrlCommands));
			Stop = new RoutedUICommand("Stop", "Stop", typeof(InputUrlCommands));
			Append = new RoutedUICommand("Append", "Append", typeof(InputUrlCommands));
			// The name and text used here differ from the field name.
			ChangeToTextInput = new RoutedUICommand("ChangeTextToInput", "ChangeTextToInput", typeof(InputUrlCommands));
		}
	}
}
