/*
 * Writes an exception report to a timestamped text file in the storage provider's "logs" location.
 * LogCrash ignores a null exception, builds the path from the current local time, formats the
 * exception with AppHelper.Output and writes the text. Write errors are discarded, so the method
 * does not throw when the write fails.
 */
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Common;
using System;
using System.Runtime.CompilerServices;
using System.IO;

namespace Prirodor.Logic.Implementations.Core
{
    public class Logger : ILogger
    {
        private readonly IStorageProvider _storageProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Logger(IStorageProvider storageProvider)
        {
            _storageProvider = storageProvider ?? throw new ArgumentNullException("storageProvider");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogCrash(Exception exception)
        {
            if (exception == null)
            {
                return;
            }
            // The name has second resolution, so a crash at 14:05:09 gives a name ending
            // "___14-05-09.txt". Two crashes in the same second share one path, and
            // File.WriteAllText replaces the first report with the second.
            string filePath = _storageProvider.GetFilePath(string.Format("CrashReport_{0}.txt", DateTime.Now.ToString("yy-MM-dd___HH-mm-ss")), new string[]
            {
                "logs"
            });
            string contents = AppHelper.Output(exception, true);
            // The empty catch drops any exception from the write, such as a missing directory or a
            // denied path, so the caller sees no error.
            try
            {
                File.WriteAllText(filePath, contents);
            }
            catch
            {
            }
        }
    }
}
