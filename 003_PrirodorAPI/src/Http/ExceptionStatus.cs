namespace Prirodor.API.Http
{
	using System.ComponentModel.DataAnnotations;
	using System.Xml.Serialization;

	/// <summary> Specifies network and other errors that can occur when using the <see cref="T:System.Net.HttpWebRequest"/> class. </summary>
	public enum ExceptionStatus
	{
		/// <summary> No error was encountered. </summary>
		[Display(Name = "ExceptionStatus_Success", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(0)]
		Success = 0,

		/// <summary> The name resolver service could not resolve the host name. </summary>
		[Display(Name = "ExceptionStatus_NameResolutionFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(1)]
		NameResolutionFailure = 1,
		
		/// <summary> The remote service point could not be contacted at the transport level. </summary>
		[Display(Name = "ExceptionStatus_ConnectFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(2)]
		ConnectFailure = 2,
		
		/// <summary> A complete response was not received from the remote server. </summary>
		[Display(Name = "ExceptionStatus_ReceiveFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(3)]
		ReceiveFailure = 3,
		
		/// <summary> A complete request could not be sent to the remote server. </summary>
		[Display(Name = "ExceptionStatus_SendFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(4)]
		SendFailure = 4,
		
		/// <summary> The request was a piplined request and the connection was closed before the response was received. </summary>
		[Display(Name = "ExceptionStatus_PipelineFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(5)]
		PipelineFailure = 5,
		
		/// <summary> The request was cancelled, the <see cref="M:System.Net.HttpWebRequest.Abort"/> method was called, or an unclassifiable error occurred. This is the default value for <see cref="T:System.Net.WebResponse"/>. </summary>
		[Display(Name = "ExceptionStatus_RequestCanceled", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(6)]
		RequestCanceled = 6,
		
		/// <summary> The response received from the server was complete but indicated a protocol-level error. For example, an HTTP protocol error such as 401 Access Denied would use this status. </summary>
		[Display(Name = "ExceptionStatus_ProtocolError", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(7)]
		ProtocolError = 7,
		
		/// <summary> The connection with the server closed unexpectedly. </summary>
		[Display(Name = "ExceptionStatus_ConnectionClosed", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(8)]
		ConnectionClosed = 8,
		
		/// <summary> A server certificate could not be validated. </summary>
		[Display(Name = "ExceptionStatus_TrustFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(9)]
		TrustFailure = 9,
		
		/// <summary> An error occurred while establishing a connection using SSL. </summary>
		[Display(Name = "ExceptionStatus_SecureChannelFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(10)]
		SecureChannelFailure = 10,
		
		/// <summary> The server response was not a valid HTTP response. </summary>
		[Display(Name = "ExceptionStatus_ServerProtocolViolation", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(11)]
		ServerProtocolViolation = 11,
		
		/// <summary> The connection for a request that specifies the Keep-alive header was closed unexpectedly. </summary>
		[Display(Name = "ExceptionStatus_KeepAliveFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(12)]
		KeepAliveFailure = 12,
		
		/// <summary> A connection was not available from the pool. This error can occur under heavy load conditions and can indicate that too many application requests are being directed to the connection group and the number of current connections to the server is at the limit specified by the <see cref="P:System.Net.ServicePoint.ConnectionLimit"/> property. </summary>
		[Display(Name = "ExceptionStatus_Pending", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(13)]
		Pending = 13,
		
		/// <summary> The request timed out before it could be completed. </summary>
		[Display(Name = "ExceptionStatus_Timeout", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(14)]
		Timeout = 14,
		
		/// <summary> The name resolver service could not resolve the proxy host name. </summary>
		[Display(Name = "ExceptionStatus_ProxyNameResolutionFailure", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(15)]
		ProxyNameResolutionFailure = 15,

		/// <summary> An error occurred that has no specified status. </summary>
		[Display(Name = "ExceptionStatus_UnknownError", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(16)]
		UnknownError = 16,

		/// <summary> An buffer overflow error occurred. </summary>
		[Display(Name = "ExceptionStatus_MessageLengthLimitExceeded", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(17)]
		MessageLengthLimitExceeded = 17,

		/// <summary> The request could not be fulfilled from the cache, and the cache policy does not permit it to get the resource from the Internet. </summary>
		[Display(Name = "ExceptionStatus_CacheEntryNotFound", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(18)]
		CacheEntryNotFound = 18,

		/// <summary> The cache policy disallows caching for the provided URL. </summary>
		[Display(Name = "ExceptionStatus_RequestProhibitedByCachePolicy", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(19)]
		RequestProhibitedByCachePolicy = 19,

		/// <summary> The policy of the custom application <see cref="T:System.Net.IWebProxy"/> disallowed caching for this request. </summary>
		[Display(Name = "ExceptionStatus_RequestProhibitedByProxy", ResourceType = typeof(ApiResources))]
		[XmlEnumValue(20)]
		RequestProhibitedByProxy = 20,
	};
}
