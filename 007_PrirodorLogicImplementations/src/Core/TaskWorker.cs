/*
 * Builds and runs one background task through a fluent setup on top of the Worker base class.
 * Initialize must come first, then any optional setters (each allowed once and only before start),
 * then exactly one DoWork or DoSaveWork, then Run. When the base worker starts, OnWorkerStart
 * checks the premium gate, shows at most one file or folder dialog and passes the chosen path to
 * the work delegate, which DoWork then invokes. OnWorkerFinish runs the caller's callback,
 * releases the busy UI and, on success, may reveal the file or show the exported dialog. All steps
 * share the private fields, and the _started flag freezes configuration once a start has gone
 * through.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;

namespace Prirodor.Logic.Implementations.Core
{
    /// <summary>
    /// The string start parameter carries the path chosen in a dialog, or null when no dialog is
    /// configured; it is handed to the work delegate as its second argument.
    /// </summary>
    public class TaskWorker<TResultType> : Worker<string, NoWorkerType, TResultType>, ITaskWorker<TResultType> where TResultType : class
    {
        //
        // Fields
        //

        private readonly IFeatureHelper _featureHelper;
        private readonly IFileManager _fileManager;
        private readonly IOptionsManager _optionsManager;

        private string _title;
        /// <summary>
        /// Built once in Initialize and returned by CreateNotificationName, so notifications can
        /// include the action and not just the title.
        /// </summary>
        private string _notificationName;
        private TaskWorkerAction _action;

        private bool _premiumFeature;
        private bool _quiet;
        private bool _initialized;
        /// <summary>
        /// Set only at the end of a successful OnWorkerStart; a cancelled dialog or premium stop
        /// leaves it false, so the setters and Run stay callable.
        /// </summary>
        private bool _started;

        /// <summary>
        /// Put into the busy state in OnWorkerStart and cleared in OnWorkerFinish whether or not
        /// the work succeeded.
        /// </summary>
        private IBusy _busyInstance;
        private string _busyMessage;

        /// <summary>
        /// At most one of these three dialog modes can be true; the setters reject every
        /// combination.
        /// </summary>
        private bool _saveFileDialog;
        private bool _openFileDialog;
        private bool _pickFolder;

        private LocationGroup _locationGroup;
        private string _dialogTitle;
        private string _dialogFilter;
        private string _initFileName;
        /// <summary>
        /// Stays -1 unless a save dialog succeeds, in which case SaveFile writes the chosen filter
        /// index straight into this field through its out parameter.
        /// </summary>
        private int _fileDialogFilterIndex;
        /// <summary>
        /// Copy of the start parameter kept for OnWorkerFinish, which needs the path after the work
        /// has run; null when no dialog was shown.
        /// </summary>
        private string _filePath;

        private string _exportedDialogText;
        private bool _passFilePath;
        private bool _showExportedDialog;
        private bool _selectInFileExplorer;
        private bool _openInFileExplorer;

        /// <summary>
        /// Receives this worker and the chosen path; every DoWork and DoSaveWork overload stores
        /// into this one field, so only one of them may be called.
        /// </summary>
        private Func<ITaskWorker<TResultType>, string, TResultType> _work;
        private Action<WorkerFinishEventArgs<TResultType>> _onFinish;


        //
        // Properties
        //

        public override string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _title; }
        }

        /// <summary>
        /// Meaningful only after a save dialog has been confirmed; -1 otherwise.
        /// </summary>
        public int FileDialogFilterIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fileDialogFilterIndex; }
        }

        public bool Started
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _started; }
        }


        //
        // Constructors and destructors
        //

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaskWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IFeatureHelper featureHelper, IFileManager fileManager, IOptionsManager optionsManager) : base(appHub, errorsManager, dialogHelper, applicationLog)
        {
            // -1 marks "no filter chosen" until a save dialog reports one.
            _fileDialogFilterIndex = -1;

            _featureHelper = featureHelper ?? throw new ArgumentNullException(nameof(featureHelper));
            _fileManager = fileManager ?? throw new ArgumentNullException(nameof(fileManager));
            _optionsManager = optionsManager ?? throw new ArgumentNullException(nameof(optionsManager));

            // Run creates its WorkerStart with null, and the real path is only filled in later by
            // OnWorkerStart.
            StartArgumentCanBeNull = true;
            HandleAppHubRunning = false;
        }


        //
        // Methods
        //

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(string title, TaskWorkerAction action = TaskWorkerAction.None)
        {
            // Initialize is allowed once; every other configuration method calls
            // EnsureCanConfigure, which requires this flag.
            if (_initialized)
            {
                throw new DuplicateInitializationException();
            }

            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(title));
            }

            _title = title;
            // With title "Orders" and action None the name is just "Orders"; with any other action
            // it becomes "Orders - " followed by that action's display name from EnumHelper.
            _notificationName = action == TaskWorkerAction.None ? title : $"{title} - {EnumHelper.GetDisplayName(action)}";

            _action = action;
            _initialized = true;
        }


        /// <summary>
        /// The check is not made here: OnWorkerStart calls PremiumFeatureStop and cancels the start
        /// if it returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> SetPremiumFeature()
        {
            EnsureCanConfigure();
            if (_premiumFeature)
            {
                throw new DuplicateInitializationException();
            }

            _premiumFeature = true;
            return this;
        }


        /// <summary>
        /// Besides turning off the application log now, this flag later makes OnWorkerStart turn
        /// off the finish notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> SetQuiet()
        {
            EnsureCanConfigure();
            if (_quiet)
            {
                throw new DuplicateInitializationException();
            }

            _quiet = true;
            ApplicationLogEnabled = false;
            return this;
        }


        /// <summary>
        /// The UI is not blocked here; SetBusy is called only once the start has passed all
        /// dialogs, and ClearBusy in OnWorkerFinish.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> BlockUI(IBusy instance, string message = null)
        {
            EnsureCanConfigure();
            if (_busyInstance != null)
            {
                throw new DuplicateInitializationException();
            }

            _busyInstance = instance ?? throw new ArgumentNullException(nameof(instance));
            // A null message falls back to the shared "please wait" resource text.
            _busyMessage = message ?? CommonResources.Notification_PleaseWait;
            return this;
        }



        /// <summary>
        /// Records dialog settings only; the save dialog itself is shown in OnWorkerStart, and its
        /// path becomes the work parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> SaveFileDialog(LocationGroup group, string dialogTitle, string dialogFilter, string initFileName = null)
        {
            EnsureCanConfigure();
            if (_saveFileDialog)
            {
                throw new DuplicateInitializationException();
            }

            if (string.IsNullOrWhiteSpace(dialogTitle))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogTitle));
            }

            if (string.IsNullOrWhiteSpace(dialogFilter))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));
            }

            // Each dialog setter checks the other two modes, so whichever mode is configured
            // second throws, whatever the call order.
            if (_pickFolder)
            {
                throw new InvalidOperationException($"Cant combine {nameof(SaveFileDialog)} and {nameof(PickFolder)}");
            }

            if (_openFileDialog)
            {
                throw new InvalidOperationException($"Cant combine {nameof(SaveFileDialog)} and {nameof(OpenFileDialog)}");
            }

            // An Import action rejects this dialog.
            if (_action.In(TaskWorkerAction.Import))
            {
                throw new InvalidOperationException($"Cant combine {nameof(SaveFileDialog)} and {_action}");
            }

            _locationGroup = group;
            _dialogTitle = dialogTitle;
            _dialogFilter = dialogFilter;
            _initFileName = initFileName;
            _saveFileDialog = true;
            return this;
        }


        /// <summary>
        /// Shows an open dialog before the work. It cannot be combined with SaveFileDialog or
        /// PickFolder. An Export action rejects it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> OpenFileDialog(LocationGroup group, string dialogTitle, string dialogFilter, string initFileName = null)
        {
            EnsureCanConfigure();
            if (_openFileDialog)
            {
                throw new DuplicateInitializationException();
            }

            if (string.IsNullOrWhiteSpace(dialogTitle))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogTitle));
            }

            if (string.IsNullOrWhiteSpace(dialogFilter))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogFilter));
            }

            if (_pickFolder)
            {
                throw new InvalidOperationException($"Cant combine {nameof(OpenFileDialog)} and {nameof(PickFolder)}");
            }

            if (_saveFileDialog)
            {
                throw new InvalidOperationException($"Cant combine {nameof(OpenFileDialog)} and {nameof(SaveFileDialog)}");
            }

            if (_action.In(TaskWorkerAction.Export))
            {
                throw new InvalidOperationException($"Cant combine {nameof(OpenFileDialog)} and {_action}");
            }

            _locationGroup = group;
            _dialogTitle = dialogTitle;
            _dialogFilter = dialogFilter;
            _initFileName = initFileName;
            _openFileDialog = true;
            return this;
        }


        /// <summary>
        /// Needs no filter or initial file name; the selected folder path is passed to the work the
        /// same way a file path is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> PickFolder(LocationGroup group, string dialogTitle)
        {
            EnsureCanConfigure();
            if (_pickFolder)
            {
                throw new DuplicateInitializationException();
            }

            if (string.IsNullOrWhiteSpace(dialogTitle))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(dialogTitle));
            }

            if (_saveFileDialog)
            {
                throw new InvalidOperationException($"Cant combine {nameof(PickFolder)} and {nameof(SaveFileDialog)}");
            }

            if (_openFileDialog)
            {
                throw new InvalidOperationException($"Cant combine {nameof(PickFolder)} and {nameof(OpenFileDialog)}");
            }

            _locationGroup = group;
            _dialogTitle = dialogTitle;
            _pickFolder = true;
            return this;
        }


        /// <summary>
        /// After a successful run shows the exported dialog instead of the normal finish
        /// notification; passFilePath decides whether the path is shown in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> ShowExportedDialog(string text = null, bool passFilePath = true)
        {
            EnsureCanConfigure();
            if (_showExportedDialog)
            {
                throw new DuplicateInitializationException();
            }

            if (_action.In(TaskWorkerAction.Export))
            {
                throw new InvalidOperationException($"Cant combine {nameof(SaveFileDialog)} and {_action}");
            }

            _exportedDialogText = text;
            _passFilePath = passFilePath;
            _showExportedDialog = true;
            return this;
        }


        /// <summary>
        /// Applies only on success and only when a dialog produced a path; if both this and
        /// OpenInFileExplorer are set, selecting takes precedence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> SelectInFileExplorer()
        {
            EnsureCanConfigure();
            if (_selectInFileExplorer)
            {
                throw new DuplicateInitializationException();
            }

            if (_action.In(TaskWorkerAction.Export))
            {
                throw new InvalidOperationException($"Cant combine {nameof(SelectInFileExplorer)} and {_action}");
            }

            _selectInFileExplorer = true;
            return this;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> OpenInFileExplorer()
        {
            EnsureCanConfigure();
            if (_openInFileExplorer)
            {
                throw new DuplicateInitializationException();
            }

            if (_action.In(TaskWorkerAction.Export))
            {
                throw new InvalidOperationException($"Cant combine {nameof(OpenInFileExplorer)} and {_action}");
            }

            _openInFileExplorer = true;
            return this;
        }


        /// <summary>
        /// The work delegate runs through the base worker's DoWork override and its return value
        /// becomes the worker result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> DoWork(Func<ITaskWorker<TResultType>, string, TResultType> func)
        {
            EnsureCanConfigure();
            if (_work != null)
            {
                throw new DuplicateInitializationException();
            }

            _work = func ?? throw new ArgumentNullException(nameof(func));
            return this;
        }


        /// <summary>
        /// Wraps the action so the stored delegate has the common signature; the result is always
        /// default, which is null because TResultType is a class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> DoWork(Action<ITaskWorker<TResultType>, string> action)
        {
            EnsureCanConfigure();
            if (_work != null)
            {
                throw new DuplicateInitializationException();
            }

            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            _work = (w, p) =>
            {
                action(w, p);
                return default(TResultType);
            };
            return this;
        }


        /// <summary>
        /// The write targets the path passed at start, so one of the dialog setters is needed; with
        /// none, the path is null and File.WriteAllText throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> DoSaveWork(string content)
        {
            EnsureCanConfigure();
            if (_work != null)
            {
                throw new DuplicateInitializationException();
            }

            // All DoSaveWork overloads require TResultType to be exactly NoWorkerType, since they
            // produce no result of their own.
            if (typeof(TResultType) != typeof(NoWorkerType))
            {
                throw new InvalidOperationException($"{nameof(DoSaveWork)} needs StringType.");
            }

            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }

            _work = (w, p) =>
            {
                // File.WriteAllText creates the file or overwrites an existing one at the chosen
                // path.
                File.WriteAllText(p, content);
                return default(TResultType);
            };
            return this;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> DoSaveWork(IEnumerable<string> content)
        {
            EnsureCanConfigure();
            if (_work != null)
            {
                throw new DuplicateInitializationException();
            }

            if (typeof(TResultType) != typeof(NoWorkerType))
            {
                throw new InvalidOperationException($"{nameof(DoSaveWork)} needs StringType.");
            }

            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }

            _work = (w, p) =>
            {
                // The sequence is enumerated when the work runs, not here, so a lazy sequence sees
                // its state at that time; each item becomes one line.
                File.WriteAllLines(p, content);
                return default(TResultType);
            };
            return this;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> DoSaveWork(Func<string, string> func)
        {
            EnsureCanConfigure();
            if (_work != null)
            {
                throw new DuplicateInitializationException();
            }

            if (typeof(TResultType) != typeof(NoWorkerType))
            {
                throw new InvalidOperationException($"{nameof(DoSaveWork)} needs StringType.");
            }

            if (func == null)
            {
                throw new ArgumentNullException(nameof(func));
            }

            _work = (w, p) =>
            {
                // The callback gets the chosen path, so it can build the content from it, for
                // example by file extension; its output is then written to that same path.
                string content = func(p);
                File.WriteAllText(p, content);
                return default(TResultType);
            };
            return this;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> DoSaveWork(byte[] content)
        {
            EnsureCanConfigure();
            if (_work != null)
            {
                throw new DuplicateInitializationException();
            }

            if (typeof(TResultType) != typeof(NoWorkerType))
            {
                throw new InvalidOperationException($"{nameof(DoSaveWork)} needs StringType.");
            }

            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }

            _work = (w, p) =>
            {
                // The same byte array is written each time the stored delegate runs; it is
                // captured, not copied.
                File.WriteAllBytes(p, content);
                return default(TResultType);
            };
            return this;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> DoSaveWork(Func<string, byte[]> func)
        {
            EnsureCanConfigure();
            if (_work != null)
            {
                throw new DuplicateInitializationException();
            }

            if (typeof(TResultType) != typeof(NoWorkerType))
            {
                throw new InvalidOperationException($"{nameof(DoSaveWork)} needs StringType.");
            }

            if (func == null)
            {
                throw new ArgumentNullException(nameof(func));
            }

            _work = (w, p) =>
            {
                byte[] content = func(p);
                File.WriteAllBytes(p, content);
                return default(TResultType);
            };
            return this;
        }


        /// <summary>
        /// The callback runs after the base finish handling and before the busy state is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> OnFinish(Action<WorkerFinishEventArgs<TResultType>> action)
        {
            EnsureCanConfigure();
            if (_onFinish != null)
            {
                throw new DuplicateInitializationException();
            }

            _onFinish = action ?? throw new ArgumentNullException(nameof(action));
            return this;
        }


        /// <summary>
        /// Because the work delegate receives this worker, it can call this from inside the work to
        /// report an interruption to the base worker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInterrupted()
        {
            Interrupted();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Run()
        {
            // Run is subject to the same guards as the setters, so it fails if Initialize was
            // skipped or a start has already gone through.
            EnsureCanConfigure();
            if (_work == null)
            {
                throw new InitializationException($"Please ensure {nameof(ITaskWorker<TResultType>.DoWork)} method is called before {nameof(ITaskWorker<TResultType>.Run)}.");
            }

            // The null argument is replaced in OnWorkerStart by the dialog path, or stays null
            // when no dialog is configured.
            Start(new WorkerStart<string, TResultType>(null));
        }


        /// <summary>
        /// Steps run in a fixed order: base checks, premium gate, then the configured dialog; any
        /// false return cancels the start before the busy state or _started is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool OnWorkerStart(WorkerStart<string, TResultType> start)
        {
            if (!base.OnWorkerStart(start))
            {
                return false;
            }

            if (_premiumFeature && _featureHelper.PremiumFeatureStop())
            {
                return false;
            }

            string filePath = null;
            // Cancelling the dialog returns false, so the work never runs and the worker stays
            // configurable.
            if (_saveFileDialog && !_fileManager.SaveFile(_locationGroup, _dialogTitle, _dialogFilter, _initFileName, out filePath, out _fileDialogFilterIndex))
            {
                return false;
            }

            // The open dialog has no filter index output, so FileDialogFilterIndex stays -1 in
            // this mode.
            if (_openFileDialog && !_fileManager.OpenFile(_locationGroup, _dialogTitle, _dialogFilter, _initFileName, out filePath))
            {
                return false;
            }

            if (_pickFolder && !_fileManager.PickFolder(_locationGroup, _dialogTitle, out filePath))
            {
                return false;
            }

            // Both the start parameter and the field get the path: the first feeds the work
            // delegate, the second is read later in OnWorkerFinish.
            start.Parameter = filePath;
            _filePath = filePath;
            _busyInstance?.SetBusy(_busyMessage);
            // A quiet worker never shows the finish notification; ShowExportedDialog may also turn
            // it off later for successful runs.
            start.ShowNotificationOnFinish = !_quiet;
            _started = true;
            return true;
        }


        /// <summary>
        /// Runs the stored delegate with the path from OnWorkerStart and wraps its return value
        /// through the base CreateResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override WorkerResult<TResultType> DoWork(WorkerStart<string, TResultType> start)
        {
            var result = _work(this, start.Parameter);
            return CreateResult(start, result);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnWorkerFinish(WorkerFinishEventArgs<TResultType> args)
        {
            // The base handling runs first, then the caller's callback, then the UI is released; a
            // failing work still reaches ClearBusy.
            base.OnWorkerFinish(args);
            _onFinish?.Invoke(args);
            _busyInstance?.ClearBusy();

            // Revealing the file and the exported dialog happen only on success; failures get only
            // the callback and the busy reset.
            if (args.Succeeded)
            {
                if (_filePath != null)
                {
                    if (_selectInFileExplorer)
                    {
                        // Blocks the finishing thread for 200 ms before asking the file explorer
                        // to select the written file.
                        Thread.Sleep(200);
                        FileSystemHelper.SelectInFileExplorer(_filePath);
                    }
                    else if (_openInFileExplorer)
                    {
                        Thread.Sleep(200);
                        FileSystemHelper.OpenInFileExplorer(_filePath);
                    }
                }

                if (_showExportedDialog)
                {
                    // The path is passed only when passFilePath was true; otherwise, or when no
                    // dialog was used, null is passed together with the optional custom text.
                    UIHelper.DataWasExportedDialog(DialogHelper, AppHub, _optionsManager, _passFilePath ? _filePath : null, _exportedDialogText);
                    // Turned off so the user sees only the exported dialog and not an extra finish
                    // notification.
                    args.ShowNotificationOnFinish = false;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string CreateNotificationName()
        {
            // Either the plain title or "title - action" as computed in Initialize.
            return _notificationName;
        }


        /// <summary>
        /// Guard shared by every configuration method and Run: requires Initialize and throws once
        /// a start has succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureCanConfigure()
        {
            if (!_initialized)
            {
                throw new InitializationException($"Method {nameof(ITaskWorker<TResultType>.Initialize)} has not been called.");
            }

            if (_started)
            {
                throw new InvalidOperationException("Has already been started.");
            }
        }
    }
}
