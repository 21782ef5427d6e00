using System;
using System.IO;
using Common;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Logic.Implementations.Domains;
using Xunit;

namespace Prirodor.Logic.Tests
{
    /// <summary>
    /// PublicSuffixList and DomainHelper as the container joins them, with the program's settings
    /// folder in a temporary folder. Initialize writes out and loads the bundled list (no download).
    /// </summary>
    public class DomainTests
    {
        internal static readonly DomainHelper Helper = CreateDomainHelper(out List, out DataFolder);
        private static readonly PublicSuffixList List;
        private static readonly string DataFolder;

        private static DomainHelper CreateDomainHelper(out PublicSuffixList list, out string dataFolder)
        {
            var softwareDefaults = new TestHost.TemporaryFolderDefaults();
            var storageProvider = new StorageProvider(softwareDefaults);
            list = new PublicSuffixList(TestHost.CreateNetProvider(new UrlsLogDouble()), storageProvider,
                new InitializationManager(storageProvider), new RegistrySettings(softwareDefaults), new NoTaskWorkerFactory());
            list.Initialize();
            dataFolder = storageProvider.RootPath;
            return new DomainHelper(list);
        }

        [Theory]
        [InlineData("www.example.co.uk", "example.co.uk", "co.uk")]
        [InlineData("Blog.Example.COM", "example.com", "com")]
        [InlineData("a.b.example.com", "example.com", "com")]
        [InlineData("www.city.kawasaki.jp", "city.kawasaki.jp", "kawasaki.jp")] // exception rule !city.kawasaki.jp
        [InlineData("shop.foo.kawasaki.jp", "shop.foo.kawasaki.jp", "foo.kawasaki.jp")] // wildcard rule *.kawasaki.jp
        [InlineData("co.uk", null, "co.uk")]
        [InlineData("localhost", "localhost", null)]
        public void DomainHelper_SplitsHostsByThePublicSuffixList(string host, string domain, string suffix)
        {
            Assert.Equal(suffix, Helper.GetDomainSuffix(host));
            Assert.Equal(domain, Helper.GetDomainName(host));
        }

        [Fact]
        public void PublicSuffixList_WritesTheBundledListToTheDataFolderAndRejectsBadHosts()
        {
            Assert.True(List.Suffixes.Length > 1000);
            Assert.Contains("// ===BEGIN ICANN DOMAINS===", List.AsString());
            Assert.True(File.Exists(Path.Combine(DataFolder, "Data", "public_suffix_list.dat")));

            Assert.Equal("example.org", Helper.GetDomainName(new Uri("https://www.example.org/path")));
            Assert.Throws<ArgumentNotValidException>(() => Helper.GetDomainName(new Uri("/relative", UriKind.Relative)));
            Assert.Throws<ArgumentNullOrWhiteSpaceException>(() => Helper.GetDomainSuffix(" "));
        }
    }
}
