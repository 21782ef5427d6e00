namespace Common
{
    /// <summary>
    /// Sort order of CollectionsHelper.SortBy.
    /// </summary>
    public enum SortingDirection
    {
        Ascending,
        Descending,
        Asc = Ascending,
        Desc = Descending
    }
}
