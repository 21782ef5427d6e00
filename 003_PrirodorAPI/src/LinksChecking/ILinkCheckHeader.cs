namespace Prirodor.API.LinksChecking
{
	/// <summary> Represents an HTTP header used in a link check (broker). </summary>
	public interface ILinkCheckHeader : IExportable
	{
		/// <summary> Gets the header key. </summary>
		string Key { get; }

		/// <summary> Gets the header value. </summary>
		string Value { get; }
	}
}
