// Stand-in for ARSoft.Tools.Net's DNS record type (the DNS library is served only for net6). The
// values are the DNS type numbers; any number passes through to DnsClient as it is.
namespace ARSoft.Tools.Net.Dns
{
    public enum RecordType : ushort
    {
        A = 1,
        Aaaa = 28,
        Any = 255
    }
}
