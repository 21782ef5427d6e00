/*
 * Declares the handler signature for events that carry CollectionChangeTrackerEventArgs.
 */
namespace Prirodor.Libraries.Projects
{
    public delegate void CollectionChangeTrackerEventHandler(object sender, CollectionChangeTrackerEventArgs e);
}
