/*
 * Holds shared warning checks for analysis processors, and both report through the analysis
 * context only when warnings are included and their warning code is enabled in the settings.
 * EmptyTag reports empty nodes, and CheckDataUrls reports data URLs whose content is longer than
 * the configured limit.
 */
using System.Collections.Generic;
using Common;
using Common.Res;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Warnings;
using Prirodor.API.LinksChecking;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    #region Implementation
    /// <summary>
    /// Processor base class.
    /// </summary>
    public abstract class BaseAnalysisProcessor
    {
        /// <summary>
        /// Checks if tag is empty
        /// </summary>
        /// <param name="context">Analysis context instance.</param>
        /// <param name="node">Node instance</param>
        /// <returns><c>true</c> if tag is empty, otherwise <c>false</c></returns>
        protected bool EmptyTag(IAnalysisContext context, IHtmlNode node)
        {
            var returnValue = AnalysisHelper.IsEmpty(node);
            // Both warning gates are checked only after the emptiness test, so disabled warnings
            // never change the returned value.
            if (returnValue && context.Settings.IncludeWarnings && context.Settings.IsEnabled(WarningCode.TagIsEmpty))
            {
                context.OnWarning(new AnalysisWarning(node, WarningCode.TagIsEmpty, null));
            }

            // The result is returned whether or not a warning was raised, so callers can branch on
            // emptiness even with warnings off.
            return returnValue;
        }

        /// <summary>
        /// Checks the length of data URLs.
        /// </summary>
        /// <param name="context">Analysis context instance.</param>
        /// <param name="items">Items collection instance.</param>
        protected void CheckDataUrls(IAnalysisContext context, IEnumerable<IHasLinks> items)
        {
            // Returning early here skips walking every link when this warning could never be
            // reported.
            if (!context.Settings.IncludeWarnings || !context.Settings.IsEnabled(WarningCode.DataUrlExceedsSizeLimit))
            {
                return;
            }

            foreach (var item in items)
            {
                foreach (var link in item.Links)
                {
                    if (link.IsDataUrl)
                    {
                        var length = link.DataUrl.ContentLength;
                        var limit = context.Settings.GetLimit(WarningCode.DataUrlExceedsSizeLimit);
                        // The comparison is strict, so with a limit of 1024 a length of 1024
                        // passes and 1025 warns.
                        if (length > limit)
                        {
                            // Each oversized data URL raises its own warning, carrying the
                            // warning's display name, the limit and the actual length as size
                            // strings.
                            context.OnWarning(new AnalysisWarning(WarningCode.DataUrlExceedsSizeLimit, CommonResources.WarningText_LimitFormat, WarningCode.DataUrlExceedsSizeLimit.GetDisplayName(), limit.ToSizeString(), length.ToSizeString()));
                        }
                    }
                }
            }
        }
    }
    #endregion

}
