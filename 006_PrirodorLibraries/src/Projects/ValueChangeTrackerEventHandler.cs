/*
 * Declares the handler signature for events that carry ValueChangeTrackerEventArgs.
 */
namespace Prirodor.Libraries.Projects
{
    public delegate void ValueChangeTrackerEventHandler(object sender, ValueChangeTrackerEventArgs e);
}
