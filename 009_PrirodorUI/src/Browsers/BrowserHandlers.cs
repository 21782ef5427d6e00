using CefSharp;

namespace Prirodor.UI.Browsers
{
	/// <summary>
	/// The browser's context menu handler; the menu is the browser's own.
	/// </summary>
	public class BrowserContextMenuHandler : IContextMenuHandler
	{
	}

	/// <summary>
	/// The browser's request handler; requests go through unchanged.
	/// </summary>
	public class RequestHandler : IRequestHandler
	{
	}
}
