/*
 * Normalizes a single URL and shows each normalization step. The command is enabled by the URL
 * text box's own validity check. On run, the URL is checked again, recorded in the box's history,
 * and turned into steps on a task worker, using a normalization built from the settings control.
 * The steps then become the items control's source.
 */
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Urls;
using Common;
using Common.Res;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace Prirodor.UI.Tools
{
    /// <summary>
    /// Interaction logic for UrlNormalizerNormalControl.xaml
    /// </summary>
    public partial class UrlNormalizerNormalControl : ContentPaneUserControl
	{
		public static readonly RoutedUICommand Normalize = new RoutedUICommand(nameof(Normalize), nameof(Normalize), typeof(UrlNormalizerNormalControl));

		/// <summary>
		/// Defaults to an empty string rather than null.
		/// </summary>
		public static readonly DependencyProperty InputUrlProperty = DependencyProperty.Register(nameof(InputUrl), typeof(String), typeof(UrlNormalizerNormalControl), new PropertyMetadata(string.Empty));
		readonly IDialogHelper _dialogHelper;
		readonly ITaskWorkerFactory _taskWorkerFactory;

		public string InputUrl
		{
			get { return GetValue(InputUrlProperty) as string; }
			set { SetValue(InputUrlProperty, value); }
		}

		public UrlNormalizerNormalControl()
        {
			_dialogHelper = Common.Locator.Instance.GetInstance<IDialogHelper>();
			_taskWorkerFactory = Common.Locator.Instance.GetInstance<ITaskWorkerFactory>();

			InitializeComponent();
		}

		void Normalize_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = _urlTextBox.IsValid;
		}


		void Normalize_Executed(object sender, ExecutedRoutedEventArgs args)
		{
			// Runs first, so any pending clipboard handling in the text box stops before the URL
			// is read.
			_urlTextBox.CancelClipboard();

			// A second check beyond IsValid: the text must also pass TextHelper.IsUrl, or a stop
			// dialog that names the invalid input appears.
			if (!TextHelper.IsUrl(InputUrl))
            {
				_dialogHelper.ShowStop(LocalizationHelper.InvalidUrl(InputUrl), CommonResources.Title_UrlNormalizer, null, null);
				return;
            }

			// Only URLs that pass the check reach the history.
			_urlTextBox.AddToHistory();

			UrlNormalization n = _settingsControl.Settings.CreateNormalization();
			// Copied into a local so the work lambda uses a plain string instead of reading the
			// dependency property.
			string u = InputUrl;

			_taskWorkerFactory.Create<UrlNormalizationStep[]>(CommonResources.Title_UrlNormalizer, TaskWorkerAction.None).DoWork((w, p) => n.CreateSteps(u))
				.OnFinish(e => 
				{
					// Replaces any previously shown steps with those of this run.
					_itemsControl.ItemsSource = e.Result;
				})
				.Run();
        }
    }
}
