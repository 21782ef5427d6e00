using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Prirodor.API.Html;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Web.Html;
using Common;
using Common.Res;

namespace Prirodor.Logic.Implementations.Analysis
{
    /// <summary>
    /// Helper methods for parsing a DTD DOCTYPE declaration.
    /// </summary>
    public static class DoctypeParser
    {
        /// <summary>
        /// The root element and the PUBLIC type come first. The identifier group takes everything
        /// between the first pair of quotes. The address group is optional and accepts only http,
        /// https or ftp addresses.
        /// </summary>
        private static readonly Regex RegexPublicIdentifier =
            new Regex(@"<!DOCTYPE\s+(?<element>[^\s>]+)\s+(?<type>PUBLIC)\s+""(?<fpi>[^""]+)"""
                      + @"([\s]+""(?<uri>(http|https|ftp)://.+)"")?",
                RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches the root element and a PUBLIC keyword followed by an empty quoted identifier,
        /// with an optional quoted address after it.
        /// </summary>
        private static readonly Regex RegexPublicIdentifierUriOnly =
            new Regex(@"<!DOCTYPE\s+(?<element>[^\s>]+)\s+(?<type>PUBLIC)\s+""""(\s+""(?<uri>(http|https|ftp)://.+)"")?",
                RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// Splits an identifier such as "-//W3C//DTD HTML 4.01//EN" into register "-", owner "W3C",
        /// class "DTD", description "HTML 4.01" and language "EN". The language must have two
        /// letters, optionally followed by a two-letter region.
        /// </summary>
        private static readonly Regex RegexFpi =
            new Regex(@"(?<register>[-+])//(?<owner>.+)//(?<class>[a-z]+)(\s+(?<description>.+))?//(?<language>[a-z]{2}(-[a-z]{2})?)",
                RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches only the bare form such as "&lt;!DOCTYPE html&gt;", with optional spaces around
        /// the brackets. Any identifier or extra token makes it fail.
        /// </summary>
        private static readonly Regex RegexHtml5Doctype =
            new Regex(@"^\s*<\s*!DOCTYPE\s+html\s*>\s*$",
                RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

        /// <summary>
        /// Parses the DTD DOCTYPE declaration of the HTML page.
        /// </summary>
        /// <param name="context">Context of the analysis.</param>
        /// <param name="warnings">Warnings to show in console.</param>
        /// <returns>Parsed DOCTYPE declaration.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DoctypeDeclaration ParseDoctype(IAnalysisContext context, out List<AnalysisWarning> warnings)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));

            warnings = new List<AnalysisWarning>();

            // Remember that HTML parser automatically corrects missing opening/closing, so DTD declaration will always
            // present even if it does not exist.
            if (context.Page.DomTree == null)
                return null;

            // Materialised once because it is read twice, for the doctype search and for the check
            // of what comes before the first declaration.
            var allNodes = context.Page.DomTree.GetChildrenRecursively().ToArray();
            var dtdNodes =
                allNodes
                    .Where(i =>
                        i.Type == DomNodeType.Text
                        && i.Header.StartsWith("<!DOCTYPE", StringComparison.OrdinalIgnoreCase)
                        && !i.HasAncestor(HtmlElements.Textarea))
                    // Note: we need this ignoring of <!DOCTYPE>s inside <textarea> elements, as in some HTML5 examples,
                    //       <!DOCTYPE HTML> is demonstrated as textarea's content.
                    .ToArray();

            // A missing doctype is reported only for HTML pages, and the method returns null
            // either way.
            if (dtdNodes.Length == 0)
            {
                if (context.Page.IsHtml && context.Settings.IsEnabled(WarningCode.MissingDoctypeInHtmlPage))
                    warnings.Add(new AnalysisWarning(WarningCode.MissingDoctypeInHtmlPage));

                return null;
            }

            // Every declaration is listed in the source positions, but only the first one is
            // parsed.
            if (dtdNodes.Length > 1 && context.Settings.IsEnabled(WarningCode.MultipleDoctypeDeclarations))
            {
                var w = new AnalysisWarning(
                    WarningCode.MultipleDoctypeDeclarations,
                    CommonResources.WarningText_DoctypeDefinedMultipleTimes,
                    dtdNodes.Length);
                w.SourcePositions = SourcePosition.Create(dtdNodes, context);
                warnings.Add(w);
            }

            DomNode node = dtdNodes[0];

            // The doctype must come before any element; only element nodes ahead of the first
            // declaration count, so text or comments before it raise no warning.
            if (allNodes.Before(node).Any(i => i.Type == DomNodeType.Element)
                && context.Settings.IsEnabled(WarningCode.InvalidDoctypePosition))
            {
                // Note: it would be nice to use SourcePosition, but SourcePosition.Start is later used for statistics
                // which we don't want to happen in this case.

                warnings.Add(
                    new AnalysisWarning(
                        WarningCode.InvalidDoctypePosition,
                        CommonResources.WarningText_DoctypeMustBeFirst));
            }

            // Cleaning the source code
            string declaration = node.ToString();
            // Collapses every run of white space to one space after trimming, so the patterns
            // below can rely on single spaces between tokens.
            declaration = TextHelper.RegexWhiteSpaces.Replace(declaration.Trim(), " ");

            DoctypeDeclaration result = new DoctypeDeclaration(declaration);
            ParseDeclarationInternal(result);

            // When no pattern matched, the result is still returned, holding only the cleaned
            // text, so callers can show it.
            if (!result.Parsed)
            {
                if (context.Settings.IsEnabled(WarningCode.CantParseDoctype))
                    warnings.Add(new AnalysisWarning(node, WarningCode.CantParseDoctype));

                return result;
            }

            // A strict declaration with no public identifier is reported only after a successful
            // parse.
            if (result.Type == DtdType.System && string.IsNullOrWhiteSpace(result.FPI)
                && context.Settings.IsEnabled(WarningCode.DoctypeFormalPublicIdentifierIsEmpty))
            {
                // Note: this Settings check is needless, as SGML compatibility warning is off by default. But I prefer
                // checking it here for the sake of completeness.

                warnings.Add(new AnalysisWarning(node, WarningCode.DoctypeFormalPublicIdentifierIsEmpty));
            }

            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ParseDeclarationInternal(DoctypeDeclaration declaration)
        {
            if (RegexHtml5Doctype.IsMatch(declaration.Declaration))
            {
                declaration.Parsed = true;
                declaration.RootElement = HtmlElements.Html;
                declaration.IsHtml5 = true;
            }

            // This pattern is tried even after the HTML5 match above, so a match here can
            // overwrite the values set there.
            Match m = RegexPublicIdentifier.Match(declaration.Declaration);

            if (m.Success)
            {
                declaration.FPI = m.Groups["fpi"].Value;
                declaration.Uri = m.Groups["uri"].Value;
            }
            else if ((m = RegexPublicIdentifierUriOnly.Match(declaration.Declaration)).Success)
            {
                declaration.Uri = m.Groups["uri"].Value;
            }

            // Leaves Parsed unchanged, so a declaration that matched only the HTML5 pattern stays
            // parsed.
            if (!m.Success)
                return;

            declaration.Parsed = true;
            declaration.RootElement = m.Groups["element"].Value;

            declaration.Type =
                (DtdType)Enum.Parse(typeof(DtdType), m.Groups["type"].Value, true);

            // The owner details are filled only when the identifier matches the expected format.
            // Otherwise they keep their earlier values.
            if (!String.IsNullOrWhiteSpace(declaration.FPI))
            {
                Match fpi = RegexFpi.Match(declaration.FPI);

                if (fpi.Success)
                {
                    // A "+" register prefix marks a registered owner, and "-" marks an
                    // unregistered one.
                    declaration.RegisteredOwner =
                        String.Equals(fpi.Groups["register"].Value, "+", StringComparison.Ordinal);
                    declaration.OwnerIdentifier = fpi.Groups["owner"].Value;
                    declaration.Class = fpi.Groups["class"].Value;
                    declaration.Description = fpi.Groups["description"].Value;
                    declaration.Language = fpi.Groups["language"].Value;
                }
            }
        }
    }
}
