/*
 * A string tool worker that also exposes an observable collection of class-typed items.
 */
using System.Collections.ObjectModel;

namespace Prirodor.Base.Model
{
    public interface ICollectionStringToolWorker<TItemType> : IStringToolWorker
        where TItemType : class
    {
        ObservableCollection<TItemType> Collection { get; }
    }
}
