/*
 * Minifies a batch of code inputs in a background worker and then lets the caller save the
 * successful results. DoWork walks the start array in order, minifies each entry with the located
 * ICodeMinifier and reports each result. The base-class Collection drives CanSave, Save and the
 * finish status.
 */
using System;
using System.Linq;
using System.Security.Permissions;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Minification;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Common;
using Common.Res;

namespace Prirodor.Logic.Implementations.Html
{
	public class CodeMinifierWorker : CollectionWorker<string[], CodeMinifierResult>, ICodeMinifierWorker
	{
		private readonly ICodeMinifier mCodeMinifier = Locator.Instance.GetInstance<ICodeMinifier>();

		public CodeMinifierWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog)
			: base(appHub, errorsManager, dialogHelper, applicationLog, CommonResources.Title_CodeMinifier)
		{
		}

		protected override void ValidateStart(WorkerStart<string[], NoWorkerType> start)
		{
			// An empty array is rejected before any work starts.
			if (start.Parameter.Length == 0)
				throw new Common.ArgumentEmptyException("Parameter[0]");
		}

		public bool CanSave()
		{
			return Collection.Any(i => i.Success);
		}

		public void Save(Func<CodeMinifierResult, bool> funcMethod)
		{
			if (funcMethod == null)
				throw new ArgumentNullException("funcMethod");
			// Save throws unless at least one result succeeded, so funcMethod is never called for
			// an all-failed batch.
			if (!CanSave())
				throw new InvalidOperationException();

			var save = new CodeMinifierSave();
			// Failed results are skipped, and only items for which funcMethod returns true are
			// counted.
			foreach (var item in Collection)
                if (item.Success)
													if (funcMethod(item)) save.Saved++;
		}

		protected override WorkerResult<NoWorkerType> DoWork(WorkerStart<string[], NoWorkerType> start)
		{
			var parameter = start.Parameter;
			SetStart(start.Parameter.Length);
			foreach (var item in parameter)
			{
				var result = mCodeMinifier.Minify(item);
				ReportProgress(result, string.Format("Code minify completed for '{0}'", item));
				// Cancellation is checked only after the current item is minified and reported, so
				// with three items and a cancel during the first, exactly one is processed.
				if (CancellationPending)
				{
					Interrupted();
					break;
				}
			}

			return CreateResult(start);
		}

		protected override void OnWorkerFinish(WorkerFinishEventArgs<NoWorkerType> args)
		{
			// If no file minified successfully, the finish status becomes Failed, even
			// for an interrupted run.
			if (Collection.Count(i => i.Success) == 0)
				args.Status = WorkerFinishStatus.Failed;
		}
	}
}
