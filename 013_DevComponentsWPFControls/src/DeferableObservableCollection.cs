/*
 * ObservableCollection that can hold back its CollectionChanged notifications while a batch of
 * edits runs. DeferCollectionChanged and SupressCollectionChanged both return the one pending
 * worker, which collects every notification raised in the meantime. Disposing the worker ends the
 * deferral and replays a single event, or drops it when suppression was requested.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DevComponents.WPF.Controls
{
    internal class DeferableObservableCollection<T> : ObservableCollection<T>
    {
        #region Public Implementation

        public IDisposable DeferCollectionChanged()
        {
            // Starting a deferral while one is pending joins the pending one.
            if (_DeferCollectionChangedWorker == null)
            {
                _DeferCollectionChangedWorker = new DeferCollectionChangedWorker(this);
            }
            return _DeferCollectionChangedWorker;
        }

        public IDisposable SupressCollectionChanged()
        {
            if (_DeferCollectionChangedWorker == null)
            {
                _DeferCollectionChangedWorker = new DeferCollectionChangedWorker(this);
            }
            // Suppression sticks to the pending worker, so a later DeferCollectionChanged call in
            // the same batch still discards the final event.
            _DeferCollectionChangedWorker.SupressCollectionChanged = true;
            return _DeferCollectionChangedWorker;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // While a worker is pending, each change goes to it instead of to the base, which
            // would notify listeners.
            if (_DeferCollectionChangedWorker != null)
            {
                _DeferCollectionChangedWorker.OnCollectionChanged(e);
                return;
            }
            base.OnCollectionChanged(e);
        }

        #endregion

        #region Private Members

        private DeferCollectionChangedWorker _DeferCollectionChangedWorker;

        #endregion

        #region Nested Classes

        private class DeferCollectionChangedWorker : IDisposable
        {
            #region Constructor and Destructor

            public DeferCollectionChangedWorker(DeferableObservableCollection<T> collection)
            {
                _Collection = collection;
            }

            #endregion

            #region Public Implementation

            public bool SupressCollectionChanged { get; set; }

            public void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
            {
                // A single change is replayed as it is; a second or later change collapses to
                // Reset, because one args object cannot describe several actions. For example, two
                // Adds are replayed as one Reset.
                _Args = _Args == null ? e : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            }

            /// <summary>
            /// Releases all resources used by this object.
            /// </summary>
            public void Dispose()
            {
                // Disposing a second time, or disposing a worker that is no longer pending, does
                // nothing because the collection no longer points to it.
                if (_Collection._DeferCollectionChangedWorker != this)
                    return;

                // The field is cleared before replaying, so the replayed event passes through
                // OnCollectionChanged to the base instead of back into this worker.
                _Collection._DeferCollectionChangedWorker = null;

                if (_Args != null && !SupressCollectionChanged)
                {
                    _Collection.OnCollectionChanged(_Args);
                }
            }

            #endregion

            #region Private Members

            private readonly DeferableObservableCollection<T> _Collection;
            private NotifyCollectionChangedEventArgs _Args;

            #endregion
        }

        #endregion
    }
}
