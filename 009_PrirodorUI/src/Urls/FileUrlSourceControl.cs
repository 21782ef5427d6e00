/*
 * Lets the user choose a file as the URL source. The path is stored in FileUrlSource.FilePath,
 * either set from a file dialog or entered in the text box. Before a run, the path must pass
 * TextHelper.IsFilePath.
 */
namespace Prirodor.UI.Urls
{
	using Prirodor.Base.AnalysisBase;
	using Prirodor.Base.App;
	using Prirodor.Base.Controls;
	using Prirodor.Base.IO;
	using Prirodor.Libraries.Urls;
	using Common;
	using Common.Res;
	using System;
	using System.Windows;
	using System.Windows.Controls;

	public partial class FileUrlSourceControl
	{
		public override UrlSourceType Type => UrlSourceType.File;
		/// <summary>
		/// The cast runs on every access, so an InputUrl that is not a FileUrlSource throws
		/// InvalidCastException here.
		/// </summary>
		private FileUrlSource FileUrlSource => (FileUrlSource)InputUrl;

		public FileUrlSourceControl()
		{
			InitializeComponent();
			Connect(_urlTextBox);
		}

		protected override bool SetupBeforeRun()
		{
			_urlTextBox.CancelClipboard();
			_urlTextBox.AddToHistory();
			return true;
		}

		protected override bool ValidateInput(out string error)
		{
			if (!TextHelper.IsFilePath(FileUrlSource.FilePath, false))
			{
				error = LocalizationHelper.InvalidFilePath(FileUrlSource.FilePath);
				return false;
			}

			// Null signals valid input; error is an out parameter, so each path must assign it.
			error = null;
			return true;
		}

		private void UrlTextBox_OnDoubleClickInside(object sender, EventArgs e)
		{
			// The bool result is ignored, so a double-click inside the box only repeats the text
			// box steps of a run start.
			SetupBeforeRun();
		}

		private void BrowseFileButton_OnClick(object sender, RoutedEventArgs e)
		{
			if (FileManager.OpenFile(LocationGroup.InputUrlsFile, CommonResources.FileDialog_OpenFile, FileSystemHelper.CombineDialogFilters(new[] { DialogFilters.All, DialogFilters.OpenText, DialogFilters.OpenXml }), out string filepath))
			{
				// Assigned only when the dialog reports success, so cancelling keeps the previous
				// path.
				FileUrlSource.FilePath = filepath;
			}
		}
	}
}
