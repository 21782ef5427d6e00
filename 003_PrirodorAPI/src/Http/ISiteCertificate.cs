namespace Prirodor.API.Http
{
	/// <summary> Represents a site object containing X509 certificate metadata. </summary>
	public interface ISiteCertificate : IExportable
	{
		/// <summary> Gets the site certificate. </summary>
		ICertificate Certificate { get; }

		/// <summary> Gets the number of pages where the certificate was found. </summary>
		int Count { get; }

		/// <summary> Gets the URLs of all pages where the certificate was found. </summary>
		string[] Urls { get; }
	}
}
