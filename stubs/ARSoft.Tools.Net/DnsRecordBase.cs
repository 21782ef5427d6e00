// Stand-in for ARSoft.Tools.Net's DNS record (the DNS library is served only for net6): one answer
// record as DnsClient read it.
using System.Reflection;
using DnsResourceRecord = DnsClient.Protocol.DnsResourceRecord;

namespace ARSoft.Tools.Net.Dns
{
    public class DnsRecordBase
    {
        private static readonly MethodInfo recordToStringMethod =
            typeof(DnsResourceRecord).GetMethod("RecordToString", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        private readonly DnsResourceRecord record;

        internal DnsRecordBase(DnsResourceRecord record)
        {
            this.record = record;
        }

        public RecordType RecordType => (RecordType) (ushort) record.RecordType;

        public RecordClass RecordClass => (RecordClass) (ushort) record.RecordClass;

        // The TTL as the server gave it; DnsClient's TimeToLive counts down from the answer's arrival.
        public int TimeToLive => record.InitialTimeToLive;

        /// <summary>
        /// The record's data in zone file form (for example "10 mail.example.com." for MX), as
        /// DnsClient writes it.
        /// </summary>
        internal string RecordToString()
        {
            return (string) recordToStringMethod.Invoke(record, null);
        }
    }
}
