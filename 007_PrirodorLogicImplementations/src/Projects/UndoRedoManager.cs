/*
 * Keeps two stacks of undo redo items. Edits reported through AddChange and AddCollectionChange go
 * on the undo stack and empty the redo stack. Undo and Redo replay the top item, select its node
 * and move it to the other stack. Back-to-back changes to the same property of the same object
 * collapse into one item, so one Undo restores the value from before the whole run. While
 * Suspended is true both Add methods ignore changes, and Suspend returns a SuspendUndo that sets
 * that flag and later restores it. PropertyChanged reports changes to CanUndo, CanRedo, Suspended
 * and Processing.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using Prirodor.Base.Model;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Interfaces;
using System.ComponentModel;
using Common;

namespace Prirodor.Logic.Implementations.Projects
{
    /// <summary>
    /// Allows for managing undo and redo operations
    /// </summary>
    [LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
    public sealed class UndoRedoManager : IUndoRedoManager, INotifyPropertyChanged
    {
        /// <summary>
        /// The most recent change is on top; Undo pops from here and Redo pushes back onto it.
        /// </summary>
        private readonly Stack<UndoRedoItem> undoItems;
        /// <summary>
        /// Filled only by Undo; any change recorded while not suspended empties it, so redo never
        /// replays onto a state that has moved on.
        /// </summary>
        private readonly Stack<UndoRedoItem> redoItems;
        /// <summary>
        /// Supplies the selected node stored with each new item, which Undo and Redo later
        /// reselect.
        /// </summary>
        private readonly INavigation navigation;
        private bool suspended;
        private bool processing;

        /// <summary>
        /// Whether undo (can) occur (now)
        /// </summary>
        public bool CanUndo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.undoItems.Count > 0; }
        }

        /// <summary>
        /// Whether redo (can) occur (now)
        /// </summary>
        public bool CanRedo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.redoItems.Count > 0; }
        }

        /// <summary>
        /// Whether undo redo operations are suspended
        /// </summary>
        internal bool Suspended
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.suspended;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The event is raised only when the flag actually flips, so setting the current
                // value again is silent.
                if (value != this.suspended)
                {
                    this.suspended = value;
                    this.Notify("Suspended");
                }
            }
        }

        /// <summary>
        /// Whether processing is currently in progress (undo/redo operations)
        /// </summary>
        public bool Processing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.processing;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                // Same rule as Suspended: notify only on a real change.
                if (value != this.processing)
                {
                    this.processing = value;
                    this.Notify("Processing");
                }
            }
        }

        /// <summary>
        /// Occurs when property has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of UndoRedoManager
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UndoRedoManager(INavigation navigation)
        {
            this.undoItems = new Stack<UndoRedoItem>();
            this.redoItems = new Stack<UndoRedoItem>();
            // Required because every recorded item captures navigation.SelectedNode at the time of
            // the change.
            this.navigation = navigation ?? throw new ArgumentNullException("navigation");
        }

        /// <summary>
        /// Suspends the undo operations, for example while undo operations are occuring
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDisposable Suspend() => new SuspendUndo(this);

        /// <summary>
        /// Adds the changed value
        /// </summary>
        /// <param name="source">Object on which the value has changed</param>
        /// <param name="oldValue">The old value</param>
        /// <param name="newValue">The new value</param>
        /// <param name="propertyName">The name of the changed property</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddChange(object source, object oldValue, object newValue, [CallerMemberName] string propertyName = null)
        {
            // This check comes before argument validation, so while suspended even a null source
            // or a missing name is silently ignored.
            if (this.Suspended)
            {
                return;
            }

            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // When the argument is omitted, CallerMemberName fills in the calling member, so a
            // call from a property setter records that property's name.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullOrEmptyException(nameof(propertyName));
            }

            bool merged = false;

            // Merging happens when the top undo item is a property change with the same source
            // reference and property name. Only its NewValue is replaced and its OldValue is kept.
            // Example: setting Width from 10 to 20, then from 20 to 30, leaves one item with
            // OldValue 10 and NewValue 30, and a single Undo returns Width to 10.
            if (this.undoItems.Count > 0)
            {
                if (this.undoItems.Peek() is PropertyChangedUndoRedoItem undoRedoItem)
                {
                    if (undoRedoItem.Source == source && undoRedoItem.PropertyName == propertyName)
                    {
                        undoRedoItem.NewValue = newValue;

                        merged = true;
                    }
                }
            }

            if (!merged)
            {
                var item = new PropertyChangedUndoRedoItem(this)
                {
                    Source = source,
                    OldValue = oldValue,
                    NewValue = newValue,
                    PropertyName = propertyName,
                    Node = this.navigation.SelectedNode
                };

                this.undoItems.Push(item);
            }

            // Redo history is dropped even when the change merged into an existing item.
            this.redoItems.Clear();

            this.NotifyCanUndoRedo();
        }

        /// <summary>
        /// Adds a collection changed event
        /// </summary>
        /// <param name="source">Object on which the value has changed</param>
        /// <param name="oldItems">The old items</param>
        /// <param name="newItems">The new items</param>
        /// <param name="propertyName">The name of the changed property</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddCollectionChange(object source, IList oldItems, IList newItems, [CallerMemberName] string propertyName = null)
        {
            if (this.Suspended)
            {
                return;
            }

            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullOrEmptyException(nameof(propertyName));
            }

            // Collection changes are never merged; each call pushes its own item holding the old
            // and new item lists.
            var item = new CollectionChangedUndoRedoItem(this)
            {
                Source = source,
                OldItems = oldItems,
                NewItems = newItems,
                PropertyName = propertyName,
                Node = this.navigation.SelectedNode
            };

            this.undoItems.Push(item);

            this.redoItems.Clear();

            this.NotifyCanUndoRedo();
        }

        /// <summary>
        /// Performs an undo operation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Undo()
        {
            // An empty stack makes Undo a no-op instead of letting Pop throw.
            if (!this.CanUndo)
            {
                return;
            }

            UndoRedoItem undoItem = this.undoItems.Pop();

            // Processing stays true while the item writes values back and its node is selected, so
            // subscribers see the replay bracketed by a true and then a false notification.
            this.Processing = true;

            undoItem.Undo();

            this.SelectNode(undoItem);

            this.Processing = false;

            // The item moves to the redo stack only after it has been replayed, so Redo later
            // applies that same item in the other direction.
            this.redoItems.Push(undoItem);

            this.NotifyCanUndoRedo();
        }

        /// <summary>
        /// Performs an redo operation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Redo()
        {
            // An empty redo stack makes Redo a no-op instead of letting Pop throw.
            if (!this.CanRedo)
            {
                return;
            }

            UndoRedoItem redoItem = this.redoItems.Pop();

            this.Processing = true;

            redoItem.Redo();

            this.SelectNode(redoItem);

            this.Processing = false;

            // Pushed back without clearing the redo stack, so several undone steps can be redone
            // in sequence.
            this.undoItems.Push(redoItem);

            this.NotifyCanUndoRedo();
        }

        /// <summary>
        /// Clears all undo and redo history
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Both histories are emptied together, and listeners are told so their undo and redo
            // availability refreshes.
            this.undoItems.Clear();
            this.redoItems.Clear();
            this.NotifyCanUndoRedo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyCanUndoRedo()
        {
            // Both notifications are raised after every stack change, whether or not either count
            // crossed zero.
            this.Notify(() => this.CanUndo);
            this.Notify(() => this.CanRedo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Notify([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call skips raising the event when no handler is attached.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Notify<T>(Expression<Func<T>> propertyExpression) => this.Notify(ReflectionHelper.GetPropertyName(propertyExpression));

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectNode(UndoRedoItem item)
        {
            // Items recorded with no selected node leave the current selection unchanged.
            if (item.Node != null)
            {
                item.Node.IsSelected = true;
            }
        }
    }
}
