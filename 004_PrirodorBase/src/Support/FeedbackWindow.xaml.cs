/*
 * Collects a feedback message, a screenshot and an optional attached file into one
 * FeedbackMessage, which is also the window's DataContext, so bound fields write straight into it.
 * The constructor pulls its services from the Locator and prefills the product version and, when
 * licensed, the email and license details. Open reuses an already open instance through the app
 * hub before building a new one. Picking a screenshot entry captures that window, or the full
 * screen, into the message. Send sets the busy overlay and hands the message off with a callback
 * that clears the overlay and reports the result on the window's thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Common;
using Common.Res;
using Common.WPF;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.Dialogs;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Net;
using Prirodor.Base.Support;
using Prirodor.Base.UI;

namespace Prirodor.Base.Support
{
    public partial class FeedbackWindow : Base.Dialogs.WindowBase
    {
        #region Feedback
        private readonly FeedbackMessage _feedback;

        private FeedbackMessage Feedback
        {
            get { return _feedback; }
        }
        #endregion Feedback

        #region SendCommand
        private RelayCommand _sendCommand;

        public RelayCommand SendCommand
        {
            // Created on first access; CanSend keeps the command disabled while a send is running
            // or while the message has validation errors.
            get { return _sendCommand ?? (_sendCommand = new RelayCommand(Send, CanSend)); }
        }
        #endregion SendCommand

        #region private
        private readonly INetProvider _netProvider;
        private readonly IFileManager _fileManager;
        private readonly IAppTemp _appTemp;
        private readonly IDialogHelper _dialogHelper;
        #endregion private

        #region constructor
        public FeedbackWindow()
        {
            _feedback = new FeedbackMessage();
            _netProvider = Locator.Instance.GetInstance<INetProvider>();
            _fileManager = Locator.Instance.GetInstance<IFileManager>();
            _appTemp = Locator.Instance.GetInstance<IAppTemp>();
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();

            InitializeComponent();

            var softwareDefaults = Locator.Instance.GetInstance<ISoftwareDefaults>();
            var licensesManager = Locator.Instance.GetInstance<ILicensesManager>();

            // Set after InitializeComponent so the bindings declared in XAML resolve against the
            // feedback message.
            DataContext = _feedback;

            _screenshotComboBox.ItemsSource = FeedbackScreenshot.Create();
            // Starts on the first entry of the list from Create; Open may then move the selection
            // to the caller's window.
            _screenshotComboBox.SelectedIndex = 0;

            Feedback.Version = softwareDefaults.ProductVersion;

            if (licensesManager.IsLicensed)
            {
                var licenseInfo = licensesManager.GetLicenseInfo();
                Feedback.Email = licenseInfo.Email;
                Feedback.LicenseType = licenseInfo.LicenseType;
                Feedback.LicenseId = licenseInfo.Id;
            }
        }

        /// <summary>
        /// Opens the <see cref="FeedbackWindow"/>
        /// </summary>
        public static void Open(Window callerWindow)
        {
            var appHub = Locator.Instance.GetInstance<IAppHub>();
            // At most one feedback window per hub: a second request only brings the existing one
            // forward.
            if (appHub.IsOpen(typeof(FeedbackWindow)))
            {
                appHub.Activate(typeof(FeedbackWindow));
                return;
            }
            var window = new FeedbackWindow();
            // Only the caller's type name is stored in the message, not the window itself.
            window.Feedback.CallerWindow = callerWindow.GetType().FullName;
            appHub.RegisterWindow(window);

            // Runs before Show, so the window opens with the caller's screenshot already selected
            // when a match exists.
            window.SelectCurrentWindowByDefault(callerWindow);

            window.Show();
        }
        #endregion constructor

        #region methods
        /// <summary>
        /// Pre-selects the window the user is currently looking at.
        /// </summary>
        /// <param name="callerWindow"></param>
        private void SelectCurrentWindowByDefault(Window callerWindow)
        {
            // The items are cast back to the array type assigned in the constructor;
            // SingleOrDefault gives null when no entry holds the caller, leaving the current
            // selection unchanged.
            var matchingWindow = ((FeedbackScreenshot[])_screenshotComboBox.ItemsSource).SingleOrDefault(i => i.Window == callerWindow);

            if (matchingWindow != null)
            {
                _screenshotComboBox.SelectedItem = matchingWindow;
            }
        }

        private bool CanSend(object arg)
        {
            // Reads the overlay state, so setting IsWorking in Send also blocks a second click
            // until the result arrives.
            return !_busyOverlay.IsWorking && !ReflectionHelper.HasErrors(Feedback);
        }

        /// <summary>
        /// Action is called from "Send" button
        /// </summary>
        private void Send(object obj)
        {
            _busyOverlay.IsWorking = true;
            Feedback.Send(_netProvider, _appTemp, HandleSentResult);
        }

        /// <summary>
        /// Handles the sent result.
        /// </summary>
        private void HandleSentResult(bool success, string errorMessage)
        {
            // The callback may arrive on another thread, so UI work is marshalled to this window
            // before touching controls.
            WpfHelper.InvokeIfRequired(this, () =>
            {
                _busyOverlay.IsWorking = false;
                if (success)
                {
                    _dialogHelper.ShowInfo(CommonResources.DialogText_ThanksSendingFeedback, CommonResources.Title_SendFeedback);
                    Close();
                    return;
                }

                // On failure the window stays open with all entered data, so the user can try
                // again.
                _dialogHelper.ShowError(TextHelper.StringFormat(CommonResources.DialogText_FeedbackSendError, errorMessage), CommonResources.Title_SendFeedback);
            });
        }

        /// <summary>
        /// Only prompt for discarding feedback, if something was entered by the user.
        /// </summary>
        private void CloseButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // Asks only when the message has non-blank text; answering no returns and keeps the
            // window open.
            if (!String.IsNullOrWhiteSpace(Feedback.Message) && !_dialogHelper.ShowYesNo(CommonResources.DialogText_DiscardFeedback, CommonResources.Title_SendFeedback))
            {
                return;
            }
            Close();
        }

        /// <summary>
        /// User has clicked on a the screenshot
        /// </summary>
        private void _viewer_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The pop-up viewer is titled with the selected entry's name and shows the same bytes
            // and source as the embedded viewer.
            var viewer = GraphicsViewerWindow.Open(TextHelper.StringFormat(CommonResources.FeedbackWindow_Text_Screenshot, ((FeedbackScreenshot)_screenshotComboBox.SelectedItem).Name));
            viewer.SourceBytes = _viewer.SourceBytes;
            viewer.Source = _viewer.Source;
        }


        /// <summary>
        /// When selection has been changed, we update the screenshot displayed.
        /// </summary>
        private void _screenshotComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var feedbackScreenshot = _screenshotComboBox.SelectedItem as FeedbackScreenshot;
            // Null when the selection is cleared, so no capture happens.
            if (feedbackScreenshot == null)
            {
                return;
            }

            CreateScreenshot(feedbackScreenshot.Window);
        }

        /// <summary>
        /// Creates a the screenshot of the given window
        /// if the window is null, a full screenshot is created instead.
        /// </summary>
        /// <param name="windowToCapture"></param>
        private void CreateScreenshot(Window windowToCapture)
        {
            var screenCapture = new Common.ScreenCapture();
            System.Drawing.Image image;
            // An entry with no window stands for the full screen; its area is recorded as the
            // full-screen title instead of a type name.
            if (windowToCapture == null)
            {
                image = screenCapture.CaptureScreen();
                Feedback.ScreenshotArea = CommonResources.Title_FullScreen;
            }
            else
            {
                // Size comes from the window's ActualWidth and ActualHeight cut to integers, so a
                // width of 800.6 renders 800 pixels; at 96 dpi one device-independent unit maps to
                // one pixel.
                var bitmap = new RenderTargetBitmap((int)windowToCapture.ActualWidth, (int)windowToCapture.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Default);
                bitmap.Render(windowToCapture);
                var encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmap));

                // The rendered bitmap is written to a temp file and read back to obtain a
                // System.Drawing image, the same type the full-screen branch produces.
                var fileName = _appTemp.GetFileName("png");
                var stream = File.Open(fileName, FileMode.OpenOrCreate);
                encoder.Save(stream);
                stream.Close();

                image = System.Drawing.Image.FromFile(fileName);
                _appTemp.DeleteFile(fileName);

                Feedback.ScreenshotArea = windowToCapture.GetType().FullName;
            }
            // Both branches end as PNG bytes, used for the message and the on-screen viewer alike.
            var bytes = image.ToByteArray(System.Drawing.Imaging.ImageFormat.Png);
            Feedback.Screenshot = bytes;

            _viewer.SourceBytes = bytes;
            // The viewer writes the bytes itself and takes only the file name from this absolute Uri.
            _viewer.Source = "file:///feedback_screenshot.png";
        }

        /// <summary>
        /// User has clicked "Attach"
        /// </summary>
        private void AttachButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Cleared first so a cancelled file dialog leaves no path from an earlier attach.
            _filePath = null;
            if (!_fileManager.OpenFile(LocationGroup.Feedback, CommonResources.FileDialog_OpenFile, DialogFilters.All, out _filePath))
            {
                return;
            }

            // The limit is decimal: 10 * 1000000 = 10,000,000 bytes, so a file of exactly
            // 10,000,000 bytes passes and 10,000,001 is refused.
            const int oneMb = 1000000;
            if (new FileInfo(_filePath).Length > oneMb * 10)
            {
                _dialogHelper.ShowStop(CommonResources.DialogText_FileAboveSizeLimit, CommonResources.Title_SendFeedback);
                // Reset on refusal, so clicking the file name afterwards does nothing.
                _filePath = null;
                return;
            }

            Feedback.FileName = Path.GetFileName(_filePath);
            // The whole file is read into memory here, which the size check above bounds.
            Feedback.File = File.ReadAllBytes(_filePath);
        }

        /// <summary>
        /// User has clicked on the filename
        /// </summary>
        private void FileButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // Nothing to show in the file explorer until a file has been attached.
            if (String.IsNullOrWhiteSpace(_filePath))
            {
                return;
            }
            FileSystemHelper.SelectInFileExplorer(_filePath);
        }
        #endregion methods


        #region _filePath
        /// <summary>
        /// Path of the last accepted attachment, set by the Attach handler and read by the
        /// file-name click handler.
        /// </summary>
        private string _filePath;
        #endregion _filePath
    }
}
