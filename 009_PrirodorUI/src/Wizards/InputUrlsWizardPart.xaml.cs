/*
 * Page where the user supplies URLs of the type set in the project's UrlSource. Its title and
 * description are fixed only once the page loads, based on that type. CanContinue stays at the
 * base default of false until the URL control reports that it has URLs.
 */
using System;
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Libraries.Projects;
using Common;
using Res = Common.Res.CommonResources;

namespace Prirodor.UI.Wizards
{
    public partial class InputUrlsWizardPart
    {
        public InputUrlsWizardPart ()
        {
            InitializeComponent ();

            Title = Res.InputUrlsWizardPart_Text_LoadUrls;
            CanFinish = false;

            // Project is read on Loaded, so the DataContext and its UrlSource must be set by then;
            // a null UrlSource throws here.
            this.Loaded += (sender, e) =>
            {
                switch (Project.UrlSource.Type)
                {
                    case UrlSourceType.Sitemap:
                        Title = EnumHelper.GetDescription ( UrlSourceType.Sitemap );
                        Description = Res.InputUrlsWizardPart_Text_Sitemap;
                        break;
                    case UrlSourceType.Text:
                        Title = EnumHelper.GetDescription ( UrlSourceType.Text );
                        Description = Res.InputUrlsWizardPart_Text_Text;
                        break;
                    case UrlSourceType.File:
                        Title = EnumHelper.GetDescription ( UrlSourceType.File );
                        Description = Res.InputUrlsWizardPart_Text_File;
                        break;
                    case UrlSourceType.Crawler:
                        Title = EnumHelper.GetDescription ( UrlSourceType.Crawler );
                        Description = Res.InputUrlsWizardPart_Text_Robot;
                        break;
                    // Any type value without a case is rejected with an exception instead of
                    // leaving the generic title in place.
                    default: throw new ArgumentOutOfRangeException ();
                }

                // Queued at Loaded priority, so the app hub's clipboard handler runs after the
                // current load pass rather than inside this handler.
                this.Dispatcher.BeginInvoke ( System.Windows.Threading.DispatcherPriority.Loaded, new Action ( () =>
                {
                    Locator.Instance.GetInstance<IAppHub> ().OnClipboardChange ();
                } ) );
            };

        }

        private void _inputUrlControl_OnHaveUrls ( object sender , EventArgs e )
        {
            CanContinue = true;
        }
    }
}
