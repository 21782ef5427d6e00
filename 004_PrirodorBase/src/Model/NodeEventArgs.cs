using System;

namespace Prirodor.Base.Model
{
    /// <summary>
    /// Argumenty události s nodem
    /// </summary>
    public sealed class NodeEventArgs : EventArgs
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public NodeEventArgs(Node node)
        {
            // Rejecting null here lets handlers read Node without checking it.
            Node = node ?? throw new ArgumentNullException(nameof(node));
        }

        /// <summary>
        /// Node
        /// </summary>
        public Node Node { get; }
    }
}
