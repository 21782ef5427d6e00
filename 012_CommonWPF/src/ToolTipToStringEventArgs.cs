/*
 * Carries an item and a settable string, so an event handler can supply the tooltip text for that
 * item.
 */
using System;
using JetBrains.Annotations;

namespace Common.WPF
{
    public class ToolTipToStringEventArgs : EventArgs
    {
        [NotNull]
        public object Item { get; }

        public string Text { get; set; }

        /// <exception cref="ArgumentNullException"><paramref name="item"/> is <see langword="null"/>.</exception>
        public ToolTipToStringEventArgs([NotNull] object item) {
            // Item is checked for null at construction.
            Item = item ?? throw new ArgumentNullException(nameof(item));
        }
    }
}
