/*
 * Checks one page area of the analysed page's SEO content against count and length rules and turns
 * each problem into a tip. Subclasses supply the area and the length bounds, and set the two
 * optional categories in their constructors; Execute reads them on each call. A missing area
 * yields one tip and stops there. Otherwise a tip for multiple occurrences may be added, and then
 * each occurrence is checked for empty content and for a decoded length outside MinLength to
 * MaxLength.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Prirodor.API;
using Prirodor.API.SEO;
using Common;
using Common.Res;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
    public abstract class BasicSeoValidation : SeoTipPlugin
    {
        protected abstract PageArea Area { get; }
        protected abstract int MinLength { get; }
        protected abstract int MaxLength { get; }

        /// <summary>
        /// When this is null, an absent area produces no tip: Execute falls through to a loop over
        /// zero tags and returns an empty result.
        /// </summary>
        protected SeoTipCategory? NotExistCategory { get; set; }
        protected SeoTipCategory? MultipleCategory { get; set; }

        public override SeoTipPluginResult Execute(SeoTipPluginContext context)
        {
            var output = new List<SeoTipResult>();

            var tags = context.Page.Seo.Content.Where(a => a.Area == this.Area).ToArray();
            if (this.NotExistCategory.HasValue && tags.Length == 0)
            {
                output.Add(new SeoTipResult(this.NotExistCategory.Value, string.Format(CommonResources.SeoTipText_TagNotExists, this.Area.GetDisplayName())));
                return new SeoTipPluginResult(output.ToArray());
            }

            if (this.MultipleCategory.HasValue && tags.Length > 1)
                output.Add(new SeoTipResult(this.MultipleCategory.Value, string.Format(CommonResources.SeoTipText_MultipleTags, this.Area.GetDisplayName(), tags.Length)));

            foreach (var item in tags)
            {
                if (string.IsNullOrWhiteSpace(item.Content))
                {
                    output.Add(new SeoTipResult(SeoTipCategory.Warning, string.Format(CommonResources.SeoTipText_EmptyContent, this.Area.GetDisplayName())));
                    continue;
                }

                // Entities are decoded before measuring, so "&amp;" counts as one character.
                string decoded = WebUtility.HtmlDecode(item.Content);
                // Both bounds are inclusive. With MinLength 10 and MaxLength 60, a decoded length
                // of 10 or 60 gives no tip, 9 gives a too-short tip and 61 gives a too-long tip.
                if (decoded.Length < this.MinLength)
                    output.Add(new SeoTipResult(SeoTipCategory.Warning, string.Format(CommonResources.SeoTipText_ContentTooShort, this.Area.GetDisplayName(), decoded.Length, this.MinLength), decoded));
                else if (decoded.Length > this.MaxLength)
                    output.Add(new SeoTipResult(SeoTipCategory.Warning, string.Format(CommonResources.SeoTipText_ContentTooLong, this.Area.GetDisplayName(), decoded.Length, this.MaxLength), decoded));
            }

            return new SeoTipPluginResult(output.ToArray());
        }
    }
}
