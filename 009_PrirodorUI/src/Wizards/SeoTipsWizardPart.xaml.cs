/*
 * Wizard page for SEO tips: fills its checkbox list with the metadata of the SeoTipPlugin plugins
 * that the plugins manager returns, ordered by name, and lets the wizard continue.
 */
using System.Linq;
using Prirodor.API.SEO;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.Wizards
{
	/// <summary>
	/// Interaction logic for SeoTipsWizardPart.xaml
	/// </summary>
	public partial class SeoTipsWizardPart : BaseWizardControl
	{
		#region Construct
		public SeoTipsWizardPart()
		{
			InitializeComponent();
			Title = CommonResources.SeoTipsWizardPart_Text_Title;
			Description = CommonResources.SeoTipsWizardPart_Text_Description;
			var pluginsManager = Locator.Instance.GetInstance<IPluginsManager>();
			// ToArray fixes the list when the page is built, so plugins returned later don't
			// appear on this instance.
			_seoTipsCheckBoxList.ItemsSource = pluginsManager.GetPlugins<SeoTipPlugin>(true)
				.OrderBy(i => i.Metadata.Name)
				.Select(i => i.Metadata)
				.ToArray();
			CanContinue = true;
		}
		#endregion
	}
}
