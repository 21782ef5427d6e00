// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): the enumerations the
// program names, with only the members it uses.
namespace DevComponents.WpfRibbon
{
    /// <summary>
    /// Visual style of a ribbon. The program only passes a numeric value, so no member is named.
    /// </summary>
    public enum eRibbonVisualStyle
    {
    }

    /// <summary>
    /// Stock colour of a context group.
    /// </summary>
    public enum eContextGroupColor
    {
        Orange
    }

    /// <summary>
    /// Which part of a button is shown.
    /// </summary>
    public enum eButtonPartVisibility
    {
        Button,
        Header
    }
}
