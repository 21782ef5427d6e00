namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// A domain or host queued for the lookups of the domains manager.
    /// </summary>
    public interface IDomainTask
    {
        string Name { get; }
    }
}
