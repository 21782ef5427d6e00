using System;
using System.Collections.Specialized;
using Prirodor.API.Load;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Web.Robots;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    public class RobotsFileTests
    {
        const string Robots = "User-agent: *\nDisallow: /private/\nAllow: /private/open.html\n\nUser-agent: BadBot\nDisallow: /\n\nSitemap: http://example.com/sitemap.xml\n";

        [Fact]
        public void AllowsAndDisallowsPathsForAUserAgent()
        {
            var robots = RobotsFile.Load(Robots, out var errors);

            Assert.Empty(errors);
            Assert.True(robots.IsAllowed(new Uri("http://example.com/page.html"), "Googlebot"));
            Assert.False(robots.IsAllowed(new Uri("http://example.com/private/data.html"), "Googlebot"));
            Assert.True(robots.IsAllowed(new Uri("http://example.com/private/open.html"), "Googlebot"));
            Assert.False(robots.IsAllowed(new Uri("http://example.com/page.html"), "BadBot"));
            Assert.Equal(new[] { "http://example.com/sitemap.xml" }, robots.Sitemaps);
        }

        [Fact]
        public void ConsecutiveLowercaseAgentsShareTheRules()
        {
            var robots = RobotsFile.Load("user-agent: A\nuser-agent: B\ndisallow: /private/\n", out var errors);

            Assert.Empty(errors);
            Assert.False(robots.IsAllowed(new Uri("http://example.com/private/x.html"), "A"));
            Assert.False(robots.IsAllowed(new Uri("http://example.com/private/x.html"), "B"));
        }

        [Fact]
        public void RobotsMetaAndHeaderDirectivesAreRecognised()
        {
            Assert.Equal(RobotContent.NoIndex | RobotContent.NoFollow | RobotContent.UnavailableAfter,
                AnalysisHelper.ParseRobotsContent("noindex, nofollow, unavailable_after: 2030-01-01", out var date));
            Assert.Equal("2030-01-01", date);
            Assert.Equal(IndexRestriction.HttpHeaderAll, AnalysisHelper.IsDisallowedHeader(new NameValueCollection { { "X-Robots-Tag", "noindex" } }));
        }

        [Fact]
        public void ReportsAnInvalidLine()
        {
            RobotsFile.Load("User-agent: *\nthis is not a rule\n", out var errors);

            Assert.Single(errors);
        }
    }
}
