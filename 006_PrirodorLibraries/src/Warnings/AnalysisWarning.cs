using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System;
using System.Linq;
using Commons = Common;
using Prirodor.API;
using Prirodor.API.Warnings;
using Prirodor.API.Export;
using Prirodor.API.Analysis;
using Prirodor.Base.Support;
using Prirodor.Libraries.Analysis;
using Common.WPF.Converters;
using Prirodor.Libraries.Interfaces.Html;
using Common.Res;
using JetBrains.Annotations;

namespace Prirodor.Libraries.Warnings
{

/// <summary>
/// Represents an analysis warning.
/// </summary>
[XmlRoot("warning")]
public class AnalysisWarning : PageItem, IAnalysisWarning
{
    /// <summary>
    /// Gets or sets the page identifier.
    /// </summary>
    /// <value>
    /// The page identifier.
    /// </value>
    [XmlElement("page-id")]
    public Int32 PageId { get; set; }

    /// <summary>
    /// Gets the URL.
    /// </summary>
    /// <value>
    /// The URL.
    /// </value>
    [ExportProperty(Identifier = "url")]
    [XmlIgnore, Display(Name = nameof(CommonResources.AnalysisWarning_Url), ResourceType = typeof(CommonResources))]
    public String Url
    {
        // The URL is read-only and never serialized; it is rebuilt from the stored custom URL or
        // from the page.
        get
        {
            // A custom URL that is only whitespace counts as absent, so the page URL is used
            // instead.
            if (!String.IsNullOrWhiteSpace(CustomUrl))
                return CustomUrl;

            // This yields null when no page is attached, as with page-independent warnings or
            // after deserialization until a page is set.
            return Page?.Url;
        }
    }

    /// <summary>
    /// Gets or sets the custom URL.
    /// </summary>
    /// <value>
    /// The custom URL.
    /// </value>
    [XmlElement("custom-url")]
    public String CustomUrl { get; set; }

    /// <summary>
    /// Gets the code number.
    /// </summary>
    /// <value>
    /// The code number.
    /// </value>
    [ExportProperty(Identifier = "code-number")]
    [XmlIgnore, Display(Name = nameof(CommonResources.AnalysisWarning_CodeNumber), ResourceType = typeof(CommonResources))]
    public Int32 CodeNumber => (int)Code;

    /// <summary>
    /// Gets or sets the code.
    /// </summary>
    /// <value>
    /// The code.
    /// </value>
    [ExportProperty(typeof(EnumLocalizationConverter))]
    [XmlElement("code"), Display(Name = nameof(CommonResources.AnalysisWarning_Code), ResourceType = typeof(CommonResources))]
    public WarningCode Code { get; set; }

    /// <summary>
    /// Gets the name of the code.
    /// </summary>
    /// <value>
    /// The name of the code.
    /// </value>
    [XmlIgnore]
    public String CodeName => Commons.EnumHelper.GetDisplayName(Code);

    /// <summary>
    /// Gets or sets the warning.
    /// </summary>
    /// <value>
    /// The warning.
    /// </value>
    [ExportProperty(Identifier = "warning")]
    [XmlText, Display(Name = nameof(CommonResources.AnalysisWarning_Warning), ResourceType = typeof(CommonResources))]
    public String Warning { get; set; }

    /// <summary>
    /// Gets or sets the help link.
    /// </summary>
    /// <value>
    /// The help link.
    /// </value>
    [ExportProperty]
    [XmlElement("help-link"), Display(Name = nameof(CommonResources.AnalysisWarning_HelpLink), ResourceType = typeof(CommonResources))]
    public String HelpLink { get; set; }

    /// <summary>
    /// Gets or sets the warning severity.
    /// </summary>
    /// <value>
    /// The warning severity.
    /// </value>
    [ExportProperty(typeof(EnumLocalizationConverter))]
    [XmlElement("severity"), Display(Name = nameof(CommonResources.AnalysisWarning_Severity), ResourceType = typeof(CommonResources))]
    public WarningSeverity Severity { get; set; }

    /// <summary>
    /// Gets the name of the severity.
    /// </summary>
    /// <value>
    /// The name of the severity.
    /// </value>
    [XmlIgnore]
    public String SeverityName => Commons.EnumHelper.GetDisplayName(Severity);

    /// <summary>
    /// Gets or sets the source positions of the warning.
    /// </summary>
    [XmlArray("positions"), XmlArrayItem("i"), ExportProperty]
    [Display(Name = nameof(CommonResources.AnalysisWarning_SourcePositions), ResourceType = typeof(CommonResources))]
    public SourcePosition[] SourcePositions { get; set; }

    /// <summary>
    /// Explicit interface view of the positions; it builds a new array on each call and throws if
    /// SourcePositions has been set to null.
    /// </summary>
    [XmlIgnore]
    ISourcePosition[] IHasSourcePositions.SourcePositions =>
        SourcePositions.Cast<ISourcePosition>().ToArray();

    /// <summary>
    /// Creates a new empty instance of an analysis warning.
    /// </summary>
    public AnalysisWarning()
    {
        // Every constructor chains here, so SourcePositions starts as an empty array rather than
        // null and serializes as an empty list.
        SourcePositions = new SourcePosition[0];
    }

    /// <summary>
    /// Creates a new page specific instance of an analysis warning.
    /// </summary>
    public AnalysisWarning(String customUrl, WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        CustomUrl = customUrl;
        Code = code;

        // The text is passed to String.Format only when arguments are given, so a message with
        // literal braces and no arguments is kept as is. With arguments, a bad placeholder throws
        // FormatException.
        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        // With no message, the display name of the code is used, so Warning is never null after
        // construction.
        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        // The help link always follows the code number and ignores any custom message.
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);
    }

