using System.Net.Http;
using System.Net.Http.Headers;

namespace Prirodor.Libraries.Http
{
	/// <summary>
	/// Provides names for use in caching.
	/// </summary>
	public static class CacheHeaders
	{
		/// <summary>
		/// The Cache-Control field.
		/// </summary>
		public static readonly string CacheControl = "Cache-Control";
		/// <summary>
		/// The Entity Tag field.
		/// </summary>
		public static readonly string ETag = "ETag";
		/// <summary>
		/// The Expires field.
		/// </summary>
		public static readonly string Expires = "Expires";
	}
}
