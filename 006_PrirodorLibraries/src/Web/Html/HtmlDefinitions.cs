/*
 * Keeps a process-wide static registry of HTML tag, global attribute and global event definitions,
 * which Initialize fills once through the Define steps of this partial class, and answers lookups
 * by exact name. Tags, GlobalAttributes and GlobalEvents return a new array on each read, sorted
 * by lowercased name, so callers cannot change the registry through them. AutoCompleteList is
 * built from those sorted views on first read and cached. Lookups use SingleOrDefault, so an
 * unknown name gives null and a name registered twice throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Common;
using Prirodor.Base.App;

namespace Prirodor.Libraries.Web.Html
{
    /// <summary>
    /// Definition for HTML standard tags, attributes and events.
    /// </summary>
    public static partial class HtmlDefinitions
    {
        private static readonly List<HtmlTagDefinition> tagList = new List<HtmlTagDefinition>();
        private static readonly List<HtmlAttributeDefinition> globalAttributeList = new List<HtmlAttributeDefinition>();
        private static readonly List<HtmlEventDefinition> globalEventList = new List<HtmlEventDefinition>();
        private static List<string> autoCompleteList;

        public static bool Initialized { get; private set; }
        public static List<string> AutoCompleteList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Built from whatever the lists hold at the first read and never rebuilt
                // afterwards, so the first read belongs after Initialize.
                if(autoCompleteList == null)
                {
                    var l = new List<string>();
                    foreach (var t in Tags)
                    {
                        l.Add(t.Name);
                        // Each tag adds its bare name, then one slash-joined entry for every
                        // attribute it offers. Global attributes are included here, so a tag "t"
                        // and a global attribute "g" yield "t" and "t/g".
                        foreach (var a in t.Attributes.Concat(GlobalAttributes))
                        {
                            l.Add(string.Join("/", new string[] { t.Name, a.Name }));
                        }
                        foreach (var e in t.Events.Concat(GlobalEvents))
                        {
                            l.Add(string.Join("/", new string[] { t.Name, e.Name }));
                        }
                    }
                    // Bare global names come after all tag entries, so the whole list is not in
                    // sorted order even though each group is.
                    foreach (var ga in GlobalAttributes)
                    {
                        l.Add(ga.Name);
                    }
                    foreach (var ge in GlobalEvents)
                    {
                        l.Add(ge.Name);
                    }
                    autoCompleteList = l;
                }
                return autoCompleteList;
            }
        }
        public static HtmlTagDefinition[] Tags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The sort key is lowercased, but the lookups below compare names exactly and are
                // case-sensitive.
                return tagList.OrderBy(x => x.Name.ToLower()).ToArray();
            }
        }
        public static HtmlAttributeDefinition[] GlobalAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return globalAttributeList.OrderBy(x => x.Name.ToLower()).ToArray();
            }
        }
        public static HtmlEventDefinition[] GlobalEvents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return globalEventList.OrderBy(x => x.Name.ToLower()).ToArray();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize()
        {
            // A second call throws instead of being ignored, because the Define* steps append
            // to the static lists and running them again would duplicate every entry.
            if (Initialized)
            {
                throw new DuplicateInitializationException();
            }
            // Initialized becomes true only after every step has returned.
            InitializePatterns();
            DefineGlobalAttributes();
            DefineGlobalEvents();
            DefineElements();
            Initialized = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HtmlTagDefinition GetTag(string tagName)
        {
            if (String.IsNullOrEmpty(tagName))
            {
                throw new ArgumentNullOrEmptyException(nameof(tagName));
            }
            // SingleOrDefault scans the whole list and throws if two tags share this name, rather
            // than returning the first match.
            return tagList.SingleOrDefault(x => x.Name == tagName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HtmlAttributeDefinition GetAttribute(string attributeName)
        {
            if (String.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentNullOrEmptyException(nameof(attributeName));
            }
            return globalAttributeList.SingleOrDefault(x => x.Name == attributeName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HtmlEventDefinition GetEvent(string eventName)
        {
            if (String.IsNullOrEmpty(eventName))
            {
                throw new ArgumentNullOrEmptyException(nameof(eventName));
            }
            return globalEventList.SingleOrDefault(x => x.Name == eventName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HtmlAttributeDefinition GetAttribute(string tagName, string attributeName)
        {
            // An empty tag name gives null here, while the tag-scoped GetEvent throws for the same
            // input.
            if (String.IsNullOrEmpty(tagName))
            {
                return null;
            }
            if (String.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentNullOrEmptyException(nameof(attributeName));
            }
            // An unknown tag short-circuits to null through the null-conditional operator.
            // Otherwise the search is left to the tag definition's own GetAttribute.
            return tagList.SingleOrDefault(x => x.Name == tagName)?.GetAttribute(attributeName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HtmlEventDefinition GetEvent(string tagName, string eventName)
        {
            if (String.IsNullOrEmpty(tagName))
            {
                throw new ArgumentNullOrEmptyException(nameof(tagName));
            }
            if (String.IsNullOrEmpty(eventName))
            {
                throw new ArgumentNullOrEmptyException(nameof(eventName));
            }
            // This is the same two-step lookup as the tag-scoped GetAttribute: find the tag
            // exactly by name, then ask it for the event, with null when no tag matches.
            return tagList.SingleOrDefault(x => x.Name == tagName)?.GetEvent(eventName);
        }
    }
}
