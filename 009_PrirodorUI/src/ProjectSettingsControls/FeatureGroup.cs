namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Groups of project features shown together on the features settings pane; each group has
    /// one header check box that switches all of its features.
    /// </summary>
    public enum FeatureGroup
    {
        Http,
        Load,
        Seo,
        Content,
        DataExtraction,
        Html,
        Plugins,
        Domains,
        Miscellaneous
    }
}
