using Prirodor.API;
using Prirodor.API.Export;
using Common;
using Common.Res;
using System;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Represents an item in application log.
    /// </summary>
    public sealed class ApplicationLogItem : IExportable
    {
        /// <summary>
        /// Gets/Sets date and time when an item was created.
        /// </summary>
        [Display(Name = nameof(CommonResources.ApplicationLogItem_Created), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "created")]
        public DateTime Created { get; }

        /// <summary>
        /// Gets/Sets status.
        /// </summary>
        [Display(Name = nameof(CommonResources.ApplicationLogItem_Status), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "status")]
        public ApplicationStatus Status { get; }

        /// <summary>
        /// Gets/Sets sourcce that caused an item was created.
        /// </summary>
        [Display(Name = nameof(CommonResources.ApplicationLogItem_Source), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "source")]
        public string Source { get; }

        /// <summary>
        /// Gets/Sets message of item.
        /// </summary>
        [Display(Name = nameof(CommonResources.ApplicationLogItem_Message), ResourceType = typeof(CommonResources))]
        [ExportProperty(Identifier = "message")]
        public string Message { get; }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="status">Status of item.</param>
        /// <param name="source">Source of item.</param>
        /// <param name="message">Message of item.</param>
        public ApplicationLogItem(ApplicationStatus status, string source, string message = null)
        {
            // Local time, not UTC, so entries made across a daylight saving change can sort out of
            // order.
            Created = DateTime.Now;
            Status = status;
            Source = source;
            // Message is optional and stays null when it is left out, so exports may hold an empty
            // message column.
            Message = message;
        }
    }
}
