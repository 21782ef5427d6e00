/*
 * Lets the user pick how URLs are supplied: the list shows the UrlSourceType values, and picking
 * one gives the project a matching URL input built by AnalysisHelper.
 */
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Common;
using Common.Res;
using Res = Common.Res.CommonResources;

namespace Prirodor.UI.Wizards
{
    /// <summary>
    ///     Interaction logic for InputUrlsTypeWizardPart.xaml
    /// </summary>
    public partial class InputUrlsTypeWizardPart
    {
        public InputUrlsTypeWizardPart ()
        {
            InitializeComponent ();
            Title = Res.InputUrlsTypeWizardPart_Text_Title;
            Description = Res.InputUrlsTypeWizardPart_Text_Description;

            _listBox.ItemsSource = EnumDescription<UrlSourceType>.Generate ( false );
            CanContinue = true;
            // Unlike the base default, this page cannot finish the wizard.
            CanFinish = false;
        }

        private void _listBox_SelectionChanged ( object sender , SelectionChangedEventArgs e )
        {
            object value = _listBox.SelectedValue;

            if ( value != null )
            {
                UrlSourceType type = (UrlSourceType) value;
              
                // A new input is made only when none exists or the type differs, so reselecting
                // the current type keeps the existing input object and its contents.
                if ( Project.UrlSource == null || Project.UrlSource.Type != type )
                {
                    Project.UrlSource = AnalysisHelper.CreateUrlInput ( type );
                }
            }
        }
    }
}
