namespace Prirodor.API.Http
{
	using System;

	/// <summary> Represents an X509 certificate. </summary>
	public interface ICertificate : IExportable
	{
		/// <summary> Gets encoding format of the certificate. </summary>
		string Format { get; }
		
		/// <summary> Gets the name of X.509v3 certificate issuer as the distinguished name and unparsed. </summary>
		string IssuedByString { get; }

		/// <summary> Gets the name of X.509v3 certificate issuer as the distinguished name. </summary>
		ICertificateName IssuedBy { get; }
		
		/// <summary> Gets the name of X.509v3 certificate recipient as the distinguished name and unparsed. </summary>
		string SubjectString { get; }

		/// <summary> Gets the name of X.509v3 certificate recipient as the distinguished name. </summary>
		ICertificateName Subject { get; }

		/// <summary> Gets the X.509 format version of the certificate. </summary>
		int Version { get; }

		/// <summary> Gets a value indicating whether the current date is within the date range for which the certificate is valid. </summary>
		bool Valid { get; }

		/// <summary> Gets the algorithm used to create the public key. </summary>
		string PublicKeyAlgorithm { get; }

		/// <summary> Gets the length, in bits, of the public key. </summary>
		int PublicKeySize { get; }

		/// <summary> Gets the algorithm used to create the signature of a certificate. </summary>
		string SignatureAlgorithm { get; }
		
		/// <summary> Gets the serial number of the certificate. </summary>
		string SerialNumber { get; }
		
		/// <summary> Gets the sha1sum of the certificate. </summary>
		string Thumbprint { get; }

		/// <summary> Gets the date that the certificate takes effect. </summary>
		DateTime BeginsOn { get; }
		
		/// <summary> Gets the date the certificate expires. </summary>
		DateTime ExpiresOn { get; }
		
		/// <summary> Gets a value indicating whether the certificate was signed using its own private key. </summary>
		bool SelfSigned { get; }

		/// <summary> Gets the associated parent object, if any (e.g. the page or the site object.) May be <c>null</c>. </summary>
		ICertificate Parent { get; }

		/// <summary> Returns a new instance of this object with data copied from the original instance. </summary>
		/// <returns> Clonned object. </returns>
		ICertificate Clone();
	}
}
