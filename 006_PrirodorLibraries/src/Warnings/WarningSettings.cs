using System;
using System.Xml.Serialization;
using Common.Res;
using Commons = Common;
using Prirodor.API.Warnings;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Warnings
{

/// <summary>
/// Represents a size limit analysis warning setting.
/// </summary>
public class SizeLimitAnalysisWarningSetting : LimitAnalysisWarningSetting
{
    /// <summary>
    /// Gets the format.
    /// </summary>
    /// <value>
    /// The format.
    /// </value>
    [XmlIgnore]
    public override String Format => " Byte";

    /// <summary>
    /// Gets the increment for the limit.
    /// </summary>
    /// <value>
    /// The increment for the limit.
    /// </value>
    [XmlIgnore]
    public override Int32 Increment => 500;

    /// <summary>
    /// Gets the tooltip for the setting.
    /// </summary>
    /// <value>
    /// The tooltip.
    /// </value>
    [XmlIgnore]
    public override String ToolTip => CommonResources.Title_SizeInBytes;

    /// <summary>
    /// Creates a new instance of the size settings.
    /// </summary>
    public SizeLimitAnalysisWarningSetting()
    {
    }

    /// <summary>
    /// Creates a new instance of the size settings.
    /// </summary>
    /// <param name="code">The warning code.</param>
    public SizeLimitAnalysisWarningSetting(WarningCode code)
    {
        // Only the code is set here; the limit and the other fields keep whatever the base class
        // gives them.
        Code = code;
    }
}



/// <summary>
/// Represents a time limit analysis warning setting.
/// </summary>
public class TimeLimitAnalysisWarningSetting : LimitAnalysisWarningSetting
{
    /// <summary>
    /// Gets the format.
    /// </summary>
    /// <value>
    /// The format.
    /// </value>
    [XmlIgnore]
    public override String Format => " ms";

    /// <summary>
    /// Gets the increment for the limit.
    /// </summary>
    /// <value>
    /// The increment for the limit.
    /// </value>
    [XmlIgnore]
    public override Int32 Increment => 500;

    /// <summary>
    /// Gets the tooltip for the setting.
    /// </summary>
    /// <value>
    /// The tooltip.
    /// </value>
    [XmlIgnore]
    public override String ToolTip => CommonResources.Title_TimeInMs;

    /// <summary>
    /// Creates a new instance of the time settings.
    /// </summary>
    public TimeLimitAnalysisWarningSetting()
    {
    }

    /// <summary>
    /// Creates a new instance of the time settings.
    /// </summary>
    /// <param name="code">The warning code.</param>
    public TimeLimitAnalysisWarningSetting(WarningCode code)
    {
        // Only the code is set here; the limit and the other fields keep whatever the base class
        // gives them.
        Code = code;
    }
}

}
