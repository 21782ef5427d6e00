/*
 * Fills a ribbon items control with buttons for the recent project files kept in an IRecentFiles
 * store, and keeps it current. SetupRecentFiles registers a change callback for the list and then
 * fills the control once right away. Each fill clears the control and rebuilds it from the store.
 * The Remove and Clear commands only write to the store and never refill the control themselves,
 * so the refresh depends on the callback registered in SetupRecentFiles.
 */
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using DevComponents.WpfRibbon;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI
{
  
	public class ProjectRecentFiles : IProjectRecentFiles
	{
		/// <summary>
		/// Id of the recent project files list: the one the engine writes and the main window
		/// reads (RecentFilesType.ProjectsRecent).
		/// </summary>
		private static class Settings
		{
			public const string ProjectsRecent = "ProjectsRecent";
		}

		private readonly IRecentFiles _recentFiles;

		public ProjectRecentFiles(IRecentFiles recentFiles)
		{
			// A null store is rejected at construction, so later calls can use _recentFiles
			// without checks.
			_recentFiles = recentFiles ?? throw new ArgumentNullException(nameof(recentFiles));
		}

		/// <summary>
		/// The control stays empty until this is called. The callback captures both itemsControl
		/// and engine, so every later refresh targets this control and opens projects through this
		/// engine.
		/// </summary>
		public void SetupRecentFiles(ItemsControl itemsControl, IEngine engine)
		{
			// The same list id is used here and in every later read, remove and clear call, so
			// they all refer to one list.
			_recentFiles.RegisterChanged(() => FillRecentFiles(itemsControl, engine), Settings.ProjectsRecent);

            FillRecentFiles(itemsControl, engine);
		}

        private void FillRecentFiles(ItemsControl itemsControl, IEngine engine)
        {
            string[] recentFiles = _recentFiles.GetRecentFiles(Settings.ProjectsRecent);
            // Clearing first keeps repeated refreshes from stacking duplicate entries.
            itemsControl.Items.Clear();
            if (recentFiles.Length != 0)
            {
                foreach (string filePath in recentFiles)
                {
                    // The header shows only the file name while the tooltip shows the full path.
                    // For example, a path ending in \site.prj is listed as site.prj. Clicking the
                    // button passes the full path to engine.OpenProjectCommand.
                    ButtonDropDown buttonDropDown = new ButtonDropDown{Header = Path.GetFileName(filePath), Padding = new Thickness(4.0, 0.0, 0.0, 0.0), Command = engine.OpenProjectCommand, CommandParameter = filePath, ToolTip = filePath, Style = UIHelper.GetStyle(AppStyle.RibbonMediumButton)};
                    // Each entry gets its own context menu, whose single item removes that entry's
                    // path from the list.
                    buttonDropDown.ContextMenu = new ContextMenu
                    {
                        Items =
                        {
                            new MenuItem
                            {
                                Header = CommonResources.Title_RemoveFromList, 
                                Icon = VectorIcons.ToImage(VectorIcon.Tools, VectorIconSize.S16),
                                Command = RemoveCommand, CommandParameter = filePath
                            }
                        }
                    };
                    ToolTipService.SetInitialShowDelay(buttonDropDown, UIHelper.ToolTipInitialShowDelay);
                    itemsControl.Items.Add(buttonDropDown);
                }
                // The separator and the clear button are added only when the list has entries.
                itemsControl.Items.Add(new Separator {HorizontalAlignment = HorizontalAlignment.Stretch, HorizontalContentAlignment = HorizontalAlignment.Stretch, Margin = new Thickness(0.0), Padding = new Thickness(0.0)});
                ButtonDropDown clearButton = new ButtonDropDown
                {
                    Header = CommonResources.Title_ClearThisList, 
                    Image = VectorIcons.ToImage(VectorIcon.Tools, VectorIconSize.S16), 
                    Command = ClearCommand, 
                    Style = UIHelper.GetStyle(AppStyle.RibbonMediumButton)
                };
                ToolTipService.SetInitialShowDelay(clearButton, UIHelper.ToolTipInitialShowDelay);
                itemsControl.Items.Add(clearButton);
            }
            else
            {
                // An empty list shows a single disabled placeholder item instead of buttons.
                itemsControl.Items.Add(new MenuItem
                {
                    Header = CommonResources.Title_NoRecentProjects, 
                    HorizontalAlignment = HorizontalAlignment.Center, 
                    IsEnabled = false
                });
            }
        }

		/// <summary>
		/// Both commands are created once per instance and shared by every button built in each
		/// fill.
		/// </summary>
		private RelayCommand RemoveCommand => _removeCommand ?? (_removeCommand = new RelayCommand(OnRemove));
		private RelayCommand ClearCommand => _clearCommand ?? (_clearCommand = new RelayCommand(OnClear));

		private void OnRemove(object parameter)
		{
						// The cast to string holds because every CommandParameter bound to
						// RemoveCommand is a file path string.
						_recentFiles.Remove(Settings.ProjectsRecent, (string) parameter);
		}

		private void OnClear(object parameter)
		{
						// Nothing is cleared unless the user answers Yes, and the notification
						// appears only after the clear.
						if (Locator.Instance.GetInstance<IDialogHelper>().ShowYesNo(CommonResources.DialogText_ClearRecentProjects, CommonResources.Title_RecentProjects))
            {
                _recentFiles.Clear(Settings.ProjectsRecent);
								Locator.Instance.GetInstance<IAppHub>().ShowNotification(CommonResources.Notification_RecentProjectsCleared);
            }
		}
		private Common.WPF.RelayCommand _removeCommand;
		private Common.WPF.RelayCommand _clearCommand;
	}
}
