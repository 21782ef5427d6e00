using Prirodor.API.Analysis;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Http
{
	/// <summary>
	/// The download of a page stopped at the project's size limit, so its content is incomplete
	/// and is not parsed.
	/// </summary>
	public class PageSizeLimitExceededError : SitePageError
	{
		public PageSizeLimitExceededError()
			: base(ErrorType.Web)
		{
		}

		public PageSizeLimitExceededError(SitePage page)
			: base(ErrorType.Web, page)
		{
		}
	}
}
