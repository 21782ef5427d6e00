/*
 * Turns a crawled page's URL into a list of SEO tips, exported through MEF as an SeoTipPlugin.
 * Execute checks the length of the page URL and, for redirects, of the response URL. When semantic
 * checking is enabled, GetSemanticUrlProblems returns one message per problem, and CheckUrl
 * formats each one into a tip. Every limit and character set is read from the shared
 * AnalysisSettingsCache.Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Prirodor.API;
using Prirodor.API.SEO;
using Prirodor.Logic.Implementations.Analysis;

namespace Prirodor.Logic.Implementations.Seo.Tips
{
	[Export(typeof(SeoTipPlugin))]
	[PluginMetadataAttribute("UrlSeoTip", "URL")]
    public sealed class UrlSeoTip : SeoTipPlugin
    {
		public override SeoTipPluginResult Execute(SeoTipPluginContext context)
		{
			var tips = new List<SeoTipResult>();

			// The comparison is strict, so a URL exactly MaxUrlLength characters long produces no
			// tip.
			if (context.Page.Url.Length > AnalysisSettingsCache.Instance.MaxUrlLength)
			{
				tips.Add(new SeoTipResult(SeoTipCategory.Tip, string.Format(Common.Res.CommonResources.SeoTipText_UrlTooLong, AnalysisSettingsCache.Instance.MaxUrlLength)));
			}

			if (context.Page.IsRedirect && context.Page.ResponseUrl.Length > AnalysisSettingsCache.Instance.MaxUrlLength)
			{
				tips.Add(new SeoTipResult(SeoTipCategory.Tip, string.Format(Common.Res.CommonResources.SeoTipText_RedirectUrlTooLong, AnalysisSettingsCache.Instance.MaxUrlLength), context.Page.ResponseUrl));
			}

			if (AnalysisSettingsCache.Instance.CheckSemanticUrl)
			{
				// Tips for the page's own URL carry no URL, while redirect tips attach ResponseUrl
				// so the tested address is shown.
				tips.AddRange(CheckUrl(context.Page.Url, Common.Res.CommonResources.SeoTipText_UrlIsNotSemantic, false));

				if (context.Page.IsRedirect)
				{
					tips.AddRange(CheckUrl(context.Page.ResponseUrl, Common.Res.CommonResources.SeoTipText_RedirectUrlIsNotSemantic, true));
				}
			}

			return new SeoTipPluginResult(tips.ToArray());
		}

		private static SeoTipResult[] CheckUrl(string url, string messageFormat, bool showUrl)
		{
			var tips = new List<SeoTipResult>();

			// Each problem fills the {0} slot of messageFormat, and a clean URL yields an empty
			// array.
			foreach (var problem in GetSemanticUrlProblems(url))
			{
				tips.Add(new SeoTipResult(SeoTipCategory.Tip, string.Format(messageFormat, problem), showUrl ? url : null));
			}

			return tips.ToArray();
		}

		private static String[] GetSemanticUrlProblems(String url)
		{
			var problems = new List<String>();

			// The Uri constructor throws UriFormatException for a relative or malformed URL.
			var uri = new Uri(url);

			if (!String.IsNullOrEmpty(uri.Query))
			{
				problems.Add(Common.Res.CommonResources.SeoTipText_QueryIsNotEmpty);
			}

			var path = uri.AbsolutePath;
			path = (new Uri(path, UriKind.Relative)).ToString(); //Decode path elements (remove '%20's and such stuff) and convert back to relative path.

			// Offending characters are kept with their duplicates, so a path with two disallowed
			// spaces reports both of them.
			var invalidChars = new List<Char>(path.Length);

			// This holds the index of the last '/' or allowed special character. Two of them in a
			// row, as in "//" or "/-", set the flag.
			var prevSpecialCharIndex = -1;
			bool adjacentSpecialChars = false;

			bool containsUpperChars = false;

			var directoryLevels = 0;

			for (var i = 0; i < path.Length; i++)
			{
				var c = path[i];

				// Char.IsLetterOrDigit follows Unicode, so non-ASCII letters and digits count as
				// valid.
				if (!Char.IsLetterOrDigit(c) && c != '/' && !AnalysisSettingsCache.Instance.SemanticUrlValidCharacters.Contains(c))
				{
					invalidChars.Add(c);
				}

				if (c == '/')
				{
					directoryLevels++;
				}

				if (c == '/' || AnalysisSettingsCache.Instance.SemanticUrlValidCharacters.Contains(c))
				{
					if (prevSpecialCharIndex != -1 && i - prevSpecialCharIndex == 1)
					{
						adjacentSpecialChars = true;
					}

					prevSpecialCharIndex = i;
				}

				containsUpperChars |= Char.IsUpper(c);
			}

			// The count is the number of slashes minus one: "/a/b/c" gives 2 and "/" gives 0.
			directoryLevels--; //First is not directory.
			if (directoryLevels > AnalysisSettingsCache.Instance.SemanticUrlMaxDirectoryLevels)
			{
				problems.Add(string.Format(Common.Res.CommonResources.SeoTipText_UrlMaxDirectoryLevels, directoryLevels));
			}

			if (containsUpperChars && AnalysisSettingsCache.Instance.SemanticUrlDisallowUpperCase)
			{
				problems.Add(string.Format(Common.Res.CommonResources.SeoTipText_UrlContainsUpperCaseCharacters));
			}

			if (invalidChars.Count > 0)
			{
				problems.Add(string.Format(Common.Res.CommonResources.SeoTipText_InvalidCharacters, new String(invalidChars.ToArray())));
			}

			if (adjacentSpecialChars)
			{
				problems.Add(Common.Res.CommonResources.SeoTipText_PathContainsMultipleSpecialChars);
			}

			foreach (var disallowedStatement in AnalysisSettingsCache.Instance.SemanticUrlDisallowedStatements)
			{
				// The match is case-insensitive anywhere in the decoded path, even inside a longer
				// word, and each statement found adds its own problem.
				if (path.IndexOf(disallowedStatement, StringComparison.OrdinalIgnoreCase) != -1)
				{
					problems.Add(string.Format(Common.Res.CommonResources.SeoTipText_PathContainsDisallowedStatement, disallowedStatement));
				}
			}

			return problems.ToArray();
		}
	}
}
