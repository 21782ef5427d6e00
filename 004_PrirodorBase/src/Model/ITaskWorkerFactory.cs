/*
 * Creates task workers from a title and an optional TaskWorkerAction; the non-generic Create uses
 * NoWorkerType as the result type.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.Base.IO;
using Common.Res;

namespace Prirodor.Base.Model
{
    /// <summary>
    /// None has no Display attribute and is 0, the default.
    /// </summary>
    public enum TaskWorkerAction
    {
        None,

        [Display(Name = "TaskWorkerAction_Export", ResourceType = typeof(CommonResources))]
        Export,
        
        [Display(Name = "TaskWorkerAction_Import", ResourceType = typeof(CommonResources))]
        Import
    }

    public interface ITaskWorkerFactory
    {
        ITaskWorker<NoWorkerType> Create(string title, TaskWorkerAction action = TaskWorkerAction.None);
        ITaskWorker<TResultType> Create<TResultType>(string title, TaskWorkerAction action = TaskWorkerAction.None)
            where TResultType : class;
    }
}
