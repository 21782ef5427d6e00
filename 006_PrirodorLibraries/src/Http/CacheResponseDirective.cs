using System.ComponentModel;

namespace Prirodor.Libraries.Http
{
    /// <summary>
    /// A directive of a Cache-Control response header; the description is the directive's name
    /// in the header. CacheExtension stands for any directive not listed here.
    /// </summary>
    public enum CacheResponseDirective
    {
        [Description("public")]
        Public,
        [Description("private")]
        Private,
        [Description("no-cache")]
        NoCache,
        [Description("no-store")]
        NoStore,
        [Description("no-transform")]
        NoTransform,
        [Description("must-revalidate")]
        MustRevalidate,
        [Description("proxy-revalidate")]
        ProxyRevalidate,
        [Description("max-age")]
        MaxAge,
        [Description("s-maxage")]
        SharedMaxAge,
        CacheExtension
    }
}
