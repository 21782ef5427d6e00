using Prirodor.Base;
using Prirodor.API.Http;
using System;
using System.Net;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Net
{
	/// <summary>
	/// Web exception, holding to the response
	/// </summary>
	/// <seealso cref="T:System.Exception" />
	public class WebResponseException : Exception
	{
		/// <summary>
		/// Null when the failure had no HTTP response, for example a DNS or connection error.
		/// </summary>
		private readonly IWebResponse response;

		/// <summary>
		/// Kept separate from the message so callers can branch on the failure kind, such as
		/// Timeout or ProtocolError.
		/// </summary>
		private readonly WebExceptionStatus status;

		/// <summary>
		/// The web response
		/// </summary>
		public IWebResponse Response
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response;
			}
		}

		/// <summary>
		/// Gets the exception status.
		/// </summary>
		/// <value>
		/// The status.
		/// </value>
		public WebExceptionStatus Status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return status;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WebResponseException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="status">The status.</param>
		/// <param name="response">The web response.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebResponseException(string message, WebExceptionStatus status, IWebResponse response)
			: base(message)
		{
			// No inner exception is passed to base, so the original WebException stack is not
			// kept.
			this.status = status;
			this.response = response;
		}
	}
}
