namespace Prirodor.UI.Dialogs
{
	/// <summary>
	/// Which pages the page selection dialog lists: all analysed pages or only the filtered ones.
	/// </summary>
	public enum SelectSitePagesFilter
	{
		All,
		Filtered
	}
}
