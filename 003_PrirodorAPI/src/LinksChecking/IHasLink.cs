namespace Prirodor.API.LinksChecking
{
	/// <summary> Represents an object which contains a single link. </summary>
	/// <seealso cref="T:Prirodor.API.LinksChecking.IHasLinks" />
	public interface IHasLink : IHasLinks
	{
		/// <summary> Gets the link associated with this instance. </summary>
		ILink Link { get; }
	}
}
