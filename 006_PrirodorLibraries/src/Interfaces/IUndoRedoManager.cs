/*
 * Declares an undo and redo history of property and collection changes, each recorded with its
 * source object and its old and new values.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Interfaces
{
    public interface IUndoRedoManager
    {
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool Processing { get; }

        IDisposable Suspend();
        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name when the argument is
        /// left out.
        /// </summary>
        void AddChange(object source, object oldValue, object newValue, [CallerMemberName] string propertyName = null);
        void AddCollectionChange(object source, IList oldItems, IList newItems, [CallerMemberName] string propertyName = null);
        void Undo();
        void Redo();
        void Clear();
    }
}
