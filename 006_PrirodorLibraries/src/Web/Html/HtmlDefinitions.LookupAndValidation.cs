/*
 * Answers lookup and validation questions against the class's Events, Attributes and Tags
 * collections and its IdentifierPattern. Lookups return the first entry that matches, or null when
 * none does. The tag queries are lazy iterators that walk Tags on each enumeration. IsValidNesting
 * builds on GetValidParents, so both see the same tag tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prirodor.Libraries.Web.Css;
using Prirodor.Libraries.Web.Html;
using Prirodor.Libraries.Web.Script;
using Prirodor.Rules.Definitions.Data.Web.Html;

namespace Prirodor.Libraries.Web.Html
{
    public static partial class HtmlDefinitions
    {
        /// <summary>
        /// Names are compared ignoring case, so "OnClick" and "onclick" find the same entry; if two
        /// entries share a name, the earlier one wins.
        /// </summary>
        public static HtmlEventDefinition GetEvent(string eventName)
        {
            var value = Events.FirstOrDefault(i => i.Name.Equals(eventName, StringComparison.OrdinalIgnoreCase));
            return value;
        }

        /// <summary>
        /// Unlike GetAttribute, the match is decided by each definition's IsMatch rather than by
        /// name equality, so the two lookups can return different results for the same input.
        /// </summary>
        public static HtmlAttributeDefinition MatchAttribute(string attributeName)
        {
            var value = Attributes.FirstOrDefault(i => i.IsMatch(attributeName));
            return value;
        }

        public static HtmlAttributeDefinition GetAttribute(string attributeName)
        {
            var value = Attributes.FirstOrDefault(i => i.Name.Equals(attributeName, StringComparison.OrdinalIgnoreCase));
            return value;
        }

        /// <summary>
        /// Uses EqualsRegex, while the class-name and id checks below use ContainsRegex with the
        /// same pattern, so the checks need not agree on one value.
        /// </summary>
        public static bool IsNameValid(string value) {
            var pattern = IdentifierPattern;
            var result = value.EqualsRegex(pattern);
            return result;
        }

        public static bool IsClassNameValid(string value) {
            var pattern = IdentifierPattern;
            var result = value.ContainsRegex(pattern);
            return result;
        }

        public static bool IsIdValid(string value)
        {
            var pattern = IdentifierPattern;
            var result = value.ContainsRegex(pattern);
            return result;
        }

        /// <summary>
        /// Yields each top-level tag and then its descendants before moving to the next top-level
        /// tag.
        /// </summary>
        public static IEnumerable<HtmlTagDefinition> EnumerateTags() {
            foreach (var child in Tags) {
                yield return child;
                foreach (var descendant in child.Descendants()) {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Only top-level Tags are scanned as candidate parents, not their descendants, so a tag
        /// nested only below another tag is never returned as a parent.
        /// </summary>
        public static IEnumerable<HtmlTagDefinition> GetValidParents(string child)
        {
            foreach (var tag in Tags)
            {
                if (tag.Children.Any(i => i.Is(child)))
                {
                    yield return tag;
                }
            }
        }

        /// <summary>
        /// If several top-level tags match the parent name, the children of each are yielded in
        /// turn.
        /// </summary>
        public static IEnumerable<HtmlTagDefinition> GetValidChildren(string parent)
        {
            foreach (var tag in Tags)
            {
                if (tag.Is(parent))
                {
                    foreach (var child in tag.Children)
                    {
                        yield return child;
                    }
                }
            }
        }

        public static bool IsTagValid(string tagName) {
            var result = Tags.Any(i => i.Name.Equals(tagName, StringComparison.OrdinalIgnoreCase));
            return result;
        }

        /// <summary>
        /// Only the names matter, compared ignoring case, so this gives the same answer as the
        /// string overload for the same names.
        /// </summary>
        public static bool IsValidNesting(HtmlTagDefinition parent, HtmlTagDefinition child) {
            var sources = GetValidParents(child.Name);
            var result = sources.Any(i => i.Name.Equals(parent.Name, StringComparison.OrdinalIgnoreCase));
            return result;
        }

        public static bool IsValidNesting(string parentName, string childName) {
            var sources = GetValidParents(childName);
            var result = sources.Any(i => i.Name.Equals(parentName, StringComparison.OrdinalIgnoreCase));
            return result;
        }

        /// <summary>
        /// A tag counts only if it passes both checks for WebBrowsers.All as well as matching the
        /// name.
        /// </summary>
        public static bool HasOptionalCloseTag(string name)
        {
            var result = Tags.Any(i => i.IsValid(WebBrowsers.All) && i.CanClose(WebBrowsers.All) && i.Is(name));
            return result;
        }

        public static bool IsSelfClosing(string name)
        {
            var result = Tags.Any(i => i.IsValid(WebBrowsers.All) && i.IsVoid(WebBrowsers.All) && i.Is(name));
            return result;
        }
    }
}
