namespace Prirodor.API.LinksChecking
{
	/// <summary> Represents an object which contains links. </summary>
	public interface IHasLinks
	{
		/// <summary> Gets the links. </summary>
		ILink[] Links { get; }

		/// <summary> Determines if any of the links is a plain Url and returns it. </summary>
		/// <returns>The first link with absolute URL type. Otherwise null.</returns>
		string GetAbsoluteUrl();
	}
}
