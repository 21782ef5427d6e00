/*
 * Declares the per-page processor. It handles a SitePage using the project settings, a spellcheck
 * cache, link-check, robots.txt and domain helpers and the already finished URLs, and passes each
 * warning to a callback.
 */
using System;
using System.Collections.Generic;
using DA = Prirodor.Libraries.Analysis;
using DL = Prirodor.Libraries.Load;
using DP = Prirodor.Libraries.Projects;
using DW = Prirodor.Libraries.Warnings;

namespace Prirodor.Libraries.Interfaces.Processors
{
    public interface ISitePageAnalysisProcessor : IAnalysisProcessor
    {
        DL.SkippedUrl Process(DA.SitePage sitePage, DP.ProjectSettings settings, ISpellcheckCache wordsCache, ILinkCheckManager linkCheckManager, Action<DW.AnalysisWarning> warningsMethod, DA.IRobotsTxtChecker robotsTxtChecker, IDomainsManager domainsManager, IEnumerable<string> finishedUrls);
        void CalculateContentSize();
    }
}
