namespace Prirodor.Libraries.Http
{
    /// <summary>
    /// An HTTP header: its name and value.
    /// </summary>
    public interface IHeader
    {
        string Key { get; }
        string Value { get; }
    }
}
