using System;
using System.Net;
using Prirodor.API.Http;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents the execution context of <see cref="AnalysisPlugin"/>.
	/// </summary>
	public class AnalysisPluginContext
	{
		private readonly ISitePage _page;
		private readonly HttpWebRequest _request;
		private readonly IWebResponse _response;

		#region Public properties

		/// <summary>
		/// Gets the page being analysed.
		/// </summary>
		public ISitePage Page => _page;

		/// <summary>
		/// Gets the HTTP request being sent to the web-server.
		/// </summary>
		public HttpWebRequest Request => _request;

		/// <summary>
		/// Gets the HTTP response received from the web-server.
		/// </summary>
		[Obsolete("Use WebResponse member.")]
		public HttpWebResponse Response => null;

		/// <summary>
		/// Gets the abstraction over <see cref="HttpWebResponse"/>.
		/// </summary>
		public IWebResponse WebResponse => _response;

		#endregion

		internal AnalysisPluginContext(ISitePage page, HttpWebRequest request, IWebResponse response)
		{
			if (page == null)
			{
				throw new ArgumentNullException("page");
			}

			if (request == null)
			{
				throw new ArgumentNullException("request");
			}

			// All three arguments are required, so Page, Request and WebResponse are never null
			// for analysis plugins.
			if (response == null)
			{
				throw new ArgumentNullException("response");
			}

			_page = page;
			_request = request;
			_response = response;
		}
	}
}
