/*
 * Keys that name application styles and templates, grouped only by blank lines. With no explicit
 * values they number 0 to 50 in order, so ButtonNormalBackground is 0, EmptySelection is 50, and
 * inserting a member renumbers all after it.
 */
namespace Prirodor.Base
{
    public enum AppStyle
    {
        ButtonNormalBackground,
        ButtonNormalBorder,
        PanelBackground,

        Button,
        ToggleButton,
        ImageButton,
        DialogButton,

        NormalErrorTemplate,
        BlackErrorTemplate,
        Default,
        SourceCodeDefault,
        BlueLinkLabel,
        BlueLinkButton,

        Image,
        PasswordBox,
        WebBrowser,
        ToggleSwitch,
        FilterToggleButton,
        HeadingIcon,

        OneColumnLayout,
        OneColumnLayoutB,
        TwoColumnLayout,

        DataGrid,
        NoAlternateRowDataGrid,
        ResultsDataGrid,
        ResultsNoAlternateRowsDataGrid,

        DataGridColumns,
        Thumb,
        GridSplitter,

        ExportLabel,
        ExportTopLabel,
        ExportTextBox,
        ExportGrid,
        ExportCheckBox,

        #region Styles / Ribbon

        /// <summary>
        /// The Ribbon region is only a source fold; its fifteen members take values 34 to 48 like
        /// any others.
        /// </summary>
        RibbonSmallButton,
        RibbonBigButton,
        RibbonMediumButton,
        RibbonBigSplitButton,
        RibbonMediumSplitButton,
        RibbonMenuItem,
        RibbonWindow,
        Ribbon,
        RibbonAppMenuButton,
        RibbonAppMenuText,
        RibbonAppMenuSeparator,
        RibbonQuickAccessButton,
        RibbonQuickAccessSplitButton,
        RibbonBarPanel,
        RibbonBar,

        #endregion

        /// <summary>
        /// AnalysisInProgress and EmptySelection follow the ribbon members as 49 and 50.
        /// </summary>
        AnalysisInProgress,
        EmptySelection
    }
}
