/*
 * Forwards subscribe, unsubscribe and raise calls to a single WeakEventSource of
 * WeakEventHandler<TEventArgs>. TEventArgs must be a reference type.
 */
using System;

namespace DevComponents.WPF.Controls
{
    public class WeakEvent<TEventArgs> where TEventArgs : class
    {
        public void FireEvent(object sender, TEventArgs args) => _weakEventSource.Raise(sender, args);

        public void AddHandler(WeakEventHandler<TEventArgs> handler) => _weakEventSource.Subscribe(handler);

        public void RemoveHandler(WeakEventHandler<TEventArgs> handler) => _weakEventSource.Unsubscribe(handler);

        /// <summary>
        /// Created once per instance and never reassigned, so all three methods share one
        /// subscriber list.
        /// </summary>
        readonly WeakEventSource<WeakEventHandler<TEventArgs>> _weakEventSource = new WeakEventSource<WeakEventHandler<TEventArgs>>();
    }
}
