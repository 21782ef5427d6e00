/*
 * Builds a modal dialog for choosing which image, audio and video URLs from an analysis go into a
 * media export. OpenDialog creates the window and sets the analysis data and Settings before
 * showing it, and OnLoaded then reads that data. For each category, OnLoaded merges URLs from the
 * summary with URLs found by content type, removes duplicates and binds them to a checkbox list
 * with a select-all box. A MediaExportSetup passed in has its saved selections re-applied;
 * otherwise each non-empty list starts fully selected. OK refuses to close while all three setup
 * collections are empty.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Projects;
using Prirodor.API.Html;
using Prirodor.Libraries.Parsing;
using Common.WPF;
using Common;
using Common.Res;

namespace Prirodor.Extensions.MediaExport
{
	/// <summary>
	///     Interaction logic for SetupWindow.xaml
	/// </summary>
	public partial class SetupWindow
	{
		private readonly MediaExportSetup _setup;
		public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register("Settings", typeof (ProjectSettings), typeof (SetupWindow));
		private AnalysisData _data;

		public MediaExportSetup Setup => _setup;

		public ProjectSettings Settings
		{
			get { return GetValue(SettingsProperty) as ProjectSettings; }
			set { SetValue(SettingsProperty, value); }
		}

		/// <summary>
		/// True only when the caller passed a MediaExportSetup; SetupCheckBoxList then restores its
		/// saved URLs instead of selecting everything.
		/// </summary>
		private readonly bool _continue;

		public SetupWindow(IAnalyzerExtensionSetup setup)
		{
			var s = setup as MediaExportSetup;
			if (s != null)
				_continue = true;

			// Setup is never null, because any other setup type is replaced by a new
			// MediaExportSetup.
			_setup = s ?? new MediaExportSetup();

			InitializeComponent();

			Loaded += OnLoaded;
		}

		/// <summary>
		/// _data must be assigned before ShowDialog because OnLoaded reads it. canceled is true
		/// when DialogResult is false or null, as when the window is closed without a button.
		/// </summary>
		public static MediaExportSetup OpenDialog(AnalysisData data, IAnalyzerExtensionSetup setup, out bool canceled)
		{
			var dialog = new SetupWindow(setup);
			dialog._data = data;
			dialog.Settings = data.Summary.Settings;
			dialog.Owner = Application.Current.MainWindow;
			dialog.ShowDialog();
			canceled = !dialog.DialogResult.GetValueOrDefault();
			return dialog._setup;
		}

		void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Sums distinct URLs over all three categories; a total of zero disables OK and shows
			// the can't-run label.
			var totalAvailableItemCound = 0;

			var imageUrlsList = new List<string>();
			imageUrlsList.AddRange(_data.Summary.Images.Select(x => x.Url).ToArray());
			imageUrlsList.AddRange(AnalysisHelper.FindUrlsInAnalysis(_data, ContentTypesHelper.IsImage));
			// Distinct drops URLs found by both sources: 3 summary images plus 2 found URLs, one
			// of them shared, give 4.
			var imageUrls = imageUrlsList.Distinct().ToArray();

			totalAvailableItemCound += imageUrls.Length;

			SetupCheckBoxList(imageUrls, _imagesCheckBoxList, _setup.ImageUrls, _imagesGrid, _noImagesLabel, _allImagesCheckBox);

			var soundUrlsList = new List<string>();
			// Sounds come from Embed-tagged embedded content, and videos below come from
			// Iframe-tagged content.
			soundUrlsList.AddRange(_data.Summary.EmbeddedContent.Where(x => x.Tag == EmbeddedContentTag.Embed).Select(x => x.Url).ToArray());
			soundUrlsList.AddRange(AnalysisHelper.FindUrlsInAnalysis(_data, ContentTypesHelper.IsAudio));
			var soundUrls = soundUrlsList.Distinct().ToArray();

			totalAvailableItemCound += soundUrls.Length;
			SetupCheckBoxList(soundUrls, _soundsCheckBoxList, _setup.SoundUrls, _soundsGrid, _noSoundsLabel, _allSoundsCheckBox);

			var videoUrlsList = new List<string>();
			videoUrlsList.AddRange(_data.Summary.EmbeddedContent.Where(x => x.Tag == EmbeddedContentTag.Iframe).Select(x => x.Url).ToArray());
			videoUrlsList.AddRange(AnalysisHelper.FindUrlsInAnalysis(_data, ContentTypesHelper.IsVideo));
			var videoUrls = videoUrlsList.Distinct().ToArray();

			totalAvailableItemCound += videoUrls.Length;
			SetupCheckBoxList(videoUrls, _videosCheckBoxList, _setup.VideoUrls, _videosGrid, _noVideosLabel, _allVideosCheckBox);

			if (totalAvailableItemCound == 0)
			{
				_okButton.IsEnabled = false;
				_cantRunLabel.Visibility = Visibility.Visible;
			}
		}
		
		private void SetupCheckBoxList(string [] allUrls, CheckBoxList checkBoxList, ObservableCollection<string> destList, UIElement uiContainer, TextBlock noDataLabel, CheckBox allDataCheckBox)
		{
			checkBoxList.ItemsSource = allUrls;
			checkBoxList.SelectionChanged += (s, e) => checkBoxList_SelectionChanged(s, allDataCheckBox);

			// These handlers are attached before IsChecked is set further down, so that assignment
			// already triggers SelectAll.
			allDataCheckBox.Checked += (s, e) => checkBoxList.SelectAll();
			allDataCheckBox.Unchecked += (s, e) => checkBoxList.UnselectAll();

			//handel case when there is no urls for this
			if (allUrls.Length == 0)
			{
				// An empty category hides its list and returns early, leaving destList as it was.
				uiContainer.IsEnabled = false;
				uiContainer.Visibility = Visibility.Collapsed;
				noDataLabel.Visibility = Visibility.Visible;
				return;
			}
			//set selected items
			if (_continue)
			{
				// The snapshot is taken before Clear, otherwise the saved URLs would be gone
				// before they could be re-selected.
				var items = destList.ToArray();
				destList.Clear();

				foreach (var item in items)
					checkBoxList.AddSelectedItem(item);
			}
			else
			{
				destList.Clear();
				allDataCheckBox.IsChecked = true;
			}
		}

		private void OkButtonClick(object sender, RoutedEventArgs e)
		{
			if ((Setup.ImageUrls.Count + Setup.SoundUrls.Count + Setup.VideoUrls.Count) == 0)
			{
				Locator.Instance.GetInstance<IDialogHelper>().ShowError(CommonResources.DialogText_NoItemsSelected, CommonResources.MediaExportExtension_Name);
				return;
			}

			DialogResult = true;
			Close();
		}

		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		/// <summary>
		/// Set through Suspend around UpdateAllCheckBox so a programmatic change to the select-all
		/// box is told apart from a user click.
		/// </summary>
		private bool isInternalSelectAllCheckboxChange;

		private void checkBoxList_SelectionChanged(object o, CheckBox allDataCheckBox)
		{
			var cb = (CheckBoxList) o;
			using (new Suspend(b => isInternalSelectAllCheckboxChange = b))
			{
				cb.UpdateAllCheckBox(allDataCheckBox);
			}
		}

		private void IndeterminateCheckBoxClick(object sender, RoutedEventArgs e)
		{
			// A user click on the select-all box sets it to unchecked.
			if (isInternalSelectAllCheckboxChange) return;
			((CheckBox) sender).IsChecked = false;
		}
	}
}
