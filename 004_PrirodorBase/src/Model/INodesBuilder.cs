/*
 * A Node list with a BuildNodes step; INavigation.Initialize takes a sequence of these.
 */
using System.Collections.Generic;

namespace Prirodor.Base.Model
{
    public interface INodesBuilder : IList<Node>
    {
        void BuildNodes();
    }
}
