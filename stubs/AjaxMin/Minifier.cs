// Stand-in for the Microsoft Ajax Minifier's Minifier (AjaxMin): JavaScript and CSS are minified by
// NUglify. Errors do not throw; the minified text comes back as NUglify made it.
using NUglify;

namespace Microsoft.Ajax.Utilities
{
    public class Minifier
    {
        /// <summary>
        /// The JavaScript source in its minified form.
        /// </summary>
        public string MinifyJavaScript(string source)
        {
            return Uglify.Js(source).Code;
        }

        /// <summary>
        /// The CSS source in its minified form.
        /// </summary>
        public string MinifyStyleSheet(string source)
        {
            return Uglify.Css(source).Code;
        }
    }
}
