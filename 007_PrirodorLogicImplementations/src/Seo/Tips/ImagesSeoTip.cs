/*
 * Warns about each image on the page that lacks usable alternate text, and attaches the image URL
 * to each tip.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Prirodor.API;
using Prirodor.API.SEO;
using Common.Res;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
    [Export(typeof(SeoTipPlugin))]
    [PluginMetadata("ImagesSeoTip", "Images")]
    public sealed class ImagesSeoTip : SeoTipPlugin
    {
        public override SeoTipPluginResult Execute(SeoTipPluginContext context)
        {
            var output = new List<SeoTipResult>();

            foreach (var item in context.Page.Content.Images)
            {
                // A null alt text and one that is empty or whitespace get different messages. An
                // image with any other text gives no tip, so a page without images returns an
                // empty result.
                if (item.AlternateText == null)
                    output.Add(new SeoTipResult(SeoTipCategory.Warning, CommonResources.SeoTipText_ImageMissingAlt, item.Url));
                else if (string.IsNullOrWhiteSpace(item.AlternateText))
                    output.Add(new SeoTipResult(SeoTipCategory.Warning, CommonResources.SeoTipText_ImageEmptyAlt, item.Url));
            }

            return new SeoTipPluginResult(output.ToArray());
        }
    }
}
