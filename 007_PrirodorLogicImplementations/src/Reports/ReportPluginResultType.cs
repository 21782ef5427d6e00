namespace Prirodor.Logic.Implementations.Reports
{
    /// <summary>
    /// The names of the built-in reports, shown in their headers.
    /// </summary>
    public static class ReportPluginResultType
    {
        public const string DuplicateContentReport = "Duplicate content";
        public const string Errors = "Errors";
        public const string KeywordsReport = "Keywords";
        public const string LinksCheckerReport = "Links checker";
    }
}
