/*
 * Turns content downloaded from a URL or read from a path into a DataUrlMaker. The base class
 * fetches the bytes, and this worker only maps them, keeping the reported content type as the
 * media type.
 */
#region using

using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Prirodor.Logic.Implementations.Core;
using Common;
using JetBrains.Annotations;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;
using Common.Res;
using Prirodor.Base.Net;

#endregion

namespace Prirodor.Logic.Implementations.Tools
{
	[PublicAPI]
	public class DataUrlMakerWorker : DownloadToolWorker<byte[], DataUrlMaker>, IDataUrlMakerWorker
	{
		public DataUrlMakerWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, INetProvider netProvider)
			: base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, netProvider, CommonResources.Title_DataUrlMaker, UrlInputType.UrlOrPath)
		{
		}

		/// <summary>
		/// Called with the finished download; the bytes and content type are passed through
		/// unchanged into a new DataUrlMaker.
		/// </summary>
		protected override DataUrlMaker DoWork(DownloadResult<byte[]> result)
		{
			return new DataUrlMaker
			{
				MediaType = result.ContentType,
				Source = result.Result
			};
		}
	}
}
