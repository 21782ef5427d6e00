/*
 * Minifies HTML, JavaScript or CSS taken from a URL or path, and lets the user save the output.
 * DoWork runs the minifier and reports the URL status. OnWorkerFinish then stores the outcome in
 * Result, which ExportCommand reads, so export becomes possible only after a run has finished with
 * success.
 */
#region using

using System;
using System.Diagnostics.CodeAnalysis;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Minification;
using Prirodor.Logic.Implementations.Core;
using Common;
using JetBrains.Annotations;
using Common.Res;
using Common.WPF;
using Prirodor.Base.IO;
using Prirodor.Base.UI;
using Prirodor.Base.Options;

#endregion

namespace Prirodor.Logic.Implementations.Tools
{
	[PublicAPI]
	[SuppressMessage("ReSharper", "ArgumentsStyleOther")]
	[SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
	[SuppressMessage("ReSharper", "ArgumentsStyleNamedExpression")]
	public class CodeMinifierToolWorker : StringToolWorker<NoWorkerType, CodeMinifierResult>, ICodeMinifierToolWorker
	{
		private readonly ICodeMinifier _codeMinifier;
		private readonly ITaskWorkerFactory _taskWorkerFactory;
		private RelayCommand _exportCommand;
		private CodeMinifierResult _result;

		public CodeMinifierToolWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, ICodeMinifier codeMinifier, ITaskWorkerFactory taskWorkerFactory)
			: base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, CommonResources.Title_CodeMinifier, UrlInputType.UrlOrPath)
		{
			_codeMinifier = codeMinifier;
			_taskWorkerFactory = taskWorkerFactory;
		}

		public CodeMinifierResult Result
		{
			get
			{
				return _result;
			}
			private set
			{
				// An equal result returns early, so bound views get no change notification unless
				// the value really changes.
				if(Equals(value, _result))
				{
					return;
				}

				_result = value;
				OnPropertyChanged("Result");
			}
		}

		public RelayCommand ExportCommand
		{
			get
			{
				// Created on first access and reused afterwards; CanExport makes the command's
				// enabled state follow the current Result.
				return _exportCommand ?? (_exportCommand = new RelayCommand(Export, CanExport));
			}
		}

		protected override WorkerResult<CodeMinifierResult> DoWork(WorkerStart<string, CodeMinifierResult> start)
		{
			CodeMinifierResult r = _codeMinifier.Minify(start.Parameter);
			// A web failure marks the URL input with that exception; otherwise the input is marked
			// valid with no message.
			if(r.WebResponseException != null)
			{
				UpdateUrlInput(r.WebResponseException);
			}
			else
			{
				UpdateUrlInput(true, null, null);
			}

			// A failure with an empty Error does not throw: the unsuccessful result still reaches
			// OnWorkerFinish, and CanExport then keeps export disabled.
			if(!r.Success && !String.IsNullOrEmpty(r.Error))
			{
				throw new UserException(r.Error);
			}

			return CreateResult(start, r);
		}

		protected override void OnWorkerFinish(WorkerFinishEventArgs<CodeMinifierResult> args)
		{
			base.OnWorkerFinish(args);

			WebResponseException webResponseException = args.Result?.WebResponseException;
			// When the request got no response at all, or a status of None, the input is flagged
			// to be cleared from history.
			if(webResponseException != null && (webResponseException.Response == null || webResponseException.Response.StatusCode == Prirodor.API.Http.StatusCode.None))
			{
				SetClearFromHistory();
			}

			// Set after the base handler runs, so bound views and ExportCommand see the new
			// outcome, including null when the run produced none.
			Result = args.Result;
		}

		private bool CanExport(object obj)
		{
			return Result != null && Result.Success;
		}

		private void Export(object obj)
		{
			String f;
			// The save filter follows the minified language; any other language value throws
			// instead of opening a dialog with no filter.
			switch (Result.Language)
			{
				case CodeMinifyLanguage.Html:
				f = DialogFilters.SaveHtml;
				break;
				case CodeMinifyLanguage.JavaScript:
				f = DialogFilters.SaveJs;
				break;
				case CodeMinifyLanguage.Css:
				f = DialogFilters.SaveCssSheet;
				break;
				default:
				throw new ArgumentOutOfRangeException();
			}

			String r = Result.Result;

			// The chain asks for a target file in the Minifier location group, proposing the
			// result's file name. It then writes the minified text, shows the exported dialog, and
			// only starts when Run is called.
			_taskWorkerFactory.Create(CommonResources.Title_CodeMinifier, TaskWorkerAction.Export)
				.SaveFileDialog(LocationGroup.Minifier, CommonResources.FileDialog_SaveAs, f, Result.FileName)
				.DoSaveWork(r)
				.ShowExportedDialog(null, true)
				.Run();
		}
	}
}
