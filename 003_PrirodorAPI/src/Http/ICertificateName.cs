namespace Prirodor.API.Http
{
	/// <summary> Represents a parsed distinguished name of X509 certificate issuer or recipient. </summary>
	public interface ICertificateName : IExportable
	{
		/// <summary> Gets the "CN" key. </summary>
		string CommonName { get; }
		
		/// <summary> Gets the "O" key. </summary>
		string Organization { get; }
		
		/// <summary> Gets the "OU" key. </summary>
		string OrganizationUnit { get; }

		/// <summary> Gets the "C" key. </summary>
		string Country { get; }
		
		/// <summary> Gets the "S" key. </summary>
		string State { get; }
		
		/// <summary> Gets the "L" key. </summary>
		string Locality { get; }
	}
}
