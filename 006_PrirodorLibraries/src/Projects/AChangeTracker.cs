/*
 * Base class for objects that report their own changes through two events, one for single values
 * and one for collections. Subclasses call TrackChange or TrackCollectionChange, typically from a
 * property setter, so the caller's member name becomes the property name. The On… methods take an
 * existing args object and raise it again from this tracker. No state is kept beyond the two
 * subscriber lists.
 */
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.Libraries.Projects
{
    public abstract class AChangeTracker : IChangeTracker
    {
        public event ValueChangeTrackerEventHandler ValueChangeTracker;
        public event CollectionChangeTrackerEventHandler CollectionChangeTracker;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnCollectionChangeTracker(object sender, CollectionChangeTrackerEventArgs e)
        {
            this.TrackCollectionChange(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnValueChangeTracker(object sender, ValueChangeTrackerEventArgs e)
        {
            this.TrackChange(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void TrackChange(object oldValue, object newValue, [CallerMemberName] string propertyName = null)
        {
            this.ValueChangeTracker?.Invoke(this, new ValueChangeTrackerEventArgs(this, oldValue, newValue, propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void TrackChange(ValueChangeTrackerEventArgs e)
        {
            this.ValueChangeTracker?.Invoke(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void TrackCollectionChange(System.Collections.IList oldItems, System.Collections.IList newItems, [CallerMemberName] string propertyName = null)
        {
            this.CollectionChangeTracker?.Invoke(this, new CollectionChangeTrackerEventArgs(this, oldItems, newItems, propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void TrackCollectionChange(CollectionChangeTrackerEventArgs e)
        {
            this.CollectionChangeTracker?.Invoke(this, e);
        }
    }
}
