namespace Prirodor.Libraries.LinksChecking
{
    /// <summary>
    /// Link checks listed by a links fix, with the errors met on them.
    /// </summary>
    public class ListedItemsError
    {
        public LinkCheck[] Items { get; }

        public string[] Errors { get; }

        public ListedItemsError(LinkCheck[] items, string[] errors)
        {
            Items = items ?? new LinkCheck[0];
            Errors = errors ?? new string[0];
        }
    }
}
