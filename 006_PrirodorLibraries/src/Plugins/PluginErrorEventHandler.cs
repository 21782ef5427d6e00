/*
 * Declares the handler signature for plugin error events, which carry PluginErrorEventArgs.
 */
namespace Prirodor.Libraries.Plugins
{
    public delegate void PluginErrorEventHandler(object sender, PluginErrorEventArgs e);
}
