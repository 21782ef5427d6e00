using System;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;
using Xunit;

namespace Prirodor.Libraries.Tests
{
    public class UrlNormalizationTests
    {
        // The source URLs go through the normalizer the project settings build from their steps.
        static ProjectSettings Settings()
        {
            var settings = new ProjectSettings();
            settings.UrlNormalizationDirectoryIndexes.Add(new StringItem("index.html"));
            settings.UrlNormalizationRemovedVariables.Add(new StringItem("utm_source"));
            settings.UrlNormalizationSettings = UrlNormalizationSettings.RemoveDirectoryIndex | UrlNormalizationSettings.RemoveTheFragment
                | UrlNormalizationSettings.SortTheQueryParameters | UrlNormalizationSettings.RemoveUnusedQueryVariables;
            settings.SourceUrlsNormalization = true;
            return settings;
        }

        [Fact]
        public void NormalizesWithTheProjectSteps()
        {
            var normalizer = Settings().InputUrlNormalizer;

            Assert.Equal("http://example.com/docs/?a=1&b=2",
                normalizer.NormalizeUrl("http://example.com/docs/index.html?b=2&utm_source=mail&a=1#top"));
            Assert.True(normalizer.Equals("http://example.com/docs/index.html", "http://example.com/docs/#intro"));
        }

        // The URL normalizer tool builds its normalization from the flags a new project starts with
        // and the removed query variables it is given, as UrlNormalizationSetup.CreateNormalization does.
        [Fact]
        public void DuplicateSlashesGoWithoutHarmingQueryOrFragment()
        {
            var flags = UrlNormalizationSettings.RemoveDirectoryIndex | UrlNormalizationSettings.RemoveTheFragment
                | UrlNormalizationSettings.RemoveDuplicateSlashes | UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel
                | UrlNormalizationSettings.SortTheQueryParameters | UrlNormalizationSettings.RemoveUnusedQueryVariables
                | UrlNormalizationSettings.RemoveTheQuestionMarkWhenTheQueryIsEmpty;
            var normalization = new UrlNormalization(flags, new[] { "sessionid" }, new[] { "index.html" });

            Assert.Equal("http://shop.example.org/a/b/?a=1&z=2",
                normalization.NormalizeUrl("HTTP://Shop.Example.ORG:80//a//b/index.html?z=2&sessionid=77&a=1#top"));
        }

        // A rebuilt query keeps what the parameters meant: encoded characters stay encoded, a
        // parameter without '=' stays bare and a repeated name keeps each of its values.
        [Theory]
        [InlineData(UrlNormalizationSettings.SortTheQueryParameters,
            "http://example.com/?d=1&b=1%262&c&a%26=x%3Dy%20z&d=2", "http://example.com/?c&a%26=x%3dy+z&b=1%262&d=1&d=2")]
        [InlineData(UrlNormalizationSettings.RemoveUnusedQueryVariables,
            "http://example.com/?d=1&c&sid=5&a%26=1&d=2", "http://example.com/?d=1&d=2&c&a%26=1")]
        public void RebuiltQueryKeepsItsParameters(UrlNormalizationSettings flags, string url, string expected)
        {
            Assert.Equal(expected, new UrlNormalization(flags, new[] { "sid" }).NormalizeUrl(url));
        }

        // Each step changes only its own part of the address.
        [Theory]
        [InlineData(UrlNormalizationSettings.RemoveDirectoryIndex, "http://example.com/myindex.html", "http://example.com/myindex.html")]
        [InlineData(UrlNormalizationSettings.RemoveDirectoryIndex, "http://example.com/docs/index.html?a=1", "http://example.com/docs/?a=1")]
        [InlineData(UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel, "http://example.com/go?u=http://a.org/", "http://www.example.com/go?u=http://a.org/")]
        [InlineData(UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel, "https://example.com/?r=www.a.org", "https://www.example.com/?r=www.a.org")]
        [InlineData(UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel, "http://user@example.com/p", "http://user@www.example.com/p")]
        [InlineData(UrlNormalizationSettings.RemoveTheQuestionMarkWhenTheQueryIsEmpty, "http://example.com/?q=what?", "http://example.com/?q=what?")]
        [InlineData(UrlNormalizationSettings.AddTrailingSlash, "http://example.com/docs#top", "http://example.com/docs/#top")]
        [InlineData(UrlNormalizationSettings.AddTrailingSlash, "http://example.com/docs/#top", "http://example.com/docs/#top")]
        [InlineData(UrlNormalizationSettings.RemoveDuplicateSlashes, "http://example.com/a///b", "http://example.com/a/b")]
        public void StepChangesOnlyItsPart(UrlNormalizationSettings flags, string url, string expected)
        {
            Assert.Equal(expected, new UrlNormalization(flags, null, new[] { "index.html" }).NormalizeUrl(url));
        }

        [Fact]
        public void ConcurrentCallsForOneNonHttpAddressDoNotThrow()
        {
            var normalization = new UrlNormalization(UrlNormalizationSettings.RemoveTheFragment, null);

            var next = 0;

            // Consecutive numbers go to whichever threads ask, so each address is normalized by
            // several threads at nearly the same time.
            System.Threading.Tasks.Parallel.For(0, 40000, _ => normalization.NormalizeUrl(new Uri("ftp://example.com/" + System.Threading.Interlocked.Increment(ref next) / 4)));
        }

        [Fact]
        public void MalformedUrlIsRejected()
        {
            Assert.Throws<UriFormatException>(() => Settings().InputUrlNormalizer.NormalizeUrl("http//example com"));
        }
    }
}
