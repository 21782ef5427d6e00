/*
 * SortDescriptionCollection that publishes its own CollectionChanged event so that notifications
 * can be postponed. The constructor subscribes to the base event. While a
 * DeferCollectinChangedHelper from DeferCollectionChanged is pending, changes are stored in it.
 * Disposing the helper passes the stored args to OnCollectionChanged, which clears the helper and
 * raises the new event once. IsCollectionChanging reports whether such a deferral is pending.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    internal class DeferableSortDescriptionCollection : SortDescriptionCollection, INotifyCollectionChanged, IDeferCollectionChanged
    {
        #region Events

        /// <summary>
        /// Because the class re-declares INotifyCollectionChanged, subscribers through that
        /// interface get this event and not the base one.
        /// </summary>
        public new event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion

        #region Constructors

        public DeferableSortDescriptionCollection()
        {
            base.CollectionChanged += (s, e) =>
            {
                if (_DeferHelper != null)
                {
                    _DeferHelper.OnUnderlyingCollectionChanged(e);
                }
                else
                {
                    ((IDeferCollectionChanged)this).OnCollectionChanged(e);
                }
            };
        }

        #endregion

        #region Public Methods

        public IDisposable DeferCollectionChanged()
        {
            // Repeated calls during one deferral return the same helper, so the first Dispose ends
            // the deferral.
            return _DeferHelper ?? (_DeferHelper = new DeferCollectinChangedHelper(this));
        }

        public bool IsCollectionChanging
        {
            get { return _DeferHelper != null; }
        }

        #endregion

        #region Implementation / Data

        private DeferCollectinChangedHelper _DeferHelper;

        void IDeferCollectionChanged.OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // The helper is cleared first so the deferral ends even when nothing changed; null
            // args mean no change was recorded.
            _DeferHelper = null;
            if (args == null)
            {
                return;
            }

            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion
    }

    internal class DeferCollectinChangedHelper : IDisposable
    {
        private readonly IDeferCollectionChanged _Collection;
        private NotifyCollectionChangedEventArgs _EventArgs;

        public DeferCollectinChangedHelper(IDeferCollectionChanged collection)
        {
            _Collection = collection;
        }

        public void OnUnderlyingCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // The first change is kept as it is; any further change during the deferral turns the
            // stored args into Reset.
            if (_EventArgs == null)
            {
                _EventArgs = args;
                return;
            }

            _EventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
        }

        public void Dispose()
        {
            // Passes null when nothing changed, and the collection then only ends the deferral.
            _Collection.OnCollectionChanged(_EventArgs);
        }
    }
}
