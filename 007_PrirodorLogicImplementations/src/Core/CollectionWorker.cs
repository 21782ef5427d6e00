/*
 * Keeps an observable list of the items a worker reports while it runs. When a run starts and the
 * base start succeeds, the list is cleared. Each progress report then appends its result, so the
 * list holds only the current run's items, in the order they were reported. The title is fixed at
 * construction.
 */
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Common;

using System;
using System.Collections.ObjectModel;

namespace Prirodor.Logic.Implementations.Core
{
	public abstract class CollectionWorker<TParamType, TItemType>: Worker<TParamType, TItemType, NoWorkerType>
		where TItemType : class
	{
		private readonly ObservableCollection<TItemType> collection;
		private readonly string title;

		public override string Title { get { return title; } }

		public ObservableCollection<TItemType> Collection { get { return collection; } }

		protected CollectionWorker(IAppHub appHub, IErrorsManager errorsManager, Prirodor.Base.UI.IDialogHelper dialogHelper, IApplicationLog applicationLog, string title)
			: base(appHub, errorsManager, dialogHelper, applicationLog)
		{
			collection = new Observable<TItemType>();
			this.title = title ?? throw new ArgumentNullException("title");
		}

		protected override bool OnWorkerStart(WorkerStart<TParamType, NoWorkerType> start)
		{
			if(!base.OnWorkerStart(start))
				return false;

			// The list is cleared only after the base start accepts the run, so a rejected start
			// leaves the previous run's items in place.
			collection.Clear();
			return true;
		}
        protected override void OnWorkerProgress(WorkerProgressEventArgs<TItemType> args)
        {
	        base.OnWorkerProgress(args);
	        // The base handling runs first, and a null Result is still appended.
	        collection.Add(args.Result);
        }
	}
}
