// Stand-in for ARSoft.Tools.Net's DomainName (the DNS library is served only for net6); it holds a
// parsed name, checked by the DNS label rules, for the queries handed on to DnsClient.
using System;

namespace ARSoft.Tools.Net
{
    public class DomainName
    {
        private readonly string[] labels;

        private DomainName(string[] labels)
        {
            this.labels = labels;
        }

        public static DomainName Parse(string s)
        {
            if (s == null)
                throw new ArgumentNullException(nameof(s));

            DomainName result;
            if (!TryParse(s, out result))
                throw new ArgumentException("Domain name could not be parsed", nameof(s));

            return result;
        }

        /// <summary>
        /// A name is a row of dot-separated labels of 1 to 63 characters, 255 characters at most
        /// in all; one trailing dot (the root) is allowed.
        /// </summary>
        public static bool TryParse(string s, out DomainName name)
        {
            name = null;
            if (s == null)
                return false;

            var text = s.EndsWith(".", StringComparison.Ordinal) ? s.Substring(0, s.Length - 1) : s;
            if (text.Length > 254)
                return false;

            var parts = text.Length == 0 ? new string[0] : text.Split('.');
            foreach (var part in parts)
            {
                if (part.Length == 0 || part.Length > 63)
                    return false;
            }

            name = new DomainName(parts);
            return true;
        }

        /// <summary>
        /// The name in its fully qualified form, ending with the root dot.
        /// </summary>
        public override string ToString()
        {
            return string.Join(".", labels) + ".";
        }
    }
}
