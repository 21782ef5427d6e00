/*
 * Binds two history settings, URL history display and remembering directory locations, to the
 * options manager, and offers two buttons that wipe stored history. The two properties record
 * their key as changed on every real change. Apply saves only those recorded keys and then empties
 * the set. Handlers registered in SubscribeToChanges reload values from the manager and unmark
 * their keys. The clear buttons work directly on the URL history and file manager services, not on
 * option values.
 */
using System;
using System.Windows;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Common;
using Common.Res;

namespace Prirodor.UI.Options
{
	public partial class HistoryOptionsControl : OptionsBase {

		bool _showUrlHistory;
		bool _rememberDirectoryLocations;

		/// <summary>
		/// Resolved once in the constructor from the locator and used only by the two clear
		/// handlers.
		/// </summary>
		readonly IUrlHistory _urlHistory;
		readonly IFileManager _fileManager;
		readonly IDialogHelper _dialogHelper;
		readonly IAppHub _applicationHub;

		public bool ShowUrlHistory {
			get { return _showUrlHistory; }
			set {
				if (value != _showUrlHistory) {
					_showUrlHistory = value;
					this.Changed(ApplicationOptions.ShowUrlHistorySettingKey);
					this.OnPropertyChanged(nameof(ShowUrlHistory));
				}
			}
		}

		public bool RememberDirectoryLocations {
			get { return _rememberDirectoryLocations; }
			set {
				if (value != _rememberDirectoryLocations) {
					_rememberDirectoryLocations = value;
					this.Changed(ApplicationOptions.RememberDirectoryLocationsSettingKey);
					this.OnPropertyChanged(nameof(RememberDirectoryLocations));
				}
			}
		}

		public HistoryOptionsControl () {
			_urlHistory = Locator.Instance.GetInstance<IUrlHistory>();
			_fileManager = Locator.Instance.GetInstance<IFileManager>();
			_dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
			_applicationHub = Locator.Instance.GetInstance<IAppHub>();

			this.InitializeComponent();

			this.Part = AppOptionsPart.History;
			// Lists both keys this control owns; Apply and the change handlers below deal with
			// exactly these two.
			this.SettingKeys = new OptionKey[] { ApplicationOptions.ShowUrlHistorySettingKey, ApplicationOptions.RememberDirectoryLocationsSettingKey };
		}

		public override void Apply () {
			// Each setting is saved on its own, so toggling only ShowUrlHistory leaves
			// RememberDirectoryLocations untouched in the manager.
			if (this.ChangedValuesKeys.Contains(ApplicationOptions.ShowUrlHistorySettingKey))
				this.OptionsManager.SetBool(ApplicationOptions.ShowUrlHistorySettingKey, this.ShowUrlHistory);

			if (this.ChangedValuesKeys.Contains(ApplicationOptions.RememberDirectoryLocationsSettingKey))
				this.OptionsManager.SetBool(ApplicationOptions.RememberDirectoryLocationsSettingKey, this.RememberDirectoryLocations);

			this.ChangedValuesKeys.Clear();
		}

		protected override void SubscribeToChanges () {
			var window = Window.GetWindow(this);
			this.OptionsManager.RegisterSettingChanged(window, ApplicationOptions.ShowUrlHistorySettingKey, this.OnShowUrlHistoryChanged, true);
			this.OptionsManager.RegisterSettingChanged(window, ApplicationOptions.RememberDirectoryLocationsSettingKey, this.OnRememberDirectoryLocationsChanged, true);
		}

		void ClearUrlAndSearchHistory (object sender, RoutedEventArgs e) {
			// Clearing happens only on a yes answer, and the notification follows ClearAll. A no
			// answer changes nothing.
			if (_dialogHelper.ShowYesNo(CommonResources.DialogText_ClearRecentHistory, CommonResources.Title_UrlHistory, null, true, null, null)) {
				_urlHistory.ClearAll();
				_applicationHub.ShowNotification(CommonResources.Notification_RecentHistoryCleared);
			}
		}

		/// <summary>
		/// Uses the same confirm, clear, notify flow for remembered locations. It does not touch
		/// ChangedValuesKeys, so it needs no Apply.
		/// </summary>
		void ClearLocationHistory (object sender, RoutedEventArgs e) {
			if (_dialogHelper.ShowYesNo(CommonResources.DialogText_ClearLocationsHistory, CommonResources.Title_LocationsHistory, null, true, null, null)) {
				_fileManager.ClearAll();
				_applicationHub.ShowNotification(CommonResources.Notification_LocationsHistoryCleared);
			}
		}

		/// <summary>
		/// Runs when the manager reports a change. The stored value goes through the property,
		/// which raises PropertyChanged only if it differs. The key is then unmarked so Apply does
		/// not write it back.
		/// </summary>
		void OnShowUrlHistoryChanged (OptionKey key) {
			this.SuspendChanged = true;
			this.ShowUrlHistory = this.OptionsManager.GetBool(key);
			this.ChangedValuesKeys.Remove(key);
			this.SuspendChanged = false;
		}

		/// <summary>
		/// Mirrors OnShowUrlHistoryChanged for the directory-locations flag.
		/// </summary>
		void OnRememberDirectoryLocationsChanged (OptionKey key) {
			this.SuspendChanged = true;
			this.RememberDirectoryLocations = this.OptionsManager.GetBool(key);
			this.ChangedValuesKeys.Remove(key);
			this.SuspendChanged = false;
		}
	}
}
