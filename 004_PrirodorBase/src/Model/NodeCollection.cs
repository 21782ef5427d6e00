/*
 * Builds the observable list of left-panel nodes: Add creates a node for a panel type and AddGroup
 * an expandable group node, and both append the node and return it for further setup.
 */
using System;
using System.Collections.ObjectModel;
using Prirodor.Base.UI;

namespace Prirodor.Base.Model
{
    /// <summary>
    /// Kolekce nodů levého panelu
    /// </summary>
    public class NodeCollection : ObservableCollection<Node>
    {
        /// <summary>
        /// Přidá node s panelem
        /// </summary>
        public Node Add(string header, Type panelType, VectorIcon? icon = null)
        {
            var node = new Node(header, panelType);
            // Priority follows insertion order from 1, so with two nodes already present (Count 2)
            // the new node gets priority 3.
            node.Priority = Count + 1;
            node.Icon = icon;
            base.Add(node);
            return node;
        }

        /// <summary>
        /// Přidá položku skupinu nodů
        /// </summary>
        public Node AddGroup(string header, VectorIcon? icon = null)
        {
            var node = new
                Node(header);
            node.ExpandOnClick = true;
            node.IsGroup = true;
            node.CanOpenInWindow = false;
            node.Icon = icon;
            base.Add(node);
            return node;
        }
    }
}
