/*
 * Concrete navigation history for Node, adding nothing to the base class.
 */
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model {
	public class NavigationManager : BaseNavigationManager<Node> {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavigationManager() { }
	}
}
