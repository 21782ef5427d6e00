namespace Support.Controls
{
    /// <summary>
    /// Fixed names of the application that the software defaults build on.
    /// </summary>
    public static class ApplicationDefinitions
    {
        public const string AppName = "Prirodor";

        /// <summary>
        /// User agent sent by requests that write; {0} takes the two-part version.
        /// </summary>
        public const string UserAgentWriteFormat = AppName + "/{0}";
    }
}
