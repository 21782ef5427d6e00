namespace Prirodor.Libraries.Web.Minification
{
    /// <summary>
    /// Code konverter source type
    /// </summary>
    public enum CodeMinifierSourceType
    {
        /// <summary>
        /// URL
        /// </summary>
        Url,

        /// <summary>
        /// File
        /// </summary>
        File
    }
}
