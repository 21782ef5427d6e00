/*
 * Fluent setup for one background task. Initialize takes the same title and action as
 * ITaskWorkerFactory.Create. Each option method returns the same interface so calls chain, and
 * dialogs are requested by LocationGroup. DoWork or DoSaveWork supply the work, OnFinish takes a
 * callback with the typed result, and Run, which returns void, ends the chain.
 */
using System;
using System.Collections.Generic;
using Prirodor.Base.IO;

namespace Prirodor.Base.Model
{
    /// <summary>
    /// Describes a <see cref="ITaskWorker{TResultType}"/> instance generic interface.
    /// </summary>
    /// <typeparam name="TResultType">Type of the object returned by worker.</typeparam>
    public interface ITaskWorker<TResultType> where TResultType : class
    {
        bool CancellationPending { get; }
        int FileDialogFilterIndex { get; }

        void Initialize(string title, TaskWorkerAction action = TaskWorkerAction.None);
        ITaskWorker<TResultType> SetPremiumFeature();
        ITaskWorker<TResultType> SetQuiet();
        ITaskWorker<TResultType> BlockUI(IBusy instance, string message = null);
        ITaskWorker<TResultType> SaveFileDialog(LocationGroup group, string dialogTitle, string dialogFilter, string initFileName = null);
        ITaskWorker<TResultType> OpenFileDialog(LocationGroup group, string dialogTitle, string dialogFilter, string initFileName = null);
        ITaskWorker<TResultType> PickFolder(LocationGroup group, string dialogTitle);
        ITaskWorker<TResultType> ShowExportedDialog(string text = null, bool passFilePath = true);
        ITaskWorker<TResultType> SelectInFileExplorer();
        ITaskWorker<TResultType> OpenInFileExplorer();
        /// <summary>
        /// The work receives this worker, which gives it CancellationPending, plus a string
        /// argument.
        /// </summary>
        ITaskWorker<TResultType> DoWork(Func<ITaskWorker<TResultType>, string, TResultType> func);
        ITaskWorker<TResultType> DoWork(Action<ITaskWorker<TResultType>, string> action);
        /// <summary>
        /// The overloads differ only in content form: text, lines, bytes, or a function of a string
        /// that returns text or bytes.
        /// </summary>
        ITaskWorker<TResultType> DoSaveWork(string content);
        ITaskWorker<TResultType> DoSaveWork(IEnumerable<string> content);
        ITaskWorker<TResultType> DoSaveWork(Func<string, string> func);
        ITaskWorker<TResultType> DoSaveWork(byte[] content);
        ITaskWorker<TResultType> DoSaveWork(Func<string, byte[]> content);
        ITaskWorker<TResultType> OnFinish(Action<WorkerFinishEventArgs<TResultType>> action);
        void SetInterrupted();
        void Run();
    }
}
