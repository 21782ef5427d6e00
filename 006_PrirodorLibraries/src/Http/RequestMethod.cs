namespace Prirodor.Libraries.Http
{
    /// <summary>
    /// The HTTP method of a request; the name is sent as it stands.
    /// </summary>
    public enum RequestMethod
    {
        GET,
        POST,
        HEAD
    }
}
