/*
 * Captures one schema validation event as a read-only record of its message, severity and, when
 * known, source position.
 */
using System.Xml.Schema;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Logic.Implementations.Xsd
{
    /// <summary>
    /// Specifies the results of a given analysis.
    /// </summary>
    public class XsdValidationResult
    {
        private readonly string message;
        private readonly XmlSeverityType severity;
        private readonly SourcePosition sourcePosition;

        public string Message { get { return this.message; } }
        public XmlSeverityType Severity { get { return this.severity; } }
        public SourcePosition SourcePosition { get { return this.sourcePosition; } }

        /// <summary>
        /// Leaves Message and SourcePosition null and Severity at its default value, Error.
        /// </summary>
        public XsdValidationResult() { }
        public XsdValidationResult(ValidationEventArgs args)
        {
            this.message = args.Message;
            this.severity = args.Severity;
            // SourcePosition stays null when the event carries no exception.
            if (args.Exception != null)
            {
                this.sourcePosition = SourcePosition.Create(args.Exception);
            }
        }
    }
}
