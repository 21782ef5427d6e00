/*
 * Field attribute giving a warning's default setting: a setting type, an enabled flag, a severity
 * and an optional limit. Each shorter constructor chains to the four-argument one, which fills in
 * enabled as true, severity as the integer value of AnalysisPriority.Medium, and no limit.
 */
using System;
using Prirodor.API.Warnings;

namespace Prirodor.Libraries.Warnings
{

/// <summary>
/// Represents a default setting for a warning.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class WarningSettingAttribute : Attribute
{
    public Type Setting { get; }

    public Boolean Enabled { get; }

    public WarningSeverity? Severity { get; }

    public Int32? Limit { get; }

    public WarningSettingAttribute(Type setting)
        : this(setting, true, (int)AnalysisPriority.Medium, null)
    {
    }

    public WarningSettingAttribute(Type setting, bool enabled)
        : this(setting, enabled, (int)AnalysisPriority.Medium, null)
    {
    }

    public WarningSettingAttribute(Type setting, int severity)
        : this(setting, true, severity, null)
    {
    }

    public WarningSettingAttribute(Type setting, int severity, bool enabled)
        : this(setting, enabled, severity, null)
    {
    }

    public WarningSettingAttribute(Type setting, int severity, int limit)
        : this(setting, true, severity, limit)
    {
    }

    public WarningSettingAttribute(Type setting, bool enabled, int severity, int? limit)
    {
        // Every constructor ends here, so no instance can hold a null Setting.
        if (setting == null)
            throw new ArgumentNullException(nameof(setting));

        Setting = setting;
        Enabled = enabled;
        // The cast keeps any integer as is, whether or not WarningSeverity names it.
        Severity = (WarningSeverity)severity;
        Limit = limit;
    }
}

}
