/*
 * Models a WHOIS lookup as a record holding the queried text, its query type, its top-level domain
 * and an ordered list of request and response exchanges. Callers build the record, append each
 * WhoisRequest through AddRequest and read LastRequest for the newest one. The interface view of
 * that list is a copied array. The parameterless constructors let XmlSerializer create instances,
 * and it fills the get-only Requests list by adding to the list the constructor created.
 * WhoisRequest keeps its elapsed time as a TimeSpan for export but writes it to XML as a tick
 * count.
 */
using System;
using System.Xml.Serialization;
using Prirodor.API.Domains;
using System.Net;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using Prirodor.API;
using Prirodor.API.Export;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Web.Whois
{
    public sealed class WhoisRecord : IWhoisRecord, IExportable
    {
        [ExportProperty]
        [Display(Name = "WhoisRecord_Query", ResourceType = typeof(CommonResources))]
        [XmlElement("query")]
        public string? Query
        {
            get => this.query;
            set => this.query = value;
        }

        [ExportProperty]
        [Display(Name = "WhoisRecord_Tld", ResourceType = typeof(CommonResources))]
        [XmlElement("tld")]
        public string? Tld
        {
            get => this.tld;
            set => this.tld = value;
        }

        [XmlElement("query-type")]
        [Display(Name = "WhoisRecord_QueryType", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public WhoisQueryType QueryType
        {
            get => this.queryType;
            set => this.queryType = value;
        }

        [ExportProperty]
        [XmlArray("requests")]
        [Display(Name = "WhoisRecord_Requests", ResourceType = typeof(CommonResources))]
        [XmlArrayItem("i")]
        public List<WhoisRequest> Requests => this.requests;

        /// <summary>
        /// Builds a new array on every read, so changes to that array never reach the record's
        /// list, and each call allocates again.
        /// </summary>
        [XmlIgnore] IWhoisRequest[] IWhoisRecord.Requests => Requests.Cast<IWhoisRequest>().ToArray();

        /// <summary>
        /// Null while no request has been added, otherwise the most recently appended one.
        /// </summary>
        [XmlIgnore] public WhoisRequest? LastRequest => this.requests.LastOrDefault();

        public WhoisRecord()
        {
            this.requests = new List<WhoisRequest>();
        }

        public WhoisRecord(string query, WhoisQueryType queryType, string tld)
        {
            this.requests = new List<WhoisRequest>();
            
            // Null, empty or whitespace-only queries are rejected, while tld is stored as given
            // without any check.
            if (string.IsNullOrWhiteSpace(query))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(query));
            }

            this.Query     = query;
            this.QueryType = queryType;
            this.Tld       = tld;
        }

        public IPAddress? GetIpAddress()
        {
            if (QueryType == WhoisQueryType.IpAddress)
            {
                // Parses Query once and keeps the result in ipAddress, so later calls return the
                // stored address without parsing again. Text that is not a valid IP address makes
                // IPAddress.Parse throw FormatException. For other query types the method returns
                // null.
                return this.ipAddress ??= IPAddress.Parse(this.Query!);
            }

            return null;
        }

        public void AddRequest(WhoisRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            this.requests.Add(request);
        }

        private readonly List<WhoisRequest> requests;
        private          IPAddress?         ipAddress;
        private          string?            query;
        private          string?            tld;
        private          WhoisQueryType     queryType;
    }

    public class WhoisRequest : IWhoisRequest, IExportable
    {
        [Display(Name                     = "WhoisRequest_Url", ResourceType = typeof(CommonResources))]
        [ExportProperty] [XmlElement("url")]
        public string? Url
        {
            get => this.url;
            set => this.url = value;
        }

        [Display(Name = "WhoisRequest_Command", ResourceType = typeof(CommonResources))]
        [ExportProperty] [XmlElement("command")]
        public string? Command
        {
            get => this.command;
            set => this.command = value;
        }

        [XmlElement("response")]
        [ExportProperty]
        [Display(Name = "WhoisRequest_Response", ResourceType = typeof(CommonResources))]
        public string? Response
        {
            get => this.response;
            set => this.response = value;
        }

        /// <summary>
        /// Exported under the identifier time-timespan but skipped by XmlSerializer, which writes
        /// QueryTimeTicks in its place.
        /// </summary>
        [ExportProperty(Identifier = "time-timespan")]
        [Display(Name = "WhoisRequest_QueryTime", ResourceType = typeof(CommonResources))]
        [XmlIgnore]
        public TimeSpan QueryTime
        {
            get => this.queryTime;
            set => this.queryTime = value;
        }

        /// <summary>
        /// XML carries the duration as 100-nanosecond ticks. For example, a QueryTime of 1.5
        /// seconds is written as 15000000, and reading 15000000 back sets QueryTime to 1.5 seconds
        /// again.
        /// </summary>
        [XmlElement("time")]
        public long QueryTimeTicks
        {
            get => QueryTime.Ticks;
            set => QueryTime = TimeSpan.FromTicks(value);
        }
        
        [XmlIgnore]
        public bool NoResponse => string.IsNullOrWhiteSpace(this.Response);

        public WhoisRequest() { }

        public WhoisRequest(string url, string command)
        {
            // A null or empty url or command is rejected, but unlike the record's query check,
            // whitespace-only strings pass.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullOrEmptyException(nameof(url));
            }

            if (string.IsNullOrEmpty(command))
            {
                throw new ArgumentNullOrEmptyException(nameof(command));
            }

            this.Url     = url;
            this.Command = command;
        }

        private string?  url;
        private string?  command;
        private string?  response;
        private TimeSpan queryTime;
    }
}
