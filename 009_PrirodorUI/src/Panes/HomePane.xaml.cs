/*
 * Shows the start pane. It resolves its services from the locator and, on first load, fills the
 * recent-files control and two knowledge-base panels. Articles from the knowledge-base service are
 * split by section into the general and tutorials panels. A panel's update request asks the
 * service to refresh and reloads both panels only when the refresh reports success. The remaining
 * handlers open the feedback window or fixed help links.
 */
using System;
using System.Linq;
using System.Windows;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Controls;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;

namespace Prirodor.UI.Panes
{
	public partial class HomePane : ContentPane {

		readonly IAppHub _applicationHub;
		readonly IProjectRecentFiles _recentFilesService;
		readonly IKnowledgeBaseArticles _knowledgeBaseArticlesService;
		readonly ISoftwareDefaults _softwareDefaults;
		readonly IEngine _engine;

		/// <summary>
		/// Exposed as public properties, presumably for binding from the pane's markup.
		/// </summary>
		public ISoftwareDefaults SoftwareDefaults { get { return _softwareDefaults; } }
		public IEngine Engine { get { return _engine; } }

		public HomePane () {
			
			_applicationHub = Locator.Instance.GetInstance<IAppHub>();
			_recentFilesService = Locator.Instance.GetInstance<IProjectRecentFiles>();
			_knowledgeBaseArticlesService = Locator.Instance.GetInstance<IKnowledgeBaseArticles>();
			_softwareDefaults = Locator.Instance.GetInstance<ISoftwareDefaults>();
			this._engine = Locator.Instance.GetInstance<IEngine>();

			this.InitializeComponent();

			this.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;

			// Setup waits for the first load instead of running in the constructor, and passes the
			// engine resolved above to the recent-files service.
			this.LoadedFirstTime += (sender, e) => {
				_recentFilesService.SetupRecentFiles(_recentFilesControl, this.Engine);
				this.UpdateKBArticles();
			};
		}

		void UpdateKBArticles () {
			var updated = _knowledgeBaseArticlesService.GetArticles();
			// Articles whose section is neither General nor Tutorials appear in no panel; each
			// panel receives its own new array.
			this._generalKbPanel.Populate(updated.Where(i => i.Section == KBArticleSection.General).ToArray());
			this._tutorialsKbPanel.Populate(updated.Where(i => i.Section == KBArticleSection.Tutorials).ToArray());
		}


		void _kbPanel_OnUpdateRequest(object sender, EventArgs e) {
			string failedMsg = null;
			// Three outcomes are handled. True reloads the panels and announces the update. False
			// only reports that links are current. Any other result shows the error text taken
			// from failedMsg.
			var updateResult = _knowledgeBaseArticlesService.Update(out failedMsg);
			if (updateResult == true) {
				this.UpdateKBArticles();
				_applicationHub.ShowNotification(CommonResources.Notification_KBLinksUpdated);
				// Makes WPF query CanExecute again for commands once the panels hold the new
				// articles.
				System.Windows.Input.CommandManager.InvalidateRequerySuggested();
			}
			else if (updateResult == false)
				_applicationHub.ShowNotification(CommonResources.Notification_KBLinksUpToDate);
			else
				_applicationHub.ShowNotification(CommonResources.Notification_KBLinksError.StringFormat(failedMsg));
		}

		void ContactButton_Click(object sender, RoutedEventArgs e) {
			FeedbackWindow.Open(Window.GetWindow(this));
		}

		/// <summary>
		/// These three buttons each open a fixed permalink through ApplicationLinks.
		/// </summary>
		void GetHelpButton_Click(object sender, RoutedEventArgs e) {
			ApplicationLinks.Open(PermalinkUrl.KnowledgeBase);
		}

		void RequestFeatureButton_MouseClick(object sender, RoutedEventArgs e) {
			ApplicationLinks.Open(PermalinkUrl.Contact);
		}

		void GettingStartedButton_MouseClick(object sender, RoutedEventArgs e) {
			ApplicationLinks.Open(PermalinkUrl.KnowledgeBase_GettingStarted);
		}
	}
}
