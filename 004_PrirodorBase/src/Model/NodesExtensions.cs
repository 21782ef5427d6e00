using System;
using System.Linq.Expressions;
using System.Windows.Data;
using Prirodor.Base.UI;
using Common;
using Common.WPF;
using Common.WPF.Converters;

namespace Prirodor.Base.Model
{
    /// <summary>
    /// Rozšiřující metody <see cref="Node"/>
    /// </summary>
    public static class NodesExtensions
    {
        /// <summary>
        /// Nastaví pořadí
        /// </summary>
        public static Node SetPriority(this Node node, int priority)
        {
            // Every helper returns the same node so that setup calls can be chained after
            // NodeCollection.Add.
            node.Priority = priority;
            return node;
        }

        /// <summary>
        /// Nastaví tag
        /// </summary>
        public static Node SetTag(this Node node, object tag)
        {
            node.Tag = tag;
            return node;
        }

        /// <summary>
        /// Nastaví počet vazbou na zdroj
        /// </summary>
        public static Node SetCount(this Node node, object source, string bindingPath)
        {
            // Count follows the bound source property instead of holding a fixed value.
            node.SetupBinding(Node.CountProperty, bindingPath, source);
            return node;
        }

        /// <summary>
        /// Nastaví počet
        /// </summary>
        public static Node SetCount(this Node node, int value)
        {
            // This sets a fixed Count; any earlier binding set on Count by the other overload may
            // be replaced.
            node.Count = value;
            return node;
        }

        /// <summary>
        /// Zakáže otevření v okně
        /// </summary>
        public static Node SetCantOpenInWindow(this Node node)
        {
            node.CanOpenInWindow = false;
            return node;
        }

        /// <summary>
        /// Nastaví nepermanentní
        /// </summary>
        public static Node SetNonPermanent(this Node node)
        {
            node.IsPermanent = false;
            return node;
        }

        /// <summary>
        /// Nastaví nesingleton
        /// </summary>
        public static Node SetNotSingleton(this Node node)
        {
            // Clearing IsSingleton allows more than one instance of the node.
            node.IsSingleton = false;
            return node;
        }

        /// <summary>
        /// Pokud má node podřízené, rozbalí se při kliknutí
        /// </summary>
        public static Node SetExpandOnClick(this Node node)
        {
            // This only sets the flag; the expand behaviour itself applies when the node has
            // children.
            node.ExpandOnClick = true;
            return node;
        }

        /// <summary>
        /// Akce vykonaná při vytvoření
        /// </summary>
        public static Node SetOnCreateAction(this Node node, Action<Node> action)
        {
            // The action is stored and receives the node as its argument.
            node.OnCreateAction = action;
            return node;
        }

        /// <summary>
        /// Propojí viditelnost podle <see cref="Node.Count"/>
        /// </summary>
        public static Node SetCountToVisibility(this Node node)
        {
            // Visibility is bound one-way to the node's own Count through the converter, so it
            // updates whenever Count changes, including a bound Count.
            node.SetupBinding(Node.VisibilityProperty, ReflectionHelper<Node>.GetPath(x => x.Count), node, BindingMode.OneWay, CountToVisibilityConverter.Instance);
            return node;
        }

        /// <summary>
        /// Přidá klíčová slova pro vyhledávání
        /// </summary>
        public static Node AddKeywords(this Node node, params string[] keywords)
        {
            // All given keywords are passed in one call; an empty params array still reaches
            // SetKeywords.
            node.SetKeywords(keywords);
            return node;
        }

        /// <summary>
        /// Zakáže připnutí
        /// </summary>
        public static Node SetPinDisabled(this Node node)
        {
            node.PinDisabled = true;
            return node;
        }
    }
}
