/*
 * Holds case-insensitive, culture-invariant, compiled regular expressions that check HTML
 * attribute values, and sets up the empty lists for tag, attribute and event definitions. The
 * static constructor builds the readonly patterns and the lists once, before the class is first
 * used. InitializePatterns fills the writable value patterns separately, so those fields are null
 * until it has run. Several of those fields point at one shared Regex instance. Each pattern is
 * anchored with ^ and $, so a whole value must match, not just part of it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Prirodor.Libraries.Web.Html {
    public static partial class HtmlDefinitions {

        internal static readonly Regex HomePageRegex;
        internal static readonly Regex SchemeJavascriptRegex;
        internal static readonly Regex LinkRelRegex;
        internal static readonly Regex SrcsetRegex;
        internal static readonly Regex LengthRegex;
        internal static readonly Regex ImageAlignOrBaselineRegex;
        internal static readonly Regex ExtendedAlignRegex;
        internal static readonly Regex ImageAlignRegex;
        internal static readonly Regex LeftRightTopAlignRegex;
        internal static readonly Regex CellAlignRegex;

        /// <summary>
        /// These fields are not readonly because InitializePatterns assigns them outside the static
        /// constructor; reading one before that call yields null.
        /// </summary>
        internal static Regex IdRegEx;
        internal static Regex VersionRegex;
        internal static Regex DivVersionRegex;
        internal static Regex DateInFutureRegex;
        internal static Regex Html5ValueRegex;
        internal static Regex CommonValueRegex;
        internal static Regex SecondaryValueRegex;
        internal static Regex TertiaryValueRegex;

        /// <summary>
        /// Builds the value patterns the definitions name; Initialize runs it before any
        /// definition is added.
        /// </summary>
        private static void InitializePatterns() {
            // IgnoreCase together with CultureInvariant makes "LEFT" match "left" whatever the
            // current culture is, and Compiled spends startup time to speed up repeated matching.
            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant;
            // An identifier: a letter followed by letters, digits, "-", "_", ":" or ".".
            IdRegEx = new Regex(@"^[a-z][\w\-:.]*$", options);
            // A version or public identifier such as "-//W3C//DTD HTML 4.01//EN" or "1.0".
            VersionRegex = new Regex(@"^[\w\-/ .:]+$", options);
            // This is an alias, not a copy, so both fields hold the same Regex object and always
            // accept the same values.
            DivVersionRegex = VersionRegex;
            // A date with an optional time, as in "2020-01-31" or "2020-01-31T10:00:00Z".
            DateInFutureRegex = new Regex(@"^\d{4}-\d{2}-\d{2}([t ]\d{2}:\d{2}(:\d{2}(\.\d+)?)?(z|[+\-]\d{2}:?\d{2})?)?$", options);
            // A value holding no markup and no line break.
            Html5ValueRegex = new Regex(@"^[^<>\r\n]*$", options);
            // The three fields below hold the same instance as Html5ValueRegex, so any value that
            // passes one of them passes all of them.
            CommonValueRegex = Html5ValueRegex;
            SecondaryValueRegex = Html5ValueRegex;
            TertiaryValueRegex = Html5ValueRegex;
        }

        #region Init
        /// <summary>
        /// The runtime runs this constructor once, before the first access to any member of the
        /// class, so the readonly patterns and the lists exist before any definition code touches
        /// them.
        /// </summary>
        static HtmlDefinitions() {
            #region Regexes
            // Compiles the shared home-page pattern string with the same options used for the
            // patterns below.
            HomePageRegex = new Regex(Common.TextHelper.HomePageRegex, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            // Matches a scheme-like prefix made of a word character followed by word characters,
            // dots or hyphens, and then ":javascript:". For example, "x-app:javascript:run()"
            // matches.
            SchemeJavascriptRegex = new Regex(@"^\w[\w\.\-]*\:javascript\:", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            // Accepts one or more keywords from the fixed list, separated by whitespace. For
            // example, "author license" matches, but "author,license" does not, because a comma is
            // not whitespace.
            LinkRelRegex = new Regex(@"^(alternate|archives|associate|author|bookmark|canonical|categories|certificate|christmas-ornament|chrome|colophone|colorschememapping|confirmational|contact|copyright|enclosure|footnote|glossary|help|imprint|index|license|link| made|map|me|micropub|microsummary|moved|next|pingback|powered-by|previous|profile|publisher|search|service|start|stylesheet|subresource|success|temporary|terms_of_use|termination|timesheet|toc|translates|ugc|up|webmention)(\s+(alternate|archives|associate|author|bookmark|canonical|categories|certificate|christmas-ornament|chrome|colophone|colorschememapping|confirmational|contact|copyright|enclosure|footnote|glossary|help|imprint|index|license|link| made|map|me|micropub|microsummary|moved|next|pingback|powered-by|previous|profile|publisher|search|service|start|stylesheet|subresource|success|temporary|terms_of_use|termination|timesheet|toc|translates|ugc|up|webmention))*$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            // Accepts comma-separated entries, each an optional leading part ended by whitespace
            // and then a descriptor: digits plus w or h, or a number plus x. For example, "small
            // 300w,large 600w" matches.
            SrcsetRegex = new Regex(@"^((?<media>[^\,]*)\s+)?(?<descriptor>(\d+w)|(\d+h)|((\d+(\.\d+)?|\.\d+)x))(\,((?<media>[^\,]*)\s+)?(?<descriptor>(\d+w)|(\d+h)|((\d+(\.\d+)?|\.\d+)x)))*$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            // A non-negative number with an optional fraction followed by one unit. For example,
            // "12.5px" and "50%" match, while "12" (no unit) and "-1px" (sign) fail.
            LengthRegex = new Regex(@"^(\d+(\.\d+)?)(%|(cm|mm)|(in|pica|pt|px))$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            // These whole-value keyword sets differ only in which alignment words they allow;
            // "middle" passes the image patterns but not CellAlignRegex.
            ImageAlignOrBaselineRegex = new Regex(@"^(baseline|bottom|left|middle|right|top)$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            ExtendedAlignRegex = new Regex(@"^(baseline|bottom|center|left|middle|right|stretch|top)$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            ImageAlignRegex = new Regex(@"^(bottom|left|middle|right|top)$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            LeftRightTopAlignRegex = new Regex(@"^(left|right|top)$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            CellAlignRegex = new Regex(@"^(center|char|justify|left|right)$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            #endregion Regexes
            #region Tags collection init
            // The tag, attribute and event lists start empty here.
            tagList = new List<HtmlTagDefinition>();
            #endregion Tags collection init
            #region Attributes list init
            globalAttributeList = new List<HtmlAttributeDefinition>();
            #endregion Attributes list init
            #region Events collection init
            globalEventList = new List<HtmlEventDefinition>();
            #endregion Events collection init
        }
        #endregion Init
    }
}
