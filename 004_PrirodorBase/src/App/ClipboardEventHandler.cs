/*
 * Delegate type for events that pass a sender and ClipboardEventArgs.
 */
using Prirodor.Base.AnalysisBase;

namespace Prirodor.Base.App
{
    public delegate void ClipboardEventHandler(object sender, ClipboardEventArgs e);
}
