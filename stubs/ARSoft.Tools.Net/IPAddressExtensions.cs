// Stand-in for ARSoft.Tools.Net's IPAddress extensions (the DNS library is served only for net6).
using System;
using System.Net;

namespace ARSoft.Tools.Net
{
    public static class IPAddressExtensions
    {
        /// <summary>
        /// The address with its bytes in reverse order (1.2.3.4 gives 4.3.2.1), as DNS lists and
        /// reverse zones name it.
        /// </summary>
        public static IPAddress Reverse(this IPAddress ipAddress)
        {
            if (ipAddress == null)
                throw new ArgumentNullException(nameof(ipAddress));

            var bytes = ipAddress.GetAddressBytes();
            Array.Reverse(bytes);
            return new IPAddress(bytes);
        }
    }
}
