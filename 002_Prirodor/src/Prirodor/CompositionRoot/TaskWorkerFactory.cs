/*
 * Builds task workers in two steps. It first resolves the closed ITaskWorker type from a
 * SimpleInjector container, then initializes the worker with a title and action before returning
 * it. The non-generic overload forwards with NoWorkerType as the result type.
 */
using System;
using System.Runtime.CompilerServices;
using Prirodor.Base.Model;

using SimpleInjector;

namespace Prirodor.CompositionRoot
{
    public class TaskWorkerFactory : ITaskWorkerFactory
    {
        private readonly Container _container;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TaskWorkerFactory(Container container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<NoWorkerType> Create(string title, TaskWorkerAction action = TaskWorkerAction.None)
        {
            return Create<NoWorkerType>(title, action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITaskWorker<TResultType> Create<TResultType>(string title, TaskWorkerAction action = TaskWorkerAction.None) where TResultType : class
        {
            ITaskWorker<TResultType> taskWorker = (ITaskWorker<TResultType>)_container.GetInstance(typeof(ITaskWorker<TResultType>));
            // Initialize runs before the worker leaves the factory, so callers receive it with
            // title and action already set. The action defaults to None.
            taskWorker.Initialize(title, action);
            return taskWorker;
        }
    }
}
