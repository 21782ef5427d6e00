/*
 * Checks an update URL for availability and reports update info plus error and unavailable-service
 * flags through out parameters. It also tracks the time of the last check and expiry.
 */
using System;

namespace Prirodor.Base.Updates {
    public interface IUpdater {
        DateTime? GetLastUpdateCheck();
        bool CanUpdate(string checkUrl, bool invokedByUser, out UpdateInfo info, out bool error, out bool serviceUnavailable);
        string GenerateDownloadFilePath(string updateFileExtension);
        void SetUpdateCheck();
        bool IsExpired();
        void Expire();
    }
}
