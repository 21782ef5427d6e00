using System;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// All records of one Type for one Hostname. QueryTime is kept once for the whole group, not
    /// once per record.
    /// </summary>
    public interface IDnsRecordGroup : IExportable
    {
        /// <summary>
        /// Gets the hostname.
        /// </summary>
        /// <value>The hostname.</value>
        string Hostname { get; }

        /// <summary>
        /// Gets the records.
        /// </summary>
        /// <value>The records.</value>
        [XmlArray]
        IDnsRecord[] Records { get; }

        /// <summary>
        /// Gets the type of the record.
        /// </summary>
        /// <value>The type of the record.</value>
        DnsRecordType Type { get; }

        /// <summary>
        /// Gets the query time.
        /// </summary>
        /// <value>The query time.</value>
        TimeSpan QueryTime { get; }
    }
}
