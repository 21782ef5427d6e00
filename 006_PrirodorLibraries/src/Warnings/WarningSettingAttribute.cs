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

    /// <summary>
    /// The severity is taken as an int so it can be given as an attribute argument. It is cast
    /// without a range check, so Severity is never null even though its type allows null.
    /// </summary>
    public WarningSettingAttribute(Type setting, bool enabled, int severity, int? limit)
    {
        if (setting == null)
            throw new ArgumentNullException(nameof(setting));

        Setting = setting;
        Enabled = enabled;
        Severity = (WarningSeverity)severity;
        Limit = limit;
    }
}

}
