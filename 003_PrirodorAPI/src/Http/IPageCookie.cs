namespace Prirodor.API.Http
{
	using System;

	/// <summary> Represents an HTTP cookie. </summary>
	public interface IPageCookie : IExportable
	{
		/// <summary> Gets the name of the cookie. </summary>
		string Name { get; }

		/// <summary> Gets the value of the cookie. </summary>
		string Value { get; }
		
		/// <summary> Gets the comment that the server can add to a <see cref="IPageCookie"/>. </summary>
		string Comment { get; }

		/// <summary> Gets the Uri that the server provides as part of the <see cref="IPageCookie"/>. </summary>
		string CommentUrl { get; }
		
		/// <summary> Gets a value that specifies whether a cookie is accessible by client-side script. </summary>
		bool HttpOnly { get; }

		/// <summary> Gets a value that specifies whether a client is to discard the cookie after the current session. </summary>
		bool Discard { get; }
		
		/// <summary> Gets the URI for which the cookie is valid. </summary>
		string Domain { get; }
		
		/// <summary> Gets a value that indicates whether the cookie has expired. </summary>
		bool Expired { get; }

		/// <summary> Gets the current state of the cookie. </summary>
		DateTime Expires { get; }

		/// <summary> Gets the URI that is associated with the cookie. </summary>
		string Path { get; }

		/// <summary> Gets a value that indicates the security level of a <see cref="IPageCookie"/>. </summary>
		bool Secure { get; }

		/// <summary> Gets the time when this <see cref="IPageCookie"/> was last accessed by the server. </summary>
		DateTime Timestamp { get; }

		/// <summary> Gets a value that indicates the version of HTTP state maintenance to which the cookie conforms. </summary>
		int Version { get; }
		
		/// <summary> Gets a list of TCP ports that the HTTP server specifies for the <see cref="IPageCookie"/>. </summary>
		string Port { get; }
	}
}
