/*
 * Edits a crawler URL source: before a run it checks that the start URL is a URL and adds the text
 * box entry to its history, and a checkbox switches the optional Limit on and off.
 */
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Prirodor.Libraries.Urls;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.Urls
{
	/// <summary>
	/// Interaction logic for CrawlerUrlSourceControl.xaml
	/// </summary>
	public partial class CrawlerUrlSourceControl : UrlSourceControl
	{
		public override UrlSourceType Type => UrlSourceType.Crawler;

		/// <summary>
		/// The cast assumes InputUrl is a CrawlerUrlSource, so the checkbox handlers check for null
		/// and Type before they use it.
		/// </summary>
		CrawlerUrlSource Input => (CrawlerUrlSource)InputUrl;

		#region Construct
		public CrawlerUrlSourceControl()
		{
			InitializeComponent();
			Connect(_urlTextBox);
			Locator.Instance.GetInstance<IFeatureHelper>().SetupPremiumFeatureOverlay(_rootGrid);
		}
		#endregion

		protected override bool SetupBeforeRun()
		{
			_urlTextBox.CancelClipboard();
			_urlTextBox.AddToHistory();
			return true;
		}

		protected override bool ValidateInput(out string error)
		{
			// On failure the message names the start URL that was rejected; on success error is
			// null.
			if (!TextHelper.IsUrl(Input.StartUrl))
			{
				error = LocalizationHelper.InvalidUrl(Input.StartUrl);
				return false;
			}
			error = null;
			return true;
		}

		private void _limitCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			// The checkbox can fire while no crawler source is bound; the handler then does
			// nothing.
			if (InputUrl == null || InputUrl.Type != Type) return;
			// Checking the box sets a default of 500 only when no limit is set, so an existing
			// value is kept.
			if (!Input.Limit.HasValue) Input.Limit = 500;
		}

		private void _limitCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			if (InputUrl == null || InputUrl.Type != Type) return;
			Input.Limit = null;
		}
	}
}
