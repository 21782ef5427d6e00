/*
 * Normalizes many URLs at once. InputUrls text is parsed into URLs, and each one is normalized on
 * a task worker using a normalization built from the settings control. The results are written to
 * OutputUrls one per line, with a notification that gives the count. The constructor resolves its
 * services from the locator before InitializeComponent. A size handler caps one grid row so the
 * settings control keeps its space.
 */
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Urls;
using Common;
using Common.Res;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace Prirodor.UI.Tools
{
    /// <summary>
    /// Interaction logic for UrlNormalizerBulkControl.xaml
    /// </summary>
    public partial class UrlNormalizerBulkControl : ContentPaneUserControl
	{
		public static readonly RoutedUICommand Normalize = new RoutedUICommand(nameof(Normalize), nameof(Normalize), typeof(UrlNormalizerBulkControl));

		/// <summary>
		/// Both properties default to an empty string, so the getters return "" rather than null
		/// until something is set.
		/// </summary>
		public static readonly DependencyProperty InputUrlsProperty = DependencyProperty.Register(nameof(InputUrls), typeof(String), typeof(UrlNormalizerBulkControl), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty OutputUrlsProperty = DependencyProperty.Register(nameof(OutputUrls), typeof(String), typeof(UrlNormalizerBulkControl), new PropertyMetadata(string.Empty));
		readonly IDialogHelper _dialogHelper;
		readonly IAppHub _appHub;
		readonly ITaskWorkerFactory _taskWorkerFactory;
		
		public string InputUrls
		{
			get { return GetValue(InputUrlsProperty) as string; }
			set { SetValue(InputUrlsProperty, value); }
		}


		public string OutputUrls
		{
			get { return GetValue(OutputUrlsProperty) as string; }
			// Private setter, so only the finished normalization writes the output.
			private set { SetValue(OutputUrlsProperty, value); }
		}


		public UrlNormalizerBulkControl()
        {
			_dialogHelper = Common.Locator.Instance.GetInstance<IDialogHelper>();
			_appHub = Common.Locator.Instance.GetInstance<IAppHub>();
			_taskWorkerFactory = Common.Locator.Instance.GetInstance<ITaskWorkerFactory>();

			InitializeComponent();
		}

		void Normalize_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Whitespace-only input leaves the command disabled, even though parsing might still
			// find nothing in other text.
			e.CanExecute = !string.IsNullOrWhiteSpace(InputUrls);
		}


		void Normalize_Executed(object sender, ExecutedRoutedEventArgs args)
		{
			string[] l = AnalysisHelper.ParseUrlsFromText(InputUrls);

			// Input with text but no recognizable URLs stops here with a dialog, so the worker
			// never runs on an empty array.
			if (l.Length == 0)
            {
				_dialogHelper.ShowStop(CommonResources.DialogText_NoUrlsParsed, CommonResources.Title_UrlNormalizer, null, null);
				return;
            }

			// Built before the work starts, so later edits to the settings do not affect this run.
			UrlNormalization n = _settingsControl.Settings.CreateNormalization();

			_taskWorkerFactory.Create<string[]>(CommonResources.Title_UrlNormalizer, TaskWorkerAction.None).DoWork((w, p) => 
			{
				List<string> o = new List<string>();

				// Output keeps input order and count, so line i of the result matches parsed URL
				// i, and duplicates are kept.
				foreach (string i in l)
                {
					o.Add(n.NormalizeUrl(i));
                }

				return o.ToArray();
			})
			.OnFinish(e => 
			{
				OutputUrls = string.Join(Environment.NewLine, e.Result);
				_appHub.ShowNotification(CommonResources.Notification_UrlsNormalized, e.Result.Length);
				// Turns off the worker's own finish notification, because the custom one above
				// already reports the count.
				e.ShowNotificationOnFinish = false;
			})
			.Run();
        }
		
		
		void _control_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			Grid g = (Grid)sender;
			// Half of the space the settings control leaves free, clamped at zero. For example,
			// with ActualHeight 600 and settings 200 the row is capped at 200, and with settings
			// taller than the control the cap is 0.
			double h = Math.Max(0d, (ActualHeight - _settingsControl.ActualHeight) / 2d);
			g.RowDefinitions[1].MaxHeight = h;
		}
    }
}
