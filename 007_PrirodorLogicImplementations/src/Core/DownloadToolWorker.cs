/*
 * Fetches the tool's input from a local file path or a URL, as bytes or as text depending on
 * TDataType. The derived DoWork then processes it on a separate task, and the downloaded data and
 * the processed value are packed together into a ToolFinish. While that task runs, the worker
 * checks for cancellation every three seconds. On finish, any response URI replaces the parameter
 * and is added to the history, and the processed value is published through Result and passed to
 * OnFinish.
 */
using Prirodor.API.Http;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Parsing;
using Common;

using System;
using System.Net.Cache;
using System.Threading;
using System.Threading.Tasks;

namespace Prirodor.Logic.Implementations.Core
{
	public abstract class DownloadToolWorker<TDataType, TResultType> : StringToolWorker<NoWorkerType, ToolFinish<TDataType, TResultType>>
		where TDataType: class
		where TResultType: class
	{
		private readonly INetProvider netProvider;
		private TResultType result;

		protected abstract TResultType DoWork(DownloadResult<TDataType> result);

		public TResultType Result
		{
			get { return result; }
			protected set
			{
				// Setting the same value again raises no PropertyChanged.
				if(object.Equals(value, result))
					return;
				
				result = value;
				
				OnPropertyChanged("Result");
			}
		}

		/// <summary>
		/// Tells the net provider what kind of request this is; a derived class can change it
		/// before any work starts.
		/// </summary>
		private UrlLogSource urlLogSource = UrlLogSource.Utilization;
		protected UrlLogSource UrlLogSource { get {return urlLogSource;} set {urlLogSource = value;} }
		
		protected DownloadToolWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, INetProvider netProvider, string title, UrlInputType inputType)
			: base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, title, inputType)
		{
			this.netProvider = netProvider ?? throw new ArgumentNullException("netProvider");
		}

		protected virtual void OnFinish(TResultType result)
		{ }

		protected override void OnWorkerFinish(WorkerFinishEventArgs<ToolFinish<TDataType, TResultType>> args)
		{
			base.OnWorkerFinish(args);

			var uri = args.Result?.DownloadResult?.ResponseUri;
			// Only URL downloads set ResponseUri, so a file input leaves the parameter and the
			// history untouched.
			if(uri != null)
			{
				Parameter = uri.ToString();
				AddParameterToHistory();
				SetUrlStatus();
			}

            // A null finish, after a cancellation or an unreadable body, sets Result to null as
            // well.
            Result = args.Result?.Result;
		    OnFinish(Result);
		}

		private DownloadResult<byte[]> DownloadBytes(string url)
		{
			var res = new DownloadResult<byte[]>();

			// A file path is read directly, with its MIME type guessed from the bytes; a URL is
			// fetched with caching bypassed; any other input throws NotSupportedException.
			if(TextHelper.IsFilePath(url, false))
			{
				res.Result = System.IO.File.ReadAllBytes(url);
				res.ContentType = FileSystemHelper.GetMimeTypeFromBytes(res.Result);

				return res;
			}

			if(TextHelper.IsUrl(url))
			{
				var req = netProvider.CreateWebRequest(new Uri(url), RequestCacheLevel.BypassCache);

				IWebResponse resp;
				try
				{
					resp = netProvider.GetWebResponse(UrlLogSource, req);
					UpdateUrlInput(resp);
				}
				catch(WebResponseException e)
				{
					UpdateUrlInput(e);
					resp = e.Response;
					if(resp == null)
						throw;
				}

				res.ResponseUri = resp.ResponseUri;

				BytesData r = AnalysisHelper.GetBytesData(resp, null, null);
				if(r.Success)
				{
					res.Result = r.ContentBytes;
					res.ContentType = resp.ContentType;

					return res;
				}
				// An unreadable body gives null, which DoWork treats as having no result.
				return null;
			}
			throw new NotSupportedException();
		}

		private DownloadResult<string> DownloadText(string url)
		{
			var res = new DownloadResult<string>();

			if(TextHelper.IsFilePath(url, false))
			{
				res.Result = System.IO.File.ReadAllText(url);
				// Unlike the byte path, the MIME type here comes from the file itself rather than
				// from the content that was read.
				res.ContentType = FileSystemHelper.GetMimeTypeFromFile(url);

				return res;
			}

			if(TextHelper.IsUrl(url))
			{
				var req = netProvider.CreateWebRequest(new Uri(url), RequestCacheLevel.BypassCache);

				IWebResponse resp;
				try
				{
					resp = netProvider.GetWebResponse(UrlLogSource, req);
					UpdateUrlInput(resp);
				}
				catch(WebResponseException e)
				{
					UpdateUrlInput(e);
					resp = e.Response;
					if(resp == null)
						throw;
				}

				res.ResponseUri = resp.ResponseUri;
				
				TextData r = AnalysisHelper.GetTextData(resp, null, null);
				if(r.Success)
				{
					res.Result = r.SourceCode;
					res.ContentType = resp.ContentType;

					return res;
				}
				return null;
			}

			throw new NotSupportedException();
		}

		protected override WorkerResult<ToolFinish<TDataType, TResultType>> DoWork(WorkerStart<string, ToolFinish<TDataType, TResultType>> start)
		{
			object res;
			// The type check picks the downloader, and an unsupported type is rejected before any
			// file or network access.
			if(typeof(TDataType) == typeof(byte[]))
				res = DownloadBytes(start.Parameter);
			else if(typeof(TDataType) == typeof(string))
				res = DownloadText(start.Parameter);
			else
				throw new NotSupportedException(string.Format(Properties.Resources.UnsupportedDataType, typeof(TDataType)));
			
			if(res != null)
			{
				CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
				CancellationToken token = cancellationTokenSource.Token;

				// The token is not passed into the derived DoWork, so cancelling only affects
				// scheduling; a task that is already running keeps going after the result is
				// abandoned.
				Task<TResultType> task = Task<TResultType>.Factory.StartNew(() => DoWork((DownloadResult<TDataType>) res), token);
				try
				{
					// Wait(3000) returns false on a timeout, so cancellation is checked every
					// three seconds; for example, a cancel requested at 1 s is noticed at about 3
					// s.
					while(!task.Wait(3000))
					{
						if(CancellationPending)
						{
							Interrupted();
							cancellationTokenSource.Cancel();

							return CreateResult(start, null);
						}
					}
				}
				catch(AggregateException e)
				{
					// Exceptions from the derived DoWork arrive wrapped in an AggregateException;
					// the innermost one is rethrown with the input URL included in the message.
					Exception baseE = e.GetBaseException();
					throw new Exception(string.Format(Properties.Resources.ToolWorkFailed, start.Parameter, Environment.NewLine, baseE.Message), baseE);
				}

				return CreateResult(start, new ToolFinish<TDataType, TResultType>(task.Result, (DownloadResult<TDataType>) res));
			}

			return CreateResult(start, null);
		}
	}
}
