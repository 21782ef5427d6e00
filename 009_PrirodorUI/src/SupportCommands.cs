/*
 * Provides lazily created static commands for the About window, web links to the knowledge base,
 * bug reporting and licensing pages, and license loading. LoadLicense is enabled only while the
 * product is unlicensed. ChangeLicense runs the same handler without that enable check, so it
 * stays usable once a license is in place.
 */
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Prirodor.UI.Dialogs;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI
{
	public static class SupportCommands
	{
		public static RelayCommand About => _about ?? (_about = new RelayCommand(OnAbout));

		private static void OnAbout(object parameter)
		{
			
			AboutWindow.Open();
		}


		public static RelayCommand Help => _help ?? (_help = new RelayCommand(OnHelp));

		private static void OnHelp(object parameter)
		{
					ApplicationLinks.Open(PermalinkUrl.KnowledgeBase);
		}

		public static RelayCommand ReportBug => _reportBug ?? (_reportBug = new RelayCommand(OnReportBug));

		private static void OnReportBug(object parameter)
		{
					ApplicationLinks.Open(PermalinkUrl.ReportBug);
		}


		public static RelayCommand LoadLicense => _loadLicense ?? (_loadLicense = new RelayCommand(OnLoadLicense, CanLoadLicense));

		private static bool CanLoadLicense(object parameter) => !Locator.Instance.GetInstance<ILicensesManager>().IsLicensed;

		private static void OnLoadLicense(object parameter)
		{
			IDialogHelper helper = Locator.Instance.GetInstance<IDialogHelper>();
			
			// Taking this branch needs three things: Read returns non-null, result is false, and
			// the license manager now reports licensed. It then shows two info dialogs and
			// restarts the application.
			if (ValidationHelper.Read(null, out bool result) != null && !result && Locator.Instance.GetInstance<ILicensesManager>().IsLicensed)
            {
                helper.ShowInfo(CommonResources.LoadLicenseDialog_Text_LicenseLoaded, CommonResources.Title_License);
									helper.ShowInfo(CommonResources.DialogText_LicenseApplicationRestart, Locator.Instance.GetInstance<ISoftwareDefaults>().ProductName);
				// The return keeps the error check below from running after a restart has been
				// requested.
				WpfHelper.ApplicationRestart();
                return;
            }
            // When the branch above is not taken and result is false, an error dialog is shown.
            // When result is true, the handler shows nothing.
            if (!result)
            {
				helper.ShowError(CommonResources.DialogText_LicenseNotValid, CommonResources.Title_License);
			}
		}

		public static RelayCommand ChangeLicense => _changeLicense ?? (_changeLicense = new RelayCommand(OnLoadLicense));

		public static RelayCommand Buy => _buy ?? (_buy = new RelayCommand(OnBuy));

		private static void OnBuy(object parameter)
		{
					ApplicationLinks.Open(PermalinkUrl.Licensing);
		}
		private static Common.WPF.RelayCommand _about;
		private static Common.WPF.RelayCommand _help;
		private static Common.WPF.RelayCommand _reportBug;
		private static Common.WPF.RelayCommand _loadLicense;
		private static Common.WPF.RelayCommand _changeLicense;
		private static Common.WPF.RelayCommand _buy;
	}
}
