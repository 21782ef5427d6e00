// Stand-in for ARSoft.Tools.Net's DNS answer message (the DNS library is served only for net6): the
// answer records of one DnsClient response.
using System.Collections.Generic;

namespace ARSoft.Tools.Net.Dns
{
    public class DnsMessage
    {
        internal DnsMessage(List<DnsRecordBase> answerRecords)
        {
            AnswerRecords = answerRecords;
        }

        public List<DnsRecordBase> AnswerRecords { get; }
    }
}
