namespace Prirodor.API.Http
{
	/// <summary> Represents a site object with all unique cookie name-value pairs. </summary>
	public interface ISiteCookie : IExportable
	{
		/// <summary> Gets the unique cookie name. </summary>
		string Name { get; }

		/// <remarks> The list of URLs and different values is not made available, as it would introduce
		/// more complexity in the database which this object is intended to avoid. </remarks>
	}
}
