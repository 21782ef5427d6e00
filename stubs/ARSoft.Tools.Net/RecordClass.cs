// Stand-in for ARSoft.Tools.Net's DNS record class (the DNS library is served only for net6). The
// values are the DNS class numbers.
namespace ARSoft.Tools.Net.Dns
{
    public enum RecordClass : ushort
    {
        INet = 1
    }
}
