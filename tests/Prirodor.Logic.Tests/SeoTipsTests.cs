using System;
using System.Linq;
using System.Reflection;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.SEO;
using Prirodor.Logic.Implementations.Seo.Tips;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// The built-in SEO tips as PageSeoAnalysisProcessor runs them, with the limits SiteAnalyzer puts
    /// into AnalysisSettingsCache from the project settings before a run.
    /// </summary>
    public class SeoTipsTests
    {
        static SeoTipsTests()
        {
            // AnalysisSettingsCache.Reinitialize(optionsManager, settings) also reads two options
            // through IOptionsManager, which needs WPF; the limits it copies from the project
            // settings are set here the same way.
            var cacheType = typeof(H1SeoTip).Assembly.GetType("Prirodor.Logic.Implementations.Analysis.AnalysisSettingsCache", true);
            var cache = cacheType.GetProperty("Instance").GetValue(null);
            void Set(string name, object value) => cacheType.GetProperty(name).SetValue(cache, value);
            foreach (var area in new[] { "Title", "MetaDescription", "H1", "H2", "H3" })
            {
                Set("Min" + area + "Length", 5);
                Set("Max" + area + "Length", 20);
            }
            Set("MaxUrlLength", 30);
            Set("CheckSemanticUrl", true);
            Set("SemanticUrlValidCharacters", new[] { '-' });
            Set("SemanticUrlDisallowUpperCase", true);
            Set("SemanticUrlMaxDirectoryLevels", 2);
            Set("SemanticUrlDisallowedStatements", new[] { "index" });
        }

        private static SeoTipPlugin[] Tips() => new SeoTipPlugin[]
        {
            new TitleSeoTip(), new MetaDescriptionSeoTip(), new H1SeoTip(), new H2SeoTip(), new H3SeoTip(), new ImagesSeoTip(), new UrlSeoTip()
        };

        private static SeoTipResult[] Run(SeoTipPlugin tip, SitePage page)
        {
            var context = (SeoTipPluginContext)Activator.CreateInstance(typeof(SeoTipPluginContext), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { page }, null);
            return tip.Execute(context).Items;
        }

        private static SitePage Page(string url, PageImage[] images, params (PageArea Area, string Content)[] areas)
        {
            var page = new SitePage(1, new Uri(url));
            page.Seo.Content.AddRange(areas.Select(i => new PageAreaContent(i.Area, i.Content)));
            page.Content.Images = images;
            return page;
        }

        [Fact]
        public void EveryBuiltInTip_PassesAGoodPage()
        {
            var page = Page("http://example.test/good-page", new[] { new PageImage { Url = "/logo.png", AlternateText = "Logo" } },
                (PageArea.Title, "Welcome home"), (PageArea.MetaDescription, "A short description"),
                (PageArea.Heading1, "Main heading"), (PageArea.Heading2, "Second level"), (PageArea.Heading3, "Third &amp; last"));

            foreach (var tip in Tips())
                Assert.True(Run(tip, page).Length == 0, tip.GetType().Name + " found a problem on a good page");
        }

        /// <summary>
        /// Missing tags and a long, non-semantic URL. Too short, too long, empty or repeated tags and
        /// images without alt text are not tried: their messages are hidden strings, which read as
        /// empty here, and SeoTipResult refuses an empty message.
        /// </summary>
        [Fact]
        public void EveryBuiltInTip_ReportsWhatFailsOnABadPage()
        {
            var page = Page("http://example.test/A/b/c/index.php?x=1", new PageImage[0]);

            SeoTipCategory[] Categories(SeoTipPlugin tip) => Run(tip, page).Select(i => i.Category).ToArray();

            // Missing title and meta description; H1 is expected too, H2 and H3 may be missing.
            Assert.Equal(new[] { SeoTipCategory.Tip }, Categories(new TitleSeoTip()));
            Assert.Equal(new[] { SeoTipCategory.Warning }, Categories(new MetaDescriptionSeoTip()));
            Assert.Equal(new[] { SeoTipCategory.Warning }, Categories(new H1SeoTip()));
            Assert.Empty(Categories(new H2SeoTip()));
            // Too long, plus five semantic problems: a query, three directory levels, upper case,
            // the '.' character and the word "index".
            var url = Categories(new UrlSeoTip());
            Assert.Equal(6, url.Length);
            Assert.All(url, i => Assert.Equal(SeoTipCategory.Tip, i));
        }
    }
}
