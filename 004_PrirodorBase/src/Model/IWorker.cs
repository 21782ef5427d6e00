/*
 * Describes a worker on two levels. The base interface exposes state, progress, run time, a wait
 * handle and Stop, while the generic one adds typed finish and progress events, property-change
 * and error info, and Start with a typed start object.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Prirodor.Base.AnalysisBase;

namespace Prirodor.Base.Model
{
    public interface IWorker
    {
        int Progress { get; }
        TimeSpan RunTime { get; }
        RunningState RunningState { get; }
        bool IsRunning { get; }
        bool CancellationPending { get; }
        EventWaitHandle WaitHandle { get; }
        RunningSource RunningSource { get; }
        bool IsProgressIndeterminate { get; }
        bool IsCancelableViaRibbon { get; }

        event EventHandler RunningChanged;
        
        void Stop();
    }

    public interface IWorker<TParamType, TProgressType, TResultType> : IWorker, INotifyPropertyChanged, IDataErrorInfo
        where TResultType : class
    {
        event WorkerFinishEventHandler<TResultType> WorkerFinish;
        event WorkerProgressEventHandler<TProgressType> ProgressChanged;

        void Start(WorkerStart<TParamType, TResultType> start);
    }
}
