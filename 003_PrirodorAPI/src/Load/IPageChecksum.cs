namespace Prirodor.API.Load
{
	/// <summary> Represents a checksum of the HTML response. </summary>
	public interface IPageChecksum : IExportable
	{
		/// <summary> Gets the algorithm used to calculate the checksum ("MD5", "SHA1", etc.) </summary>
		string Algorithm { get; }

		/// <summary> Gets the calculated checksum, represented as a lower-case hex string (without the algorithm name prefix, and the dash delimiter if any). </summary>
		string Checksum { get; }
	}
}
