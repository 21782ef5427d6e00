/*
 * Keeps a browser-style history of nodes: a current node plus back and forward stacks, all guarded
 * by one lock. AddChange records a new current node, pushes the old one onto the back stack and
 * discards the forward branch. GoBack and GoForward move nodes between the stacks and raise
 * Navigation before current is reassigned. A node that becomes current through AddChange has its
 * Closed event hooked, so a closed node can be purged from the history. AddChange, the four
 * GoBack/GoForward overloads and Clear end with PropertyChanged for CanGoBack and CanGoForward,
 * followed by Changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Common;
using JetBrains.Annotations;

namespace Prirodor.Base.Model {
	public abstract class BaseNavigationManager<T> : INotifyPropertyChanged
		where T : class, IClosed {
		/// <summary>
		/// Monitor locks are reentrant, so the nested locks in Subscribe, Unsubscribe and
		/// Normalize, taken while a public method already holds this one, do not deadlock.
		/// </summary>
		private readonly object updateSync = new object();

		private readonly Stack<T> backHistory = new Stack<T>();
		private readonly Stack<T> forwardHistory = new Stack<T>();
		/// <summary>
		/// Nodes whose Closed event is hooked to NodeRemoved. Subscribe throws if the node is
		/// already listed, and Unsubscribe throws if it is not.
		/// </summary>
		private readonly List<T> subscriptions = new List<T>();

		private T current;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected BaseNavigationManager() {}

		public bool CanGoBack {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return backHistory.Count > 0; }
		}

		public bool CanGoForward {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return forwardHistory.Count > 0; }
		}

		/// <summary>
		/// Stack.ToArray returns the most recent entry first, so entry i here is the one GoBack(i)
		/// makes current.
		/// </summary>
		public T[] BackHistory {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return backHistory.ToArray(); }
		}

		public T[] ForwardHistory {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return forwardHistory.ToArray(); }
		}

		internal T[] Subscriptions {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return subscriptions.ToArray(); }
		}

		public event EventHandler Changed;

		public event NavigationEventHandler<T> Navigation;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddChange(T node) {
			if (node == null) {
				throw new ArgumentNullException("node");
			}

			lock (updateSync) {
				// Passing a node equal to the current one does nothing: there is no history push
				// and no event.
				if (!(current != null && object.Equals(current, node))) {
					if (current != null) {
						backHistory.Push(current);
					}

					current = node;

					// This guard is needed because Subscribe throws for a node that is already
					// subscribed, for example one that is revisited.
					if (!subscriptions.Contains(node)) {
						Subscribe(current);
					}

					// A new entry drops the forward branch, as in a browser.
					Normalize();
					AnnounceChanges();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GoBack() {
			lock (updateSync) {
				if (!CanGoBack) {
					return;
				}

				T node = backHistory.Pop();
				// Navigation handlers run inside the lock and still see the old Current.
				AnnounceNavigation(node);

				if (current != null) {
					forwardHistory.Push(current);
				}
				current = node;
				AnnounceChanges();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GoBack(int index) {
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index");
			}
			lock (updateSync) {
				if (!CanGoBack) {
					return;
				}

				if (current != null) {
					forwardHistory.Push(current);
				}

				var node = default(T);
				// Example: the back stack holds D (top), C, B and current is E; with index 1, E
				// goes onto the forward stack, D is popped and pushed forward, and C becomes
				// current, leaving ForwardHistory as D, E. The index must be below the back stack
				// count, otherwise Pop throws InvalidOperationException.
				for (int i = 0; i <= index; i++) {
					node = backHistory.Pop();
					if (i != index) {
						forwardHistory.Push(node);
					}
				}

				AnnounceNavigation(node);

				current = node;
				AnnounceChanges();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GoForward() {
			lock (updateSync) {
				if (!CanGoForward) {
					return;
				}

				T node = forwardHistory.Pop();
				AnnounceNavigation(node);
				if (current != null) {
					backHistory.Push(current);
				}
				current = node;
				AnnounceChanges();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GoForward(int index) {
			if (index < 0) {
				throw new ArgumentOutOfRangeException("index");
			}
			lock (updateSync) {
				if (!CanGoForward) {
					return;
				}

				if (current != null) {
					backHistory.Push(current);
				}

				var node = default(T);
				// This mirrors GoBack(int): skipped entries go onto the back stack, and index 0
				// behaves like GoForward().
				for (int i = 0; i <= index; i++) {
					node = forwardHistory.Pop();
					if (i != index) {
						backHistory.Push(node);
					}
				}

				AnnounceNavigation(node);

				current = node;
				AnnounceChanges();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear() {
			lock (updateSync) {
				// Current may be null and a node can sit in several places, so nulls are filtered
				// out and duplicates removed so each node is unsubscribed once.
				foreach (var node in new[] {current}.Concat(backHistory).Concat(forwardHistory).Distinct().Where(i => i != null).ToArray()) {
					Unsubscribe(node);
				}

				current = default(T);
				backHistory.Clear();
				forwardHistory.Clear();

				AnnounceChanges();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Subscribe(T nodeToSubscribe) {
			if (subscriptions.Contains(nodeToSubscribe)) {
				throw new InvalidOperationException();
			}
			lock (updateSync) {
				subscriptions.Add(nodeToSubscribe);
				nodeToSubscribe.Closed += NodeRemoved;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Normalize() {
			lock (updateSync) {
				foreach (var node in forwardHistory) {
					// Forward nodes that are still current or remain in the back history keep
					// their subscription because they stay reachable.
					if (!ReferenceEquals(current, node) && !backHistory.Contains(node)) {
						Unsubscribe(node);
					}
				}
				forwardHistory.Clear();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Unsubscribe(T nodeToUnsubscribe) {
			if (!subscriptions.Contains(nodeToUnsubscribe)) {
				throw new InvalidOperationException();
			}
			lock (updateSync) {
				subscriptions.Remove(nodeToUnsubscribe);
				nodeToUnsubscribe.Closed -= NodeRemoved;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NodeRemoved(object sender, EventArgs e) {
			lock (updateSync) {
				var node = (T) sender;
				backHistory.Remove(node);
				forwardHistory.Remove(node);
				if (Equals(current, node)) {
					current = default(T);
				}
				Unsubscribe(node);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AnnounceChanges() {
			OnPropertyChanged(() => CanGoBack);
			OnPropertyChanged(() => CanGoForward);

			var h = Changed;
			if (h != null) {
				h(this, EventArgs.Empty);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null) {
			var h = PropertyChanged;
			if (h != null) {
				h(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged<TProperty>(System.Linq.Expressions.Expression<Func<TProperty>> property) {
			OnPropertyChanged(ReflectionHelper.GetPropertyName(property));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AnnounceNavigation(T nodeToNavigate) {
			var h = Navigation;
			if (h != null) {
				h(this, new NavigationEventArgs<T>(nodeToNavigate));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Current has no PropertyChanged notification of its own; its changes are signalled only
		/// through Changed and Navigation.
		/// </summary>
		internal T Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return current; }
		}
	}
}
