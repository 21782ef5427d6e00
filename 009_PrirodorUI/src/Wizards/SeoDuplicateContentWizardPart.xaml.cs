/*
 * Wizard page for duplicate content: sets its title and description and fills the checkbox list
 * with descriptions of the PageArea values, then lets the wizard continue.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.API.SEO;
using Prirodor.Base.Controls;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.Wizards
{
	/// <summary>
	/// Interaction logic for SeoDuplicateContentWizardPart.xaml
	/// </summary>
	public partial class SeoDuplicateContentWizardPart : BaseWizardControl
	{
		#region Construct
		public SeoDuplicateContentWizardPart()
		{
			InitializeComponent();
			Title = CommonResources.SeoDuplicateContentWizardPart_Text_Title;
			Description = CommonResources.SeoDuplicateContentWizardPart_Text_Description;
			// The Exclude option drops the listed values, so default(PageArea) is never offered as
			// a choice.
			_duplicateContentCheckBoxList.ItemsSource = EnumDescription<PageArea>.Generate(new[] { default(PageArea) }, EnumDescriptionOption.Exclude);
			CanContinue = true;
		}
		#endregion
	}
}
