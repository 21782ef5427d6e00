namespace Prirodor.UI.Interfaces
{
    /// <summary>
    /// Checks for program updates, automatically or on request.
    /// </summary>
    public interface IUpdateHelper
    {
        void AutoUpdate();

        void CheckForUpdates(string url = null);
    }
}
