/*
 * Tags that identify menu item kinds; values are implicit, numbered from 0 in declared order.
 */
namespace Prirodor.Base.Controls
{
    public enum MenuItemTag
    {
        SelectedItem,
        ExportTable,        
        FilterDataGrid,
        GroupExpansion,
        ViewSource,
        ViewDom,
        ViewBrowser,
        ViewHex,
    }
}
