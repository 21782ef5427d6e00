/*
 * Event handler signature carrying the sender and a ClipboardTextEventArgs.
 */
using System.Windows;

namespace Prirodor.Base.Controls
{
    public delegate void ClipboardTextEventHandler(object sender, ClipboardTextEventArgs e);
}
