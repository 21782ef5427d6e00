/*
 * Maps each URL source type to its concrete worker class, resolves that class from a
 * SimpleInjector container, and returns it through the IUrlSourceWorker interface.
 */
using System;
using System.Runtime.CompilerServices;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Interfaces;
using Prirodor.Logic.Implementations.Analysis.Urls;
using SimpleInjector;

namespace Prirodor.CompositionRoot
{
    public class UrlSourceWorkerFactory : IUrlSourceWorkerFactory
    {
        private readonly Container _container;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UrlSourceWorkerFactory(Container container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IUrlSourceWorker CreateWorker(UrlSourceType type)
        {
            // Concrete classes are resolved rather than the interface, so the enum value alone
            // picks the implementation. For example, Crawler yields a CrawlerUrlSourceWorker.
            switch (type)
            {
                case UrlSourceType.Sitemap:
                    return _container.GetInstance<SitemapUrlSourceWorker>();
                case UrlSourceType.Crawler:
                    return _container.GetInstance<CrawlerUrlSourceWorker>();
                case UrlSourceType.File:
                    return _container.GetInstance<FileUrlSourceWorker>();
                case UrlSourceType.Text:
                    return _container.GetInstance<TextUrlSourceWorker>();
                default:
                    // Any value outside the four handled cases, such as an integer cast to
                    // UrlSourceType, throws here instead of returning null.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
