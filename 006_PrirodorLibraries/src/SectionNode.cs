namespace Prirodor.Libraries
{
    /// <summary>
    /// The sections of the navigation tree that are opened or looked for by tag.
    /// </summary>
    public enum SectionNode
    {
        Home,
        Crawler,
        Detailed,
        Report,
        ReportSection,
        Settings,
        KeywordAdvanced,
        ToolsPane
    }
}
