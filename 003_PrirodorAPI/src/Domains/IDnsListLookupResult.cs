using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// The result of checking one host against one IDnsList. IsListed has three states: null when
    /// the check was skipped, true when the host is listed, false otherwise. Treating null as false
    /// would report a skipped check as not listed.
    /// </summary>
    public interface IDnsListLookupResult : IExportable
    {
        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <value>The list.</value>
        IDnsList List { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is listed.
        /// </summary>
        /// <value><c>null</c> if the list check is skipped, <c>true</c> if this instance is listed, otherwise <c>false</c>.</value>
        bool? IsListed { get; }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        string Error { get; }
        
        
        /// <summary>
        /// Gets the query.
        /// </summary>
        /// <value>The query.</value>
        string Query { get; }

        /// <summary>
        /// Gets the TXT record data.
        /// </summary>
        /// <value>The TXT record data.</value>
        [XmlArray]
        string[] TxtRecordData { get; }

        /// <summary>
        /// Gets the query time.
        /// </summary>
        /// <value>The query time.</value>
        TimeSpan QueryTime { get; }
    }
}
