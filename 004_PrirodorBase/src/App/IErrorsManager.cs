/*
 * Collects application errors: AddUnhandled and AddHandled take exceptions, Errors and TotalCount
 * expose them, ErrorOccurred carries a HandledError, and CreateReport builds an
 * ApplicationErrorReport that SendReport takes.
 */
using System;
using System.Collections.ObjectModel;
using Prirodor.Base.Support;
using Common;

namespace Prirodor.Base.App
{
    public interface IErrorsManager
    {
        ObservableCollection<ApplicationError> Errors { get; }
        int TotalCount { get; }
        event EventHandler<EventArgs<HandledError>> ErrorOccurred;

        bool LogException(Exception ex);
        bool ShowErrors(bool ifNew);

        ApplicationErrorReport CreateReport();
        void AddUnhandled(Exception exception);
        void AddHandled(Exception exception, string section, string url = null);
        bool SendReport(ApplicationErrorReport report);
    }
}
