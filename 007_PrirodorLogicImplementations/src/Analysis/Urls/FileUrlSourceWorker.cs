/*
 * Reads URLs to analyze from the local file named in the model, raising a user-facing error when
 * the file does not exist. A path ending in .xml, in any case, is first loaded as a sitemap that
 * reads only location entries; if that yields null or throws, the whole text is scanned for URLs
 * instead, as for every other file.
 */
using System;
using System.IO;
using Prirodor.Base.App;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Web.Sitemaps;
using Common.Res;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Interfaces;
using Common;

namespace Prirodor.Logic.Implementations.Analysis.Urls
{
    public class FileUrlSourceWorker : UrlSourceWorker<FileUrlSource>
    {
        public FileUrlSourceWorker(INetProvider netProvider, IApplicationLog applicationLog, IDialogHelper dialogHelper, INavigation navigation, IAppHub appHub, IOptionsManager optionsManager, IErrorsManager errorsManager)
            : base(netProvider, applicationLog, dialogHelper, navigation, appHub, optionsManager, errorsManager, UrlSourceType.File.GetDisplayName())
        {
        }

        protected override string[] GetUrls()
        {
            if (!File.Exists(Model.FilePath))
                throw new UserException(string.Format(
                    CommonResources.FileUrlSourceWorker_Text_FileNotFound,
                    Model.FilePath));

            #region Dedicated parsers

            if (Model.FilePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // Any exception from sitemap loading is swallowed so that malformed or
                    // non-sitemap XML still falls back to text parsing.
                    Sitemap sitemap = Sitemap.LoadFromFile(Model.FilePath, SitemapParsingOptions.OnlyLocation);
                    if (sitemap != null)
                        return sitemap.GetUrls();
                }
                catch
                {
                }
            }
            #endregion

            return AnalysisHelper.ParseUrlsFromText(File.ReadAllText(Model.FilePath));
        }
    }
}
