/*
 * Keys that name value converters, such as message-box button to visibility or integer to boolean.
 * Values are implicit, 0 to 22 in declaration order, so only appending keeps the existing numbers.
 */
namespace Prirodor.Base
{
    public enum BaseConverter
    {
        MessageBoxButtonToVisibility,
        MessageBoxResultToIsDefault,

        SettingsNameMulti,
        TreeViewLine,

        LanguageToDefinition,
        EqualsFilter,
        VectorIcon,
        RunningInfoToVisibility,
        RunningInfoToBoolean,

        NotNullToHeight,
        NotNullToMinHeight,
        NoResultsHelp,
        ExportPropertyComboBoxSelect,
        FilterToolTip,
        FilterIcon,
        ColumnWidth,
        IntegerToBoolean,
        SearchTextToBackground,
        DataFilterQuickSearchPadding,
        DataFilterQuickSearchFontWeight,
        Records,

        RibbonToolTipDisabledText,
        UrlTextBoxPadding
    }
}
