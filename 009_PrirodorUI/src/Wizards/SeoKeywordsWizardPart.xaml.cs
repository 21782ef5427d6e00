/*
 * Wizard page for keyword settings: sets its title and description, and provides sort handlers for
 * the project's target and excluded keyword lists. Each handler shows the same "items were sorted"
 * notification after sorting.
 */
using System;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Common;
using Common.Res;

namespace Prirodor.UI.Wizards
{
	/// <summary>
	/// Interaction logic for SeoKeywordsWizardPart.xaml
	/// </summary>
	public partial class SeoKeywordsWizardPart : BaseWizardControl
	{
		#region Construct
		public SeoKeywordsWizardPart()
		{
			InitializeComponent();
			Title = CommonResources.SeoKeywordsWizardPart_Text_Title;
			Description = CommonResources.SeoKeywordsWizardPart_Text_Description;
			CanContinue = true;
		}
		#endregion

		private void TargetKeywords_Sort(object sender, EventArgs e)
		{
			// Target keywords are ordered by their Keyword text, while excluded keywords go
			// through the AnalysisHelper helper that the spellcheck page also uses.
			Project.Settings.TargetKeywords.Sort(i => i.Keyword);
			Locator.Instance.GetInstance<IAppHub>().ShowNotification(CommonResources.Notification_ItemsWereSorted);
		}

		private void ExcludedKeywords_Sort(object sender, EventArgs e)
		{
			Prirodor.Libraries.Analysis.AnalysisHelper.SortAlphabetically(Project.Settings.ExcludedKeywords);
			Locator.Instance.GetInstance<IAppHub>().ShowNotification(CommonResources.Notification_ItemsWereSorted);
		}
	}
}
