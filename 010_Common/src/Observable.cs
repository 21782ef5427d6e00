/*
 * An ObservableCollection whose collection-changed notifications can be switched off through
 * SuspendedNotifications. Listeners can later be told to re-read everything with a single Reset
 * raised by InvokeCollectionChanged.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System;

namespace Common
{
    [Serializable]
    public class Observable<TType>: ObservableCollection<TType>
    {
        private bool suspendedNotifications;

        public bool SuspendedNotifications
        {
            get
            {
                return suspendedNotifications;
            }
            set 
            { 
                if  (value != suspendedNotifications) 
                {
                    suspendedNotifications = value;
                    // PropertyChanged for the flag itself is still raised, because only collection
                    // notifications are filtered.
                    this.OnPropertyChanged("SuspendedNotifications");
                }
            }
        }

        public virtual void InvokeCollectionChanged()
        {
            // This calls the base method directly, so the Reset goes out even while notifications
            // are suspended, for example after a batch of silent edits.
            base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // While suspended, every add, remove, replace and move notification is dropped, not
            // queued.
            if(!SuspendedNotifications)
            {
                base.OnCollectionChanged(e);
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (!SuspendedNotifications)
            {
                InvokeCollectionChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));            
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
        {
            OnPropertyChanged(ReflectionHelper.GetPropertyName<T>(selectorExpression));            
        }
    }
}
