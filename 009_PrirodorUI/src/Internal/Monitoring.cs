namespace Prirodor.UI.Internal
{
    /// <summary>
    /// Source label of the links the program itself monitors (its website, the update check and
    /// the connection test links) in the application links checker.
    /// </summary>
    internal static class Monitoring
    {
    }
}
