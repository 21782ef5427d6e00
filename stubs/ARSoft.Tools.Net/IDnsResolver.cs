// Stand-in for ARSoft.Tools.Net's resolver interface (the DNS library is served only for net6).
using System.Collections.Generic;
using System.Net;

namespace ARSoft.Tools.Net.Dns
{
    public interface IDnsResolver
    {
        List<IPAddress> ResolveHost(string name);

        DomainName ResolvePtr(IPAddress address);
    }
}
