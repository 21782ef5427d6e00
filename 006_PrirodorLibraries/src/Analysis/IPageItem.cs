namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// An item that belongs to one analysed page.
    /// </summary>
    public interface IPageItem
    {
        SitePage Page { get; }
    }
}
