namespace Prirodor.API.Http
{
	/// <summary> Represents an HTTP header key-value pair. </summary>
	public interface IPageHeader : IExportable
	{
		/// <summary> Gets the header key. </summary>
		string Key { get; }

		/// <summary> Gets the header value. </summary>
		string Value { get; }
	}
}
