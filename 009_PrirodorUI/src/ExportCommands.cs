/*
 * Provides four export commands for site-analysis results, each created on first read and reused
 * after that. Every handler and enable check looks up its services through Locator.Instance at the
 * moment it runs, so it always sees the current project. Both URL exports share one enable rule
 * that needs at least one result URL. The two results exports need an idle engine, a loaded
 * project and non-empty data. Text export runs as a chained task worker, sitemap export hands the
 * URLs to the sitemap generator tool, and both results exports go through ObjectExportDialog.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.Dialogs;
using System.Collections.ObjectModel;
using System.Linq;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Export;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI
{
	public static class ExportCommands
	{
		private static Common.WPF.RelayCommand _exportUrlsText;
		private static Common.WPF.RelayCommand _exportUrlsSitemap;
		private static Common.WPF.RelayCommand _exportDetailedResults;
		private static Common.WPF.RelayCommand _exportSummarizedResults;

		/// <summary>
		/// The command is built on the first read of this property, and that same instance is
		/// returned on every read after it.
		/// </summary>
		public static RelayCommand ExportUrlsText => _exportUrlsText ?? (_exportUrlsText = new RelayCommand(OnExportUrlsText, CanExportUrls));

		/// <summary>
		/// A null Project or UrlSource makes the null-conditional chain yield null, so the command
		/// is disabled. An empty ResultUrls list disables it too.
		/// </summary>
		private static bool CanExportUrls(object parameter) => Locator.Instance.GetInstance<ISiteAnalyzer>().Project?.UrlSource != null && Locator.Instance.GetInstance<ISiteAnalyzer>().Project.UrlSource.ResultUrls.Count > 0;

		private static void OnExportUrlsText(object parameter)
		{
						ISiteAnalyzer analyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
						IAppHub hub = Locator.Instance.GetInstance<IAppHub>();
						ITaskWorkerFactory factory = Locator.Instance.GetInstance<ITaskWorkerFactory>();
						// The live collection is handed to the save step; no copy is made here.
						ObservableCollection<string> urls = analyzer.Project.UrlSource.ResultUrls;
						// The steps are configured in this order: premium check, UI block with a
						// notification, save-file prompt in the Export location group with the
						// text filter, saving the URLs, and the finished dialog. Run is called
						// last.
						factory.Create(CommonResources.Title_ExportUrls, TaskWorkerAction.None)
							.SetPremiumFeature()
							.BlockUI(hub, CommonResources.Notification_ExportingUrls)
							.SaveFileDialog(LocationGroup.Export, CommonResources.FileDialog_ExportUrlsText, DialogFilters.SaveText, null)
							.DoSaveWork(urls)
							.ShowExportedDialog(CommonResources.DialogText_UrlsExportFinished, true)
							.Run();
		}

		public static RelayCommand ExportUrlsSitemap => _exportUrlsSitemap ?? (_exportUrlsSitemap = new RelayCommand(OnExportUrlsSitemap, CanExportUrls));

		private static void OnExportUrlsSitemap(object parameter)
		{
						// ToArray passes a separate array of the current URLs, wrapped as the
						// single element of the object array given to Open.
						Locator.Instance.GetInstance<INavigation>().Open(Tool.SitemapGenerator, null, new object[] { Locator.Instance.GetInstance<ISiteAnalyzer>().Project.UrlSource.ResultUrls.ToArray() });
		}

		public static RelayCommand ExportDetailedResults => _exportDetailedResults ?? (_exportDetailedResults = new RelayCommand(OnExportDetailedResults, CanExportDetailedResults));
	
		private static bool CanExportDetailedResults(object parameter) => !Locator.Instance.GetInstance<IEngine>().IsBusy && Locator.Instance.GetInstance<IEngine>().Analyzer.Project != null && !Locator.Instance.GetInstance<IEngine>().Analyzer.Data.Empty;

		private static void OnExportDetailedResults(object parameter)
		{
				// If the premium check says to stop, no dialog opens at all.
				if (Locator.Instance.GetInstance<IFeatureHelper>().PremiumFeatureStop())
				{
					return;
				}
				SitePage[] nodes = SitePageSelectDialog.Open();
				// A null or empty page selection ends the export with nothing written.
				if (nodes == null || nodes.Length == 0)
				{
					return;
				}
				// The naming callback casts each exported object back to SitePage and builds its
				// file name from the extension the dialog picks.
				ObjectExportDialog.Open((object o, string ext) => ((SitePage) o).CreateFileNameForSourceCode(ext), nodes);
		}

		public static RelayCommand ExportSummarizedResults => _exportSummarizedResults ?? (_exportSummarizedResults = new RelayCommand(OnExportSummarizedResults, CanExportSummarizedResults));

		private static bool CanExportSummarizedResults(object parameter) => !Locator.Instance.GetInstance<IEngine>().IsBusy && Locator.Instance.GetInstance<IEngine>().Analyzer.Project != null && !Locator.Instance.GetInstance<IEngine>().Analyzer.Data.Empty;

		private static void OnExportSummarizedResults(object parameter)
		{
				// No naming callback is passed here; the dialog receives the summary object on its
				// own.
				ObjectExportDialog.Open(null, Locator.Instance.GetInstance<ISiteAnalyzer>().Data.Summary);
		}
	}
}