    /// <summary>
    /// Creates a new page specific instance of an analysis warning.
    /// </summary>
    public AnalysisWarning(SitePage page, WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        // This dereferences page without a null check, so a null page throws
        // NullReferenceException.
        PageId = page.Id;
        // Both the id and the object are kept: only PageId is written to XML, and Page supplies
        // the URL while in memory.
        Page = page;
        Code = code;

        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);
    }

    /// <summary>
    /// Creates a new page independent instance of an analysis warning.
    /// </summary>
    [StringFormatMethod(nameof(warning))]
    public AnalysisWarning(WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        Code = code;

        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);
    }

    /// <summary>
    /// Creates a new page specific instance of an analysis warning.
    /// </summary>
    [StringFormatMethod(nameof(warning))]
    public AnalysisWarning(SourcePosition entity, WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        // Unlike the node and attribute overloads, a missing position here is an error, not an
        // empty position list.
        if (entity == null)
            throw new ArgumentNullException(nameof(entity));

        Code = code;

        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);
        SourcePositions = new[] { entity };
    }

    /// <summary>
    /// Creates a new page specific instance of an analysis warning.
    /// </summary>
    [StringFormatMethod(nameof(warning))]
    public AnalysisWarning(IHtmlNode node, WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        Code = code;

        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);

        // A null node is allowed and leaves the position list empty.
        if (node != null)
        {
            var position = SourcePosition.Create(node, true);

            if (position != null)
                SourcePositions = new[] { position };
        }
    }

    /// <summary>
    /// Creates a new page specific instance of an analysis warning.
    /// </summary>
    [StringFormatMethod(nameof(warning))]
    public AnalysisWarning(Base.Controls.DomNode node, WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        Code = code;

        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);

        // Casting to object forces a reference null check, which skips any == operator the DomNode
        // type may define.
        if ((object)node != null)
        {
            var position = SourcePosition.Create(node, true);

            if (position != null)
                SourcePositions = new[] { position };
        }
    }

    /// <summary>
    /// Creates a new page specific instance of an analysis warning.
    /// </summary>
    [StringFormatMethod(nameof(warning))]
    public AnalysisWarning(Base.Controls.DomNodeAttribute attribute, WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        Code = code;

        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);

        // Casting to object forces a reference null check, which skips any == operator the
        // attribute type may define.
        if ((object)attribute != null)
        {
            var position = SourcePosition.Create(attribute, true);

            if (position != null)
                SourcePositions = new[] { position };
        }
    }

    /// <summary>
    /// Creates a new page specific instance of an analysis warning.
    /// </summary>
    [StringFormatMethod(nameof(warning))]
    public AnalysisWarning(IHtmlAttribute attribute, WarningCode code, String warning = null, params Object[] args)
        : this()
    {
        Code = code;

        if (warning != null)
            warning = args.Length > 0 ? String.Format(warning, args) : warning;

        Warning = warning ?? Commons.EnumHelper.GetDisplayName(code);
        HelpLink = ApplicationLinks.GetHelpLink((Int32)Code);

        if (attribute != null)
        {
            var position = SourcePosition.Create(attribute, true);

            if (position != null)
                SourcePositions = new[] { position };
        }
    }

    /// <summary>
    /// Parses a new instance from a plugin warning giving the page identifier.
    /// </summary>
    /// <param name="pageId">The identifier of the page.</param>
    /// <param name="warning">The plugin warning.</param>
    /// <returns>The new instance.</returns>
    public static AnalysisWarning CreatePluginWarning(int pageId, PluginWarning warning)
    {
        // The text is taken as is, with no formatting and no fallback to the display name, so a
        // null plugin message stays null.
        var analysisWarning = new AnalysisWarning
        {
            PageId = pageId,
            Code = WarningCode.PluginWarning,
            Severity = warning.Severity,
            Warning = warning.Message
        };

        // A help link supplied by the plugin wins; otherwise the generic link for the plugin
        // warning code is used.
        analysisWarning.HelpLink = warning.HelpLink ?? ApplicationLinks.GetHelpLink((Int32)analysisWarning.Code);

        var position = SourcePosition.Create(warning);

        if (position != null)
            analysisWarning.SourcePositions = new[] { position };

        return analysisWarning;
    }

    /// <summary>
    /// Parses a new instance from a parsing error giving the page identifier.
    /// </summary>
    /// <param name="pageId">The identifier of the page.</param>
    /// <param name="error">The parsing error.</param>
    /// <returns>The new instance.</returns>
    public static AnalysisWarning CreateParseWarning(int pageId, IHtmlParsingError error)
    {
        // Parsing errors with no matching warning code give null, so callers must be ready to drop
        // the result.
        var code = AnalysisHelper.ToWarningCode(error.Code);

        if (!code.HasValue)
            return null;

        var analysisWarning = new AnalysisWarning
        {
            PageId = pageId,
            Code = code.Value,
            Warning = error.Reason
        };

        // Parsing errors carry no help link of their own, so it always comes from the mapped code.
        analysisWarning.HelpLink = ApplicationLinks.GetHelpLink((Int32)analysisWarning.Code);

        var position = SourcePosition.Create(error);

        if (position != null)
            analysisWarning.SourcePositions = new[] { position };

        return analysisWarning;
    }
}

}
