/*
 * Event data for BaseNavigationManager.Navigation, carrying the node being navigated to; the
 * constructor rejects null.
 */
using System;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model {
	public sealed class NavigationEventArgs<T> : EventArgs
		where T : class, IClosed {
		private readonly T node;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavigationEventArgs(T node) {
			if (node == null) {
				throw new ArgumentNullException("node");
			}
			this.node = node;
		}

		public T Node {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return node; }
		}
	}
}
