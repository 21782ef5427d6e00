/*
 * Keeps a running record of application status messages in an observable list and exposes the
 * latest message as Current, raising PropertyChanged whenever it changes through a Set call. Each
 * public Set method checks its arguments and passes them to AddMessage. AddMessage hands the
 * update to the app hub to run at background dispatcher priority. The constructor queues an idle
 * entry right away. The list is shared between these queued updates and Clear, which is why both
 * change it under the same lock.
 */
namespace Prirodor.Logic.Implementations.Analysis
{
    using Prirodor.Base.App;
    using Prirodor.Libraries.Analysis;
    using Prirodor.Libraries.Interfaces;
    using Common;
    using Common.Res;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Windows.Threading;

    public sealed class ApplicationLog : IApplicationLog, INotifyPropertyChanged
    {
        #region Fields and Constants

        private readonly ObservableCollection<ApplicationLogItem> log;             // Log items
        private string current;                                                    // Current log message
        private readonly IAppHub appHub;                                           // Reference to the AppHub
        /// <summary>
        /// Guards every change to log, both in the queued AddMessage callback and in Clear.
        /// </summary>
        private readonly object lockLog;                                           // Log lock

        #endregion Fields and Constants

        #region Public Properties

        public string Current
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return current; }
        }

        public ObservableCollection<ApplicationLogItem> Log
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return log; }
        }

        #endregion Public Properties

        #region IApplicationLog

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Methods

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ApplicationLog(IAppHub appHub)
        {
            log = new ObservableCollection<ApplicationLogItem>();
            lockLog = new object();
            this.appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));

            // Must follow the field assignments, because AddMessage uses appHub at once and uses
            // lockLog and log when its callback runs.
            SetInactive();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetInactive()
        {
            AddMessage(ApplicationStatus.Idle, null, CommonResources.ApplicationLog_Text_Idle);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetStarting(string source, string message)
        {
            if (string.IsNullOrWhiteSpace(source))
                throw new ArgumentNullOrWhiteSpaceException(nameof(source));

            if (string.IsNullOrWhiteSpace(message))
                throw new ArgumentNullOrWhiteSpaceException(nameof(message));

            AddMessage(ApplicationStatus.Starting, source, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetRunning(string source, string message)
        {
            if (string.IsNullOrWhiteSpace(source))
                throw new ArgumentNullOrWhiteSpaceException(nameof(source));

            // Unlike SetStarting and SetFinish, this method accepts a null or blank message. For
            // example, SetRunning("Loader", null) makes Current the display name of Running, while
            // the stored item keeps the null message.
            AddMessage(ApplicationStatus.Running, source, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetFinish(string source, string message)
        {
            if (string.IsNullOrWhiteSpace(source))
                throw new ArgumentNullOrWhiteSpaceException(nameof(source));

            if (string.IsNullOrWhiteSpace(message))
                throw new ArgumentNullOrWhiteSpaceException(nameof(message));

            AddMessage(ApplicationStatus.Finished, source, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Clear()
        {
            // Clear runs on the caller's thread rather than through the app hub. An entry queued
            // by an earlier Set call may therefore still be added after the list has been cleared.
            lock (lockLog)
                log.Clear();

            current = string.Empty;
        }

        #endregion Methods

        #endregion IApplicationLog

        #region Supporting Methods

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void AddMessage(ApplicationStatus status, string source, string message)
        {
            this.appHub.Invoke(() =>
            {
                // Only a null message falls back to the status display name. An empty or blank
                // message is kept as it is.
                this.current = message ?? EnumHelper.GetDisplayName(status);

                lock (this.lockLog)
                    this.log.Add(new ApplicationLogItem(status, source, message));

                // Raised after the item is added, so a listener that reads Current also finds the
                // matching entry already in the list.
                OnPropertyChanged(() => this.Current);
            }, DispatcherPriority.Background);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void OnPropertyChanged<T>(Expression<Func<T>> action)
        {
            // Turns a lambda such as () => this.Current into the property name string that the
            // notification carries.
            OnPropertyChanged(ReflectionHelper.GetPropertyName(action));
        }

        #endregion Supporting Methods
    }
}
