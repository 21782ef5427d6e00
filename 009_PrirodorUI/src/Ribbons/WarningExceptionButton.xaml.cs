/*
 * Ribbon button that lets the user mark an analysis warning as an exception in the current project
 * settings. Update must run with a warning first: it caches the warning's code, URL and the number
 * of same-code warnings on its page, and enables the button only if the settings do not already
 * treat the warning as an exception. A click asks for confirmation, then records the exception for
 * the cached code and URL, notifies and disables the button.
 */
using System;
using System.Linq;
using System.Windows;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.UI;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Common;
using Common.Res;
using Prirodor.Base.App;
using Prirodor.Base.Options;

namespace Prirodor.UI.Ribbons
{
	public partial class WarningExceptionButton
	{
		private WarningCode WarningCode;
		private string WarningUrl;
		private int WarningCount;

		private readonly IAppHub AppHub;

		private readonly ISiteAnalyzer SiteAnalyzer;

		public WarningExceptionButton()
		{
			AppHub = Locator.Instance.GetInstance<IAppHub>();
			SiteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();

			InitializeComponent();

			// Stays disabled until Update finds a warning that is not yet an exception.
			IsEnabled = false;
			Click += WarningExceptionButton_Click;
		}

		public void Update(AnalysisWarning warning)
		{
			Prirodor.Libraries.Projects.ProjectSettings projectSettings = this.SiteAnalyzer.Project.Settings;
			this.IsEnabled = !projectSettings.IsException(warning);
			// Counts warnings on the same page with this code, this one included; with no page the
			// count is 0.
			this.WarningCount = warning.Page?.Warnings.Count(i => i.Code == warning.Code) ?? 0;
			this.WarningCode = warning.Code;
			this.WarningUrl = warning.Url;
		}

		private void WarningExceptionButton_Click(object sender, RoutedEventArgs e)
		{
			string message = CommonResources.DialogText_AddWarningException;
			// With 3 same-code warnings on the page, the second text is formatted with 2, the
			// number besides this one.
			if (this.WarningCount > 1)
			{
				message = message + "\n\n" + TextHelper.StringFormat(CommonResources.DialogText_AddWarningException2, this.WarningCount - 1);
			}
			if (Locator.Instance.GetInstance<IDialogHelper>().ShowYesNo(message, CommonResources.Title_ConfirmException))
			{
				this.SiteAnalyzer.Project.Settings.AddException(this.WarningCode, this.WarningUrl);
				this.AppHub.ShowNotification(CommonResources.Notification_WarningAddedToExceptions);
				// Disabling stops the same exception being added again from this button until the
				// next Update.
				this.IsEnabled = false;
			}
		}
	}
}
