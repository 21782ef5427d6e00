using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// An object that reports its own value and collection edits.
    /// </summary>
    public interface IChangeTracker
    {
        event ValueChangeTrackerEventHandler ValueChangeTracker;
        event CollectionChangeTrackerEventHandler CollectionChangeTracker;
    }
}
