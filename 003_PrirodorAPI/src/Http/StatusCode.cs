namespace Prirodor.API.Http
{
	using System.ComponentModel.DataAnnotations;
	using System.Xml.Serialization;

	/// <summary> Specifies the HTTP status codes returned by a server. </summary>
	/// <remarks> The only difference when compared to HttpStatusCode is that these do not contain decimal points. </remarks>
	public enum StatusCode
	{
		/// <summary> The HTTP status code was not determined by the call. This status code is assigned to the Status property on HttpWebResponse before the response is returned from the request. </summary>
		[Display(Name = "StatusCode_Undefined", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(-1)]
		Undefined = -1,

		/// <summary> No status code was specified. This status code is not a valid HTTP status code and is never returned by a server. It indicates that the Status property has not been set. </summary>
		[Display(Name = "StatusCode_None", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(0)]
		None = 0,

		/// <summary> The server has received the request headers, and the client should proceed to send the request body. </summary>
		[Display(Name = "StatusCode_Continue", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(100)]
		Continue = 100,

		/// <summary> The server is switching protocols, per the client request. </summary>
		[Display(Name = "StatusCode_SwitchingProtocols", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(101)]
		SwitchingProtocols = 101,

		/// <summary> The request succeeded. The meaning depends on the method specified in the request. </summary>
		[Display(Name = "StatusCode_OK", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(200)]
		OK = 200,

		/// <summary> The request resulted in a new resource being created before the response was sent. </summary>
		[Display(Name = "StatusCode_Created", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(201)]
		Created = 201,

		/// <summary> The request has been accepted for further processing. </summary>
		[Display(Name = "StatusCode_Accepted", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(202)]
		Accepted = 202,

		/// <summary> The returned metainformation in the entity-header is not the definitive set available from the originating server. </summary>
		[Display(Name = "StatusCode_NonAuthoritativeInformation", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(203)]
		NonAuthoritativeInformation = 203,

		/// <summary> The server has fulfilled the request, but there is no new information to send back. </summary>
		[Display(Name = "StatusCode_NoContent", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(204)]
		NoContent = 204,

		/// <summary> The request has been completed, and the client program should reset the document view that caused the request to be sent to allow the user to easily initiate another input action. </summary>
		[Display(Name = "StatusCode_ResetContent", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(205)]
		ResetContent = 205,

		/// <summary> The server has fulfilled the partial GET request for the resource. </summary>
		[Display(Name = "StatusCode_PartialContent", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(206)]
		PartialContent = 206,

		/// <summary> The requested information has multiple representations. The default action is to treat this status as a redirect and follow the contents of the Location header associated with this response. </summary>
		[Display(Name = "StatusCode_Ambiguous", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(300)]
		Ambiguous = 300,

		/// <summary> The requested information has been moved to the URI specified in the Location header. The default action when this status is received is to follow the Location header associated with the response. When the original request method was POST, the redirected request will use the GET method. </summary>
		[Display(Name = "StatusCode_MovedPermanently", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(301)]
		MovedPermanently = 301,

		/// <summary> The requested information is located at the URI specified in the Location header. The default action when this status is received is to follow the Location header associated with the response. When the original request method was POST, the redirected request will use the GET method. </summary>
		[Display(Name = "StatusCode_Redirect", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(302)]
		Redirect = 302,

		/// <summary> The response to the request can be found under a different URI and should be retrieved using a GET method on that resource. </summary>
		[Display(Name = "StatusCode_SeeOther", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(303)]
		SeeOther = 303,

		/// <summary> The client has performed a conditional GET request and access is allowed, but the document has not been modified. </summary>
		[Display(Name = "StatusCode_NotModified", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(304)]
		NotModified = 304,

		/// <summary> The requested resource must be accessed through the proxy given by the Location field. </summary>
		[Display(Name = "StatusCode_UseProxy", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(305)]
		UseProxy = 305,

		/// <summary> This status code was proposed in RFC 2068 to mean that subsequent requests should use the specified proxy. </summary>
		[Display(Name = "StatusCode_Unused", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(306)]
		Unused = 306,

		/// <summary> The request information is located at the URI specified in the Location header. The default action when this status is received is to follow the Location header associated with the response. When the original request method was POST, the redirected request will also use the POST method. </summary>
		[Display(Name = "StatusCode_TemporaryRedirect", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(307)]
		TemporaryRedirect = 307,

		/// <summary> The request could not be understood by the server. <b>BadRequest</b> is sent when no other error is applicable, or if the exact error is unknown or does not have its own error code. </summary>
		[Display(Name = "StatusCode_BadRequest", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(400)]
		BadRequest = 400,

		/// <summary> The requested resource requires authentication. The WWW-Authenticate header contains the details of how to perform the authentication. </summary>
		[Display(Name = "StatusCode_Unauthorized", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(401)]
		Unauthorized = 401,

		/// <summary> This code is reserved for future use. </summary>
		[Display(Name = "StatusCode_PaymentRequired", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(402)]
		PaymentRequired = 402,

		/// <summary> The server refuses to fulfill the request. </summary>
		[Display(Name = "StatusCode_Forbidden", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(403)]
		Forbidden = 403,

		/// <summary> The requested resource does not exist on the server. </summary>
		[Display(Name = "StatusCode_NotFound", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(404)]
		NotFound = 404,

		/// <summary> The request method (POST or GET) is not allowed on the requested resource. </summary>
		[Display(Name = "StatusCode_MethodNotAllowed", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(405)]
		MethodNotAllowed = 405,

		/// <summary> The client has indicated with Accept headers that it will not accept any of the available representations of the resource. </summary>
		[Display(Name = "StatusCode_NotAcceptable", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(406)]
		NotAcceptable = 406,

		/// <summary> The requested proxy requires authentication. The Proxy-authenticate header contains the details of how to perform the authentication. </summary>
		[Display(Name = "StatusCode_ProxyAuthenticationRequired", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(407)]
		ProxyAuthenticationRequired = 407,

		/// <summary> The client did not send a request within the time the server was expecting the request. </summary>
		[Display(Name = "StatusCode_RequestTimeout", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(408)]
		RequestTimeout = 408,

		/// <summary> The request could not be completed because of a conflict in the request. </summary>
		[Display(Name = "StatusCode_Conflict", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(409)]
		Conflict = 409,

		/// <summary> The requested resource is no longer available at the server, and no forwarding address is known. </summary>
		[Display(Name = "StatusCode_Gone", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(410)]
		Gone = 410,

		/// <summary> The required Content-Length header is not specified. </summary>
		[Display(Name = "StatusCode_LengthRequired", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(411)]
		LengthRequired = 411,

		/// <summary> A condition set for this request failed, and the request cannot be carried out. Conditions are set with conditional request headers like if-match, if-none-match, or if-unmodified-since. </summary>
		[Display(Name = "StatusCode_PreconditionFailed", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(412)]
		PreconditionFailed = 412,

		/// <summary> The request is too large for the server to process. </summary>
		[Display(Name = "StatusCode_RequestEntityTooLarge", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(413)]
		RequestEntityTooLarge = 413,

		/// <summary> The URI is too long. </summary>
		[Display(Name = "StatusCode_RequestUriTooLong", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(414)]
		RequestUriTooLong = 414,

		/// <summary> The request is an unsupported type. </summary>
		[Display(Name = "StatusCode_UnsupportedMediaType", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(415)]
		UnsupportedMediaType = 415,

		/// <summary> The range of data requested from the resource cannot be returned, either because the beginning of the range is before the beginning of the resource, or the end of the range is after the end of the resource. </summary>
		[Display(Name = "StatusCode_RequestedRangeNotSatisfiable", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(416)]
		RequestedRangeNotSatisfiable = 416,

		/// <summary> An expectation given in an Expect header could not be met by this server, or, if the server is a proxy, the server has unambiguous evidence that the request could not be met by the next-hop server. </summary>
		[Display(Name = "StatusCode_ExpectationFailed", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(417)]
		ExpectationFailed = 417,

		/// <summary> The client should switch to a different protocol such as TLS/1.0. </summary>
		[Display(Name = "StatusCode_UpgradeRequired", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(426)]
		UpgradeRequired = 426,

		/// <summary> The server encountered an unexpected condition that prevented it from fulfilling the request. </summary>
		[Display(Name = "StatusCode_InternalServerError", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(500)]
		InternalServerError = 500,

		/// <summary> The server does not support the functionality required to fulfill the request. </summary>
		[Display(Name = "StatusCode_NotImplemented", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(501)]
		NotImplemented = 501,

		/// <summary> The server, while acting as a gateway or proxy, received an invalid response from the upstream server it accessed in attempting to fulfill the request. </summary>
		[Display(Name = "StatusCode_BadGateway", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(502)]
		BadGateway = 502,

		/// <summary> The service is temporarily overloaded. </summary>
		[Display(Name = "StatusCode_ServiceUnavailable", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(503)]
		ServiceUnavailable = 503,

		/// <summary> The request was timed-out waiting for a gateway. </summary>
		[Display(Name = "StatusCode_GatewayTimeout", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(504)]
		GatewayTimeout = 504,

		/// <summary> The server does not support the HTTP protocol version used for the request. </summary>
		[Display(Name = "StatusCode_HttpVersionNotSupported", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(505)]
		HttpVersionNotSupported = 505,
	};
	
	/// <summary> High-level categorization of HTTP response status codes. </summary>
	public enum StatusCodeCategory
	{
		/// <summary> Unknown. </summary>
		[Display(Name = "StatusCodeCategory_Unknown", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(-1)]
		Unknown = -1,
		
		/// <summary> No response from the server. </summary>
		[Display(Name = "StatusCodeCategory_NoResponse", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(0)]
		NoResponse = 0,

		/// <summary> Successful response (e. g. 200 OK). </summary>
		[Display(Name = "StatusCodeCategory_Success", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(1)]
		Success = 1,

		/// <summary> Resource redirect (e. g. 302 Redirect). </summary>
		[Display(Name = "StatusCodeCategory_Redirect", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(2)]
		Redirect = 2,

		/// <summary> There was a client HTTP error (e. g. 404 Not Found). </summary>
		[Display(Name = "StatusCodeCategory_ClientError", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(3)]
		ClientError = 3,

		/// <summary> There was a server HTTP error (e. g. 500 Internal Server Error). </summary>
		[Display(Name = "StatusCodeCategory_ServerError", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(4)]
		ServerError = 4,

		/// <summary> Informational response (1xx). </summary>
		[XmlEnumValue(5)]
		Informational = 5,
	};
}
