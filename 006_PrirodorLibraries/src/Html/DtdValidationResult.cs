/*
 * Holds one problem found while validating a page's markup against its DTD, in a form that can be
 * serialized to XML, exported and shown with localized captions. An instance is built in one of
 * two ways. An XmlException means the document could not be parsed, so it is always recorded as an
 * error and flagged as an exception. A ValidationEventArgs keeps the severity that the validator
 * reported. In both cases the message is copied, and the source position is taken from the
 * exception when one is available.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.Libraries.Analysis;
using Common.Res;

namespace Prirodor.Libraries.Html
{
    /// <summary>
    /// The explicit interface members let analysis code read positions without adding extra
    /// serialized properties.
    /// </summary>
    public class DtdValidationResult : PageItem, IDtdValidationResult, IHasSourcePosition, IHasSourcePositions
    {
        #region Properties

        [Display(Name = "DtdValidationResult_Message", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("message")]
        public string Message { get; set; }

        [Display(Name = "DtdValidationResult_Exception", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlAttribute("exception")]
        public bool Exception { get; set; }

        [Display(Name = "DtdValidationResult_Severity", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlAttribute("severity")]
        public XmlSeverityType Severity { get; set; }

        [Display(Name = "DtdValidationResult_SourcePosition", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("position")]
        public SourcePosition SourcePosition { get; set; }

        #endregion

        #region IHasSourcePosition Members

        /// <summary>
        /// XmlIgnore keeps this interface view from being serialized a second time next to the
        /// public SourcePosition.
        /// </summary>
        [XmlIgnore]
        ISourcePosition IHasSourcePosition.SourcePosition
        {
            get { return SourcePosition; }
        }

        #endregion

        #region IHasSourcePositions Members

        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions
        {
            // AnalysisHelper.GetPositions builds the array from this item.
            get { return AnalysisHelper.GetPositions(this); }
        }

        #endregion

        #region Constructors

        public DtdValidationResult()
        {
        }

        /// <summary>
        /// Used when the parser itself throws, so no validation severity is available.
        /// </summary>
        public DtdValidationResult(XmlException exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            // Marks the result as a parse failure rather than a validation notice, and the caller
            // can tell the two apart.
            Exception = true;
            Severity = XmlSeverityType.Error;
            Message = exception.Message;
            SourcePosition = SourcePosition.Create(exception);
        }

        /// <summary>
        /// Used by validation callbacks. Exception keeps its default of false, even when args
        /// carries an exception object.
        /// </summary>
        public DtdValidationResult(ValidationEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            Severity = args.Severity;
            Message = args.Message;

            // Warnings may arrive without an exception, and then SourcePosition stays null.
            if (args.Exception != null)
            {
                SourcePosition = SourcePosition.Create(args.Exception);
            }
        }

        #endregion
    }
}
