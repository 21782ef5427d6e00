using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prirodor.Logic.Implementations.Projects
{
    /// <summary>
    /// Suspends undo operations on the given undo redo manager
    /// </summary>
    [LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
    internal sealed class SuspendUndo : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can tell whether this instance turned suspension on, and only then turn
        /// it off.
        /// </summary>
        private readonly UndoRedoManager undoRedoManager;
        private readonly bool suspended;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WasSuspended() => this.suspended;

        /// <summary>
        /// Initializes a new instance of SuspendUndo
        /// </summary>
        /// <param name="undoRedoManager">The undo redo manager</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SuspendUndo(UndoRedoManager undoRedoManager)
        {
            this.undoRedoManager = undoRedoManager ?? throw new ArgumentNullException("undoRedoManager");

            // Captures the state before this scope began; if an outer scope already suspended the
            // manager, this one leaves the flag alone on both entry and dispose, so nested scopes
            // never resume recording early.
            this.suspended = this.undoRedoManager.Suspended;

            if (!this.WasSuspended())
            {
                this.undoRedoManager.Suspended = true;
            }
        }

        /// <summary>
        /// Disposes the instance
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the scope that set the flag clears it, so disposing an inner scope inside an
            // outer one keeps recording paused.
            if (!this.WasSuspended())
            {
                this.undoRedoManager.Suspended = false;
            }
        }
    }
}
