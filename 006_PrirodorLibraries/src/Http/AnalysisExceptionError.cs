using System;
using System.Net.Http;

using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;

namespace Prirodor.Libraries.Http
{
	/// <summary>
	/// Represents an error that occurs when an exception is encountered.
	/// </summary>
	public class AnalysisExceptionError : SitePageError
	{
		/// <summary>
		/// Holds the exception that occurred.
		/// </summary>
		private readonly Exception _exception;

		/// <summary>
		/// Creates a new instance of the AnalysisExceptionError class.
		/// </summary>
		public AnalysisExceptionError()
			: base(ErrorType.Analysis)
		{
		}
		/// <summary>
		/// Creates a new instance of the AnalysisExceptionError class on the specified page and exception.
		/// </summary>
		/// <param name="page">The page to create the error on.</param>
		/// <param name="exception">The exception that caused the error.</param>
		public AnalysisExceptionError(SitePage page, Exception exception)
			: base(ErrorType.Analysis, page)
		{
			// The text is a fixed resource string and does not include the exception's message.
			ErrorText = Common.Res.CommonResources.AnalysisExceptionError_Text_UnexpectedError;
			// The exception is kept only in a private field. Nothing shown here exposes it.
			_exception = exception;
		}
	}
}
