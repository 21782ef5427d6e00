using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.UI.Dialogs;
using Common.Res;

namespace Prirodor.UI
{
  
	public sealed class HomeNodesBuilder : ANodesBuilder
	{
		protected override void Build()
		{
			// The home entry is fixed in place: it can't be pinned and can't open in a separate
			// window.
			Add(CommonResources.Title_Home, typeof(StartupScreen), VectorIcon.Home)
                      .SetPriority(1)
									.SetTag(SectionNode.Home)
									.SetPinDisabled()
									.SetCantOpenInWindow();
		}
	}
}
