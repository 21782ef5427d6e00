/*
 * Describes a URL input control with validation state, history, clipboard and status operations.
 */
using System;

namespace Prirodor.Base.UI {
    public interface IUrlInput {
        UrlInputType InputType { get; }
        bool IsValid { get; }
        string ValidationError { get; }

        void CancelClipboard();
        void AddToHistory();
        void RemoveFromHistory();
        void ClearStatus();
        void SetStatus(bool success, string label, string description);
    }

    /// <summary>
    /// UrlOrPath is 3, setting both the Url and Path bits, so a test for either flag succeeds on
    /// it.
    /// </summary>
    [Flags]
    public enum UrlInputType {
        None = 0,
        Url = 1,
        Path = 2,
        HostnameOrIp = 4,
        UrlOrPath = Url | Path
    }
}
