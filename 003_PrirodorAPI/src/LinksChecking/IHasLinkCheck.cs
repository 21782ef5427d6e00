namespace Prirodor.API.LinksChecking
{
	/// <summary> Represents an object which contains a link check. </summary>
	public interface IHasLinkCheck
	{
		/// <summary> Gets the link check performed for the link, if any (e.g. NotCheckable type, etc.) </summary>
		ILinkCheck LinkCheck { get; }
	}
}
