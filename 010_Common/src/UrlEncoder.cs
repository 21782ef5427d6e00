using System.Runtime.CompilerServices;
using System.Web;

namespace Common
{
    /// <summary>
    /// Encodes text for use in a URL query, e.g. "a b&amp;c" gives "a+b%26c".
    /// </summary>
    public static class UrlEncoder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UrlEncode(string text)
        {
            return HttpUtility.UrlEncode(text);
        }
    }
}
