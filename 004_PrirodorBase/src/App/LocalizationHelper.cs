/*
 * Builds localized user-facing messages by putting a name into format strings from CommonResources
 * through TextHelper.StringFormat. Every method first rejects a null, empty or whitespace name
 * with ArgumentNullOrWhiteSpaceException, so callers must pass a real label. The worker
 * notification chooses one of three resource strings by finish status. Each validation message
 * maps to one fixed resource.
 */
namespace Prirodor.Base.App
{
    using System;
    using System.Runtime.CompilerServices;

    public static class LocalizationHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string WorkerFinishNotification(string name, Prirodor.Base.Model.WorkerFinishStatus status)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("name");
            }
            // Stays null only until the switch assigns it, because every status without a case
            // throws first, so formatting never receives a null format string.
            string str = null;
            switch (status)
            {
                case Prirodor.Base.Model.WorkerFinishStatus.Failed:
                    str = Common.Res.CommonResources.Notification_WorkerFailed;
                    break;

                case Prirodor.Base.Model.WorkerFinishStatus.Completed:
                    str = Common.Res.CommonResources.Notification_WorkerCompleted;
                    break;

                case Prirodor.Base.Model.WorkerFinishStatus.Canceled:
                    str = Common.Res.CommonResources.Notification_WorkerCanceled;
                    break;

                default:
                    // Any status other than Failed, Completed or Canceled ends here, including an
                    // integer cast to the enum that names no member, instead of producing a
                    // message with no text.
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
            // The worker name fills the placeholder of the chosen resource string; for a worker
            // named "Backup" that completed, the completed notification text is returned with
            // "Backup" inserted.
            return Common.TextHelper.StringFormat(str, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IsRequired(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("name");
            }
            // The field's display name becomes the argument of the required-field message, the
            // same pattern every validator below follows.
            return Common.TextHelper.StringFormat(Common.Res.CommonResources.Error_IsRequired, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AreRequired(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("name");
            }
            // Differs from IsRequired only in the resource string it formats.
            return Common.TextHelper.StringFormat(Common.Res.CommonResources.Error_AreRequired, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InvalidUrl(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("name");
            }
            // Only the message text is built here; the URL itself is neither received nor checked.
            return Common.TextHelper.StringFormat(Common.Res.CommonResources.Error_InvalidUrl, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InvalidUrlOrFilePath(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("name");
            }
            return Common.TextHelper.StringFormat(Common.Res.CommonResources.Error_InvalidUrlOrFilePath, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InvalidFilePath(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("name");
            }
            return Common.TextHelper.StringFormat(Common.Res.CommonResources.Error_InvalidFilePath, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InvalidHostnameOrIp(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("name");
            }
            // Like the other validators, the result depends on the current resource culture, so
            // the same name can give different text per language.
            return Common.TextHelper.StringFormat(Common.Res.CommonResources.Error_InvalidHostnameOrIp, name);
        }
    }
}
