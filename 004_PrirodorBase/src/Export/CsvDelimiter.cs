/*
 * Export option enums: the CSV field delimiter and quotation character, the output format, and
 * whether one object or a collection is exported.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Prirodor.Base.Export;
using Common.Res;

namespace Prirodor.Base.Export
{
    /// <summary>
    /// Description holds the delimiter text itself, a tab character for Tab. Custom carries no
    /// Description, so its delimiter text cannot be read from the attribute.
    /// </summary>
    public enum CsvDelimiter
    {
        [Description("\t")]
        [Display(Name = "CsvDelimiter_Tab", ResourceType = typeof(CommonResources))]
        Tab = 0,

        [Display(Name = "CsvDelimiter_Semicolon", ResourceType = typeof(CommonResources))]
        [Description(";")]
        Semicolon = 1,

        [Display(Name = "CsvDelimiter_Comma", ResourceType = typeof(CommonResources))]
        [Description(",")]
        Comma = 2,

        [Display(Name = "CsvDelimiter_Space", ResourceType = typeof(CommonResources))]
        [Description(" ")]
        Space = 3,

        [Description("|")]
        [Display(Name = "CsvDelimiter_Pipe", ResourceType = typeof(CommonResources))]
        Pipe = 4,

        [Display(Name = "CsvDelimiter_Custom", ResourceType = typeof(CommonResources))]
        Custom = 5
    }
    
    /// <summary>
    /// Description holds the quote character. The first two Display names are the literal
    /// characters with no resource type, while None uses a CommonResources key.
    /// </summary>
    public enum CsvQuotation
    {
        [Description("\"")]
        [Display(Name = "\"" )]
        DoubleQuotation = 0,

        [Description("'")]
        [Display(Name = "'" )]
        SingleQuotation = 1,

        [Display(Name = "CsvQuotation_None", ResourceType = typeof(CommonResources))]
        [Description("")]
        None = 2
    }

    /// <summary>
    /// Values are explicit and 1 is unused, giving Excel = 0, Csv = 2 and Xml = 3, each repeated in
    /// XmlEnumValue. Excel is also the default format of IExportHistoryManager.GetExportInfo.
    /// </summary>
    public enum ExportFormat
    {
        [XmlEnumValue(0)]
        [Display(Name = "ExportFormat_Excel", ResourceType = typeof(CommonResources))]
        Excel = 0,

        [XmlEnumValue(2)]
        [Display(Name = "ExportFormat_Csv", ResourceType = typeof(CommonResources))]
        Csv = 2,

        [XmlEnumValue(3)]
        [Display(Name = "ExportFormat_Xml", ResourceType = typeof(CommonResources))]
        Xml = 3,
    }

    public enum ExportType
    {
        [XmlEnumValue(0)]
        Object = 0,

        [XmlEnumValue(1)]
        Collection = 1
    }
}
