using System;

namespace Prirodor.Base.App
{
    /// <summary>
    /// Last-resort logger used for crashes.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs a crash
        /// </summary>
        /// <param name="exception">The exception that has occured</param>
        void LogCrash(Exception exception);
    }
}
