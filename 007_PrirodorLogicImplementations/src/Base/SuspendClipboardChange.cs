/*
 * Sets AppHub.SuspendClipboard to true when constructed and back to false on Dispose, so a using
 * block marks the span during which the flag is raised.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Prirodor.Logic.Implementations.Base
{
    /// <summary>
    /// Can be used to suspend clipboard change event. Use with using.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    internal sealed class SuspendClipboardChange : IDisposable
    {
        #region Fields

        private readonly AppHub appHub;

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SuspendClipboardChange(AppHub appHub)
		{
            // The null check runs before the flag is set, so a failed construction leaves the flag
            // untouched.
            this.appHub = appHub ?? throw new ArgumentNullException("appHub");

            this.appHub.SuspendClipboard = true;
		}

		#endregion

		#region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // The flag is written false unconditionally, so if two instances overlap, the first
            // one disposed clears the flag for both.
            appHub.SuspendClipboard = false;
        }

        #endregion
    }
}
