using System;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// One DNS answer record. Ttl is a TimeSpan, so a TTL of 3600 seconds reads as one hour. Result
    /// holds the record data as text.
    /// </summary>
    public interface IDnsRecord : IExportable
    {
        /// <summary>
        /// Gets the hostname.
        /// </summary>
        /// <value>The hostname.</value>
        string Hostname { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        DnsRecordType Type { get; }

        /// <summary>
        /// Gets the class.
        /// </summary>
        /// <value>The class.</value>
        DnsRecordClass Class { get; }

        /// <summary>
        /// Gets the DNS reply TTL.
        /// </summary>
        /// <value>The DNS reply TTL.</value>
        TimeSpan Ttl { get; }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>The result.</value>
        string Result { get; }
    }
}
