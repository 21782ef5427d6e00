// Stand-in for ZetaProducerHtmlCompressor's HtmlCompressor: HTML is minified by WebMarkupMin.Core's
// HtmlMinifier. Markup that WebMarkupMin cannot read throws with its error text.
using System;
using System.Linq;
using WebMarkupMin.Core;

namespace ZetaProducerHtmlCompressor.Internal
{
    public class HtmlCompressor
    {
        /// <summary>
        /// The HTML in its minified form.
        /// </summary>
        public string compress(string html)
        {
            var result = new HtmlMinifier().Minify(html);
            if (result.Errors.Count > 0)
                throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors.Select(i => i.Message)));

            return result.MinifiedContent;
        }
    }
}
