#region using

using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Prirodor.Logic.Implementations.Core;
using Common;

#endregion

namespace Prirodor.Logic.Implementations.Tools
{
	[PublicAPI]
	public class DataUrlMakerWorker : DownloadToolWorker<byte[], DataUrlMaker>, IDataUrlMakerWorker
	{
		/// <summary>
		/// Wraps the downloaded bytes and the response content type in a DataUrlMaker; the body is
		/// not read or changed here.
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
