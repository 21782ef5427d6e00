using System;
using System.Xml.Schema;
using Prirodor.API.Analysis;

namespace Prirodor.API.Html
{
    /// <summary>
    /// One message from DTD validation. Severity uses XmlSeverityType, so it is either Error or
    /// Warning. Exception marks messages that were raised as exceptions.
    /// </summary>
    public interface IDtdValidationResult : IHasSourcePosition, IHasSourcePositions, IExportable
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        string Message { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IDtdValidationResult"/> is exception.
        /// </summary>
        /// <value><c>true</c> if exception; otherwise, <c>false</c>.</value>
        bool Exception { get; }

        /// <summary>
        /// Gets the severity.
        /// </summary>
        /// <value>The severity.</value>
        XmlSeverityType Severity { get; }
    }
}
