/*
 * Event data that carries clipboard text together with a WPF window. The text must be non-empty,
 * but the window is stored without any check.
 */
using System;
using System.Windows;
using Common;

namespace Prirodor.Base.App {
    public sealed class ClipboardEventArgs : EventArgs {
        private readonly string clipboardText;
        private readonly Window window;

        public string ClipboardText {
            get { return this.clipboardText; }
        }

        public Window Window {
            get { return this.window; }
        }

        public ClipboardEventArgs(string clipboardText, Window window) {
            // Null and empty text are both rejected, so ClipboardText always has at least one
            // character. Whitespace-only text still passes.
            if (string.IsNullOrEmpty(clipboardText)) {
                throw new ArgumentNullOrEmptyException(
                    "Clipboard text cannot be null or empty.");
            }
            this.clipboardText = clipboardText;
            this.window = window;
        }
    }
}
