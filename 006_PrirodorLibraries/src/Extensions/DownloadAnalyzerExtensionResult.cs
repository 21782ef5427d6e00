using Prirodor.API.Export;
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Libraries.Extensions
{
    /// <summary>
    /// Represents a base object that hold result of the <see cref="DownloadAnalyzerExtension"/>
    /// </summary>
    public abstract class DownloadAnalyzerExtensionResult : IAnalyzerExtensionResult
    {
        /// <summary>
        /// Gets/Sets URL to item
        /// </summary>
        [Display(Name = nameof(CommonResources.DownloadAnalyzerExtensionResult_Url), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "url")]
        public string Url { get; protected set; }

        /// <summary>
        /// Gets/Sets URI to item
        /// </summary>
        public Uri Uri { get; protected set; }

        /// <summary>
        /// Gets/Sets a content of item
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Flag for an item that could not be loaded; any reader of the result should check it
        /// before using Data.
        /// </summary>
        public bool CantLoad { get; set; }

        /// <summary>
        /// Gets/Sets an error message if there was occured an error during downloadin an item
        /// </summary>
        [Display(Name = nameof(CommonResources.DownloadAnalyzerExtensionResult_ErrorMessage), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "error")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Selection flag held on the result itself, so it is set per item rather than tracked in a
        /// separate list.
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Exported under the "mime-type" identifier; renaming that identifier changes the export
        /// column.
        /// </summary>
        [Display(Name = nameof(CommonResources.DownloadAnalyzerExtensionResult_MimeType), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "mime-type")]
        public string MimeType { get; set; }

        /// <summary>
        /// Virtual so a derived result can compute the extension instead of storing it; it is
        /// exported as "extension".
        /// </summary>
        [Display(Name = nameof(CommonResources.DownloadAnalyzerExtensionResult_Extension), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "extension")]
        public virtual string Extension { get; set; }

        /// <summary>
        /// Holds a checksum string for the item; it has no export or display attribute, so it never
        /// appears in exports.
        /// </summary>
        public string Checksum { get; set; }
    }
}
