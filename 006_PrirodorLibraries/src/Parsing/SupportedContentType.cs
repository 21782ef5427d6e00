using Prirodor.API;
using Prirodor.Libraries.Http;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CR = Common.Res;

namespace Prirodor.Libraries.Parsing
{
    /// <summary>
    /// Defines the content types supported by the parsers.
    /// </summary>
    public enum SupportedContentType
    {

        /// <summary>
        /// No content type.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.None)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_None")]
        [Description("")]
        None,

        /// <summary>
        /// The content is an HTML file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.TextHtml)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_TextHtml")]
        [Description("HTML Page")]
        [MimeValidation("text/plain")]
        [Extension("htm")]
        [IsTextType]
        [MimeTypes("text/html", "application/xhtml+xml")]
        TextHtml,

        /// <summary>
        /// The content is an XML file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.TextXml)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_TextXml")]
        [Description("XML File")]
        [MimeValidation("text/plain")]
        [Extension("xml")]
        [IsTextType]
        [MimeTypes("text/xml", "application/xml")]
        TextXml,

        /// <summary>
        /// The content is a plain text file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.TextPlain)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_TextPlain")]
        [Description("Text File")]
        [IsTextType]
        [Extension("txt")]
        [MimeTypes("text/plain")]
        TextPlain,

        /// <summary>
        /// The content is a CSV file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.TextCsv)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_TextCsv")]
        [Description("CSV File")]
        [MimeValidation("text/plain")]
        [Extension("csv")]
        [IsTextType]
        [MimeTypes("text/csv")]
        TextCsv,

        /// <summary>
        /// The content is an Microsoft Word file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.Word)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_Word")]
        [Description("Microsoft Word")]
        [MimeValidation("application/x-zip-compressed")]
        [Extension("docx")]
        [MimeTypes("application/vnd.openxmlformats-officedocument.wordprocessingml.document")]
        Word,

        /// <summary>
        /// The content is an Microsoft Excel file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.Excel)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_Excel")]
        [Description("Microsoft Excel")]
        [MimeValidation("application/x-zip-compressed")]
        [Extension("xlsx")]
        [MimeTypes("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")]
        Excel,

        /// <summary>
        /// The content is an Adobe PDF file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.Pdf)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_Pdf")]
        [Description("Adobe PDF")]
        [MimeValidation("application/octet-stream")]
        [Extension("pdf")]
        [MimeTypes("application/pdf")]
        Pdf,

        /// <summary>
        /// The content is an RSS file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.Rss)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_Rss")]
        [Description("RSS Feed")]
        [DetermineByContent(typeof(DetermineRssContent))]
        [MimeValidation("text/plain")]
        [Extension("xml")]
        [IsTextType]
        [MimeTypes("text/xml", "application/xml", "text/rss+xml", "application/rss+xml")]
        Rss,

        /// <summary>
        /// The content is a Sitemap XML file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.Sitemap)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_Sitemap")]
        [Description("XML Sitemap")]
        [DetermineByContent(typeof(DetermineSitemapContent))]
        [MimeValidation("text/plain")]
        [Extension("xml")]
        [IsTextType]
        [MimeTypes("text/xml", "application/xml")]
        Sitemap,
        /// <summary>
        /// The content is a Sitemap Index XML file.
        /// </summary>
        [XmlEnumValue((int)SupportedContentType.SitemapIndex)]
        [Display(ResourceType = typeof(CR.CommonResources), Name = "SupportedContentType_SitemapIndex")]
        [Description("XML Sitemap Index")]
        [DetermineByContent(typeof(DetermineSitemapIndexContent))]
        [MimeValidation("text/plain")]
        [Extension("xml")]
        [IsTextType]
        [MimeTypes("text/xml", "application/xml")]
        SitemapIndex
    }
}
