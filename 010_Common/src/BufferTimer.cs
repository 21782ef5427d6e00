namespace Common
{
    using Common;
    using System;
    using System.Threading;

    /// <summary>
    /// A periodic timer with a buffer before raising the Elapsed event
    /// </summary>
    public sealed class BufferTimer
    {
        /// <summary>Thread safe object</summary>
        private readonly object threadSafeObject;

        /// <summary>Task for running timer task</summary>
        private Thread timerThread;

        /// <summary>True if the running is running</summary>
        private bool isRunning;

        /// <summary>True while Run restarts the timer</summary>
        private bool isRestarting;

        /// <summary>Get buffer</summary>
        private readonly TimeSpan buffer;

        /// <summary>Called when the timer has elapsed </summary>
        private EventHandler elapsed;

        /// <summary>Called when running has changed</summary>
        private EventHandler runningChanged;

        /// <summary>
        /// Get buffer
        /// </summary>
        public TimeSpan Buffer { get { return this.buffer; } }

        /// <summary>
        /// Occurs when the timer has elapsed
        /// </summary>
        public event EventHandler Elapsed
        {
            add { this.elapsed += value; }
            remove { this.elapsed -= value; }
        }

        /// <summary>
        /// Occurs when is running has changed
        /// </summary>
        public event EventHandler RunningChanged
        {
            add { this.runningChanged += value; }
            remove { this.runningChanged -= value; }
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="BufferTimer"/> class
        /// </summary>
        public BufferTimer() { this.threadSafeObject = new object(); }

        /// <summary>
        /// Initialises a new instance of the <see cref="BufferTimer"/> class
        /// </summary>
        /// <param name="buffer">Buffer to the next timer</param>
        public BufferTimer(TimeSpan buffer)
        {
            this.threadSafeObject = new object();
            // Only zero is rejected here; a negative TimeSpan reaches Thread.Sleep, which accepts
            // only -1 ms (wait forever) and throws on any other negative value.
            if (buffer == TimeSpan.Zero)
                throw new ArgumentNotValidException(Properties.Resources.BufferMustBeGreaterZero);

            this.buffer = buffer;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="BufferTimer"/> class
        /// </summary>
        /// <param name="bufferMilliseconds">Buffer to the next timer</param>
        public BufferTimer(int bufferMilliseconds)
        {
            this.threadSafeObject = new object();
            if (bufferMilliseconds <= 0)
                throw new ArgumentOutOfRangeException(Properties.Resources.BufferMillisecondsMustBeGreaterZero);

            this.buffer = TimeSpan.FromMilliseconds(bufferMilliseconds);
        }

        /// <summary>
        /// Start timer
        /// </summary>
        public void Run()
        {
            // The parameterless constructor leaves the buffer at zero, so such an instance can
            // never be started.
            if (this.Buffer == TimeSpan.Zero)
                throw new InvalidOperationException(Properties.Resources.BufferMustBeGreaterZero);

            lock (this.threadSafeObject)
            {
                // isRestarting keeps Cancel from setting IsRunning to false during a restart, so a
                // running timer that is restarted raises no RunningChanged pair for the restart.
                this.isRestarting = true;
                this.Cancel();
                this.isRestarting = false;

                // A new thread is created on every call; Thread instances cannot be restarted once
                // aborted or finished.
                this.timerThread = new Thread(this.Task);
                // As a background thread it does not keep the process alive while it sleeps.
                this.timerThread.IsBackground = true;

                this.timerThread.Start();
            }
        }

        /// <summary>
        /// Stop timer
        /// </summary>
        public void Cancel()
        {
            lock (this.threadSafeObject)
                if (this.timerThread != null)
                    if (this.timerThread.IsAlive && this.timerThread != Thread.CurrentThread)
                    {
                        // Abort throws ThreadAbortException in the sleeping thread, so
                        // OnFinishesExecution is skipped and Elapsed is not raised for a cancelled
                        // run.
                        this.timerThread.Abort();

                        if (!this.isRestarting)
                            this.IsRunning = false;
                    }
        }

        /// <summary>
        /// Buffer to the next trial to detect
        /// </summary>
        private void Task()
        {
            // IsRunning is set on the timer thread, so RunningChanged and Elapsed handlers run off
            // the caller's thread and may need to marshal to the UI thread.
            this.IsRunning = true;
            Thread.Sleep(this.Buffer);
            this.OnFinishesExecution();
        }

        /// <summary>
        /// Raises the Elapsed event
        /// </summary>
        private void OnFinishesExecution()
        {
            // IsRunning becomes false before Elapsed is raised, so an Elapsed handler may call Run
            // again to restart the timer.
            this.IsRunning = false;
            if(!(this.elapsed is null))
                this.elapsed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets is running
        /// </summary>
        public bool IsRunning
        {
            get { return this.isRunning; }
            private set
            {
                // Repeated assignments of the same value raise no event, so RunningChanged fires
                // only on a real transition.
                if (value == this.isRunning)
                    return;

                this.isRunning = value;
                this.OnRunningChanged();
            }
        }

        /// <summary>
        /// Raises the RunningChanged event
        /// </summary>
        private void OnRunningChanged()
        {
            if (!(this.runningChanged is null))
                this.runningChanged(this, EventArgs.Empty);
        }
    }
}
