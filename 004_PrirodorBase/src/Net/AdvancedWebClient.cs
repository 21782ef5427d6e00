using Prirodor.Base;
using Prirodor.API;
using Prirodor.API.Http;
using System;
using System.Net;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Net
{
	/// <summary>
	/// Extended web client, with a built-in url history and overrideable user agent
	/// </summary>
	public class AdvancedWebClient : WebClient, IWebClient
	{
		/// <summary>
		/// Every upload and download overload below adds the address here before the request is
		/// sent, so failed requests are logged too.
		/// </summary>
		private readonly IUrlsLog urlsLog;

		/// <summary>
		/// Null keeps the request's own timeout; a value is applied in milliseconds to each new
		/// HttpWebRequest.
		/// </summary>
		private int? timeout;

		/// <summary>
		/// Null or empty leaves the request's default user agent in place.
		/// </summary>
		private string userAgent;

		/// <summary>
		/// Captured from the last response, so after redirects it can differ from the requested
		/// address.
		/// </summary>
		private Uri responseUri;

		private string contentType;

		/// <summary>
		/// The web request timeout
		/// </summary>
		public int? Timeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return timeout;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				timeout = value;
			}
		}

		/// <summary>
		/// The custom user agent
		/// </summary>
		public string UserAgent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return userAgent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				userAgent = value;
			}
		}

		/// <summary>
		/// The response URI
		/// </summary>
		public Uri ResponseUri
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return responseUri;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				responseUri = value;
			}
		}

		/// <summary>
		/// The response content type
		/// </summary>
		public string ContentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return contentType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				contentType = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AdvancedWebClient"/> class.
		/// </summary>
		/// <param name="urlsLog">The URLs log</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AdvancedWebClient(IUrlsLog urlsLog)
		{
			// The log is required because every overload writes to it before sending.
			this.urlsLog = urlsLog ?? throw new ArgumentNullException(nameof(urlsLog));
		}

		/// <summary>
		/// Sends the specified name/value collection to the resource identified by the specified URI.
		/// </summary>
		/// <param name="source">The source of the URL.</param>
		/// <param name="address">The URI of the resource to which to send data.</param>
		/// <param name="data">The <see cref="T:System.Collections.Specialized.NameValueCollection" /> to send to the resource.</param>
		/// <returns>
		/// A <see cref="T:System.Byte" /> array containing the body of the response from the resource.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] UploadValues(UrlLogSource source, string address, NameValueCollection data)
		{
			// Logged before the call, so the entry exists even when the request throws.
			urlsLog.Add(address, source);
			try
			{
				return UploadValues(address, data);
			}
			catch (WebException ex)
			{
				// The WebException is rewrapped so callers get an IWebResponse; non-HTTP failures
				// carry a null response.
				throw new WebResponseException(ex.Message, ex.Status, ex.Response is HttpWebResponse httpResponse ? new WebResponse(httpResponse) : null);
			}
		}

		/// <summary>
		/// Sends the contents of a file to a resource, by using the specified URI, and writes the server response to a local file.
		/// </summary>
		/// <param name="source">The source of the URL.</param>
		/// <param name="address">The URI of the destination resource.</param>
		/// <param name="fileName">The local file used to send data to the resource.</param>
		/// <returns>
		/// A <see cref="T:System.Byte" /> array containing the body of a response from the resource.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] UploadFile(UrlLogSource source, string address, string fileName)
		{
			// This overload does not wrap WebException, so callers see the raw exception here.
			urlsLog.Add(address, source);
			return UploadFile(address, fileName);
		}

		/// <summary>
		/// Downloads the specified resource to a local file as an asynchronous operation.
		/// </summary>
		/// <param name="source">The source of the URL.</param>
		/// <param name="address">The URI specifying the resource to download.</param>
		/// <param name="fileName">The name of the file to be placed on the local computer.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DownloadFileAsync(UrlLogSource source, Uri address, string fileName)
		{
			// Logged when the download starts; the download itself finishes later on another
			// thread.
			urlsLog.Add(address, source);
			try
			{
				DownloadFileAsync(address, fileName);
			}
			catch (WebException ex)
			{
				// Only errors thrown while starting the download reach this handler; failures
				// during the transfer come through DownloadFileCompleted.
				throw new WebResponseException(ex.Message, ex.Status, ex.Response is HttpWebResponse httpResponse ? new WebResponse(httpResponse) : null);
			}
		}

		/// <summary>
		/// Returns a <see cref="T:System.Net.WebRequest" /> object for the specified resource.
		/// </summary>
		/// <param name="uri">A <see cref="T:System.Uri" /> that identifies the resource to request.</param>
		/// <returns>
		/// A new <see cref="T:System.Net.WebRequest" /> object for the specified resource.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override WebRequest GetWebRequest(Uri uri)
		{
			// The user agent and timeout are applied per request, so changing them affects only
			// later requests.
			WebRequest webRequest = base.GetWebRequest(uri);
			HttpWebRequest httpWebRequest = webRequest as HttpWebRequest;
			if (httpWebRequest != null)
			{
				if (!string.IsNullOrEmpty(UserAgent))
				{
					// Set directly on the request, so it takes precedence over any User-Agent
					// value in the Headers collection.
					httpWebRequest.UserAgent = UserAgent;
				}
				if (Timeout.HasValue)
				{
					httpWebRequest.Timeout = Timeout.Value;
				}
			}
			return webRequest;
		}

		/// <summary>
		/// Returns the <see cref="T:System.Net.WebResponse" /> for the specified <see cref="T:System.Net.WebRequest" />.
		/// </summary>
		/// <param name="request">A <see cref="T:System.Net.WebRequest" /> that is used to obtain the response.</param>
		/// <returns>
		/// A <see cref="T:System.Net.WebResponse" /> containing the response for the specified <see cref="T:System.Net.WebRequest" />.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override System.Net.WebResponse GetWebResponse(WebRequest request)
		{
			// If base throws, ResponseUri and ContentType keep their values from the previous
			// response.
			System.Net.WebResponse webResponse = base.GetWebResponse(request);
			ResponseUri = webResponse?.ResponseUri;
			ContentType = webResponse?.ContentType;
			return webResponse;
		}

		/// <summary>
		/// Explicit interface events forward to the inherited WebClient events, so handlers
		/// attached through either path are the same.
		/// </summary>
		event DownloadProgressChangedEventHandler IWebClient.DownloadProgressChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				DownloadProgressChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				DownloadProgressChanged -= value;
			}
		}

		event AsyncCompletedEventHandler IWebClient.DownloadFileCompleted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				DownloadFileCompleted += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				DownloadFileCompleted -= value;
			}
		}
	}
}
