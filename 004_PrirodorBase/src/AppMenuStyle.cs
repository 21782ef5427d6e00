/*
 * Keys that name menu item styles, from go-to-summarized and export entries to view and
 * ignore-list actions. Values are implicit, 0 to 17, and the trailing comma after
 * DisableWarningMenuItem is legal C#.
 */
namespace Prirodor.Base
{
    public enum AppMenuStyle
    {
        GoToSummarizedMenuItem,
        ExportTableMenuItem,
        ExportObjectMenuItem,
        CollapseGroupExpansionMenuItem,
        ExpandGroupExpansionMenuItem,
        CreateFilterMenuItem,
        CopyUrlToClipboardMenuItem,
        OpenUrlMenuItem,
        CopyTextToClipboardMenuItem,
        SearchEngineMenuItem,
        RecheckMenuItem,
        NavigateMenuItem,
        ViewDomMenuItem,
        ViewBrowserMenuItem,
        ViewHexMenuItem,
        ViewSourceMenuItem,
        AddToIgnoreListMenuItem,
        DisableWarningMenuItem,
    }
}
