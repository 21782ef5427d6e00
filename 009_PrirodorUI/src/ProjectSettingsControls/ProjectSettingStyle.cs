namespace Prirodor.UI.ProjectSettingsControls
{
    /// <summary>
    /// Keys of the shared project settings styles; the member itself is the resource key looked
    /// up by <see cref="SettingsStyleExtension"/>.
    /// </summary>
    public enum ProjectSettingStyle
    {
        SubHeader,
        TypeCheckBox,
        HorizontalGridBorder,
        VerticalGridBorder,
        WarningCode,
        WarningName,
        WarningCheckBoxGrid,
        WarningSeverityComboBox,
        WarningInteger,
        WarningGrid,
        WarningItemCheckBox,
        WarningSeverityHeader,
        WarningExceptionsLink,
        LimitSeverityHeader,
        WarningStatus
    }
}
