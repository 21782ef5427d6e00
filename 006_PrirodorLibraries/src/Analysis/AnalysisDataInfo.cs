using Prirodor.Base.Model;
using System;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Represents a configuration for analysis data object.
    /// </summary>
    [XmlRoot("analysis-info")]
    public sealed class AnalysisDataInfo : AppXmlFile
    {
        /// <summary>
        /// Gets/Sets a elapsed time of analysis.
        /// </summary>
        [XmlElement("elapsed")]
        public int Elapsed { get; set; }

        /// <summary>
        /// Date and time when an analysis was started.
        /// </summary>
        [XmlElement("created")]
        public DateTime Created { get; set; }

        /// <summary>
        /// The number of total count items that was found.
        /// </summary>
        [XmlElement("count")]
        public int UrlsTotalCount { get; set; }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public AnalysisDataInfo()
        {

        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="data">Analysis data object.</param>
        public AnalysisDataInfo(AnalysisData data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            // Stored as whole milliseconds in an int, so the fraction is dropped, e.g. 1.9 ms
            // becomes 1, and a run past about 24.8 days overflows the int.
            Elapsed = (int)data.Elapsed.TotalMilliseconds;
            Created = data.Created;
            // Serialized under the element "count", not the property name, so renaming the
            // property keeps saved files readable but renaming the element does not.
            UrlsTotalCount = data.UrlsTotalCount;
        }
    }
}
