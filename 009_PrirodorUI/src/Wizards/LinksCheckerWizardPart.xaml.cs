/*
 * Links-checker page: it fills two checkbox lists with the resource and destination types the user
 * can choose, and lets the user continue at once.
 */
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Common;
using Res = Common.Res.CommonResources;

namespace Prirodor.UI.Wizards
{
    public partial class LinksCheckerWizardPart
    {
        public LinksCheckerWizardPart ()
        {
            InitializeComponent ();
            Title = Res.LinksCheckerWizardPart_Text_Title;
            Description = Res.LinksCheckerWizardPart_Text_Description;

            // Both lists are built the same way, each passing its own None value to Generate with
            // no extra description options.
            _checkResourceTypesBoxList.ItemsSource = EnumDescription<ResourceType>.Generate (
                new[] { ResourceType.None }, EnumDescriptionOption.None, false );
            _checkDestinationTypesBoxList.ItemsSource =
                EnumDescription<DestinationType>.Generate ( new[] { DestinationType.None },
                    EnumDescriptionOption.None, false );

            CanContinue = true;
        }
    }
}
