/*
 * Builds a tree of nodes, then gives every node in it one colour. Subclasses fill the collection
 * in Build, and BuildNodes runs that step before the colour pass so that newly added nodes are
 * coloured too. The static helpers walk both Children and TemplateChildren, and they also turn
 * enum members or public constants into keyword string arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Prirodor.Base.Support;
using Common;

namespace Prirodor.Base.Model
{
    public abstract class ANodesBuilder : NodeCollection, INodesBuilder
    {
        private readonly Color nodeColor;

        protected ANodesBuilder(Color color)
        {
            nodeColor = color;
        }

        protected abstract void Build();

        /// <summary>
        /// Build must run before the colour pass, because nodes added after it would keep their
        /// default colour.
        /// </summary>
        public void BuildNodes()
        {
            Build();

            SetNodeColorRecursive(nodeColor);
        }

        private void SetNodeColorRecursive(Color c)
        {
            SetNodeColorRecursive(this, c);
        }

        /// <summary>
        /// Depth-first walk that sets the colour on each node, then descends into Children and then
        /// TemplateChildren, so template subtrees match the visible ones.
        /// </summary>
        private static void SetNodeColorRecursive(IEnumerable<Node> e, Color c)
        {
            foreach (var ie in e)
            {
                ie.Color = c;
                SetNodeColorRecursive(ie.Children, c);
                SetNodeColorRecursive(ie.TemplateChildren, c);
            }
        }

        /// <summary>
        /// Applies one help link to every node reachable from this collection. It covers only nodes
        /// that already exist, so call it after the nodes are added.
        /// </summary>
        protected void SetHelpUrl(PermalinkUrl url)
        {
            SetHelpUrl(this, url);
        }

        private static void SetHelpUrl(IEnumerable<Node> e, PermalinkUrl url)
        {
            foreach (var ie in e)
            {
                ie.HelpUrl = url;
                SetHelpUrl(ie.Children, url);
                SetHelpUrl(ie.TemplateChildren, url);
            }
        }

        /// <summary>
        /// For each member of enum T, in GetValues order, adds the display name and/or the
        /// description. With both flags true an enum of 3 members gives 6 strings, and with both
        /// false the array is empty.
        /// </summary>
        protected static string[] GetKeywords<T>(bool displayName = true, bool description = false)
        {
            var l = new List<string>();
            foreach (var e in Enum.GetValues(typeof(T)).Cast<Enum>())
            {
                if (displayName)
                    l.Add(EnumHelper.GetDisplayName(e));
                if (description)
                    l.Add(EnumHelper.GetDescription(e));
            }
            return l.ToArray();
        }

        /// <summary>
        /// Collects the values of public constants, including inherited ones, and reads each value
        /// as a string. Static readonly fields are skipped by the IsLiteral/IsInitOnly test.
        /// </summary>
        protected static string[] GetConstKeywords(Type type)
        {
            var l = new List<string>();
            foreach (var i in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                if (i.IsLiteral && !i.IsInitOnly)
                {
                    var val = (string)i.GetValue(null);
                    l.Add(val);
                }
            }
            return l.ToArray();
        }
    }
}
