/*
 * Builds the single Home navigation node in the base builder's app colour, with priority 1 and the
 * Home section tag, and with pinning and opening in a separate window turned off.
 */
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.UI.Dialogs;
using Common.Res;

namespace Prirodor.UI
{
  
	public sealed class HomeNodesBuilder : ANodesBuilder
	{
		public HomeNodesBuilder()
			: base(Prirodor.Base.AppColors.PrirodorColor)
		{
		}

		protected override void Build()
		{
			Add(CommonResources.Title_Home, typeof(Panes.HomePane), VectorIcon.LogoIcon)
                      .SetPriority(1)
									.SetTag(SectionNode.Home)
									.SetPinDisabled()
									.SetCantOpenInWindow();
		}
	}
}
