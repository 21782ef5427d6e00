using Prirodor.API.Http;
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Net
{
	/// <summary>
	/// Extended web response, holding to an <see cref="T:System.Net.HttpWebResponse"/> instance
	/// </summary>
	/// <seealso cref="T:Prirodor.API.Http.IWebResponse" />
	public class WebResponse : IWebResponse, IDisposable
	{
		/// <summary>
		/// Every property reads from this response on each access, so nothing is cached.
		/// </summary>
		private readonly HttpWebResponse response;

		/// <summary>
		/// Guards against closing the inner response twice.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Gets the response URI.
		/// </summary>
		public Uri ResponseUri
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.ResponseUri;
			}
		}

		/// <summary>
		/// Gets the status code.
		/// </summary>
		/// <value>
		/// The status code.
		/// </value>
		public StatusCode StatusCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A direct numeric cast, so codes with no named StatusCode member still pass
				// through as raw numbers.
				return (StatusCode)response.StatusCode;
			}
		}

		/// <summary>
		/// Gets the content encoding.
		/// </summary>
		/// <value>
		/// The content encoding.
		/// </value>
		public string ContentEncoding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.ContentEncoding;
			}
		}

		/// <summary>
		/// Gets the type of the content.
		/// </summary>
		/// <value>
		/// The type of the content.
		/// </value>
		public string ContentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.ContentType;
			}
		}

		/// <summary>
		/// Gets the headers.
		/// </summary>
		/// <value>
		/// The headers.
		/// </value>
		public WebHeaderCollection Headers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.Headers;
			}
		}

		/// <summary>
		/// Gets the protocol version.
		/// </summary>
		/// <value>
		/// The protocol version.
		/// </value>
		public Version ProtocolVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.ProtocolVersion;
			}
		}

		/// <summary>
		/// Gets the character set.
		/// </summary>
		/// <value>
		/// The character set.
		/// </value>
		public string CharacterSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.CharacterSet;
			}
		}

		/// <summary>
		/// Gets the last modified.
		/// </summary>
		/// <value>
		/// The last modified.
		/// </value>
		public DateTime LastModified
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// HttpWebResponse returns the current time when the header is missing, so this
				// value alone cannot show whether the server sent one.
				return response.LastModified;
			}
		}

		/// <summary>
		/// Gets the server.
		/// </summary>
		/// <value>
		/// The server.
		/// </value>
		public string Server
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.Server;
			}
		}

		/// <summary>
		/// Gets the method.
		/// </summary>
		/// <value>
		/// The method.
		/// </value>
		public string Method
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return response.Method;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WebResponse"/> class.
		/// </summary>
		/// <param name="response">The inner web response.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WebResponse(HttpWebResponse response)
		{
			this.response = response ?? throw new ArgumentNullException(nameof(response));
		}

		/// <summary>
		/// Gets the response stream.
		/// </summary>
		/// <returns>A stream instance</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Stream GetResponseStream()
		{
			// The stream belongs to the inner response; disposing this wrapper closes it.
			return response.GetResponseStream();
		}

		/// <summary>
		/// Gets the response header.
		/// </summary>
		/// <param name="headerName">Name of the header.</param>
		/// <returns>The header value or null if not found</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetResponseHeader(string headerName)
		{
			// Reading from the wrapper after Dispose goes through a closed response.
			return response.GetResponseHeader(headerName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Dispose(true);
			// No finalizer is declared, so this call only matters to subclasses that add one.
			GC.SuppressFinalize(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Dispose(bool disposing)
		{
			// Repeated Dispose calls do nothing after the first.
			if (!disposed)
			{
				if (disposing)
				{
					// Closing the response releases its connection back to the pool.
					response.Close();
				}
				disposed = true;
			}
		}
	}
}
