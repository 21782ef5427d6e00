/*
 * Plays audio or video passed in as bytes by writing them to a temporary file from the app's temp
 * service and pointing the media element at that file. Play, Pause and Stop command handlers drive
 * the player. A 100 ms timer, started by Play, copies the playback position into the progress
 * slider unless the user is dragging it; releasing the thumb seeks to the slider's value. Media
 * events set CanLoad, set the slider's range and reset playback on end or failure. Load must run
 * before Play can execute, and CleanResources deletes the temp file.
 */
using Prirodor.Base.IO;
using Common;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// Interaction logic for MediaPlayerControl.xaml
    /// </summary>
    public partial class MediaPlayerControl : UserControl
    {
        /// <summary>
        /// Set by Play and cleared by Stop; it gates the Pause and Stop commands and the stop on
        /// unload.
        /// </summary>
        private bool _isPlaying;
        /// <summary>
        /// True while the slider thumb is held, so the timer does not overwrite the position the
        /// user is choosing.
        /// </summary>
        private bool _isDraggingSlider;
        /// <summary>
        /// Polls the playback position every 100 ms, from Play until Stop.
        /// </summary>
        private readonly DispatcherTimer _timer;
        /// <summary>
        /// Defaults to true; it becomes false when media fails to open and true again when media
        /// opens.
        /// </summary>
        public static readonly DependencyProperty CanLoadProperty =
            DependencyProperty.Register(nameof(CanLoad), typeof(bool), typeof(MediaPlayerControl), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty IsVideoProperty =
            DependencyProperty.Register(nameof(IsVideo), typeof(bool), typeof(MediaPlayerControl));
        public bool CanLoad
        {
            get => (bool)GetValue(CanLoadProperty);
            set => SetValue(CanLoadProperty, value);
        }
        public bool IsVideo
        {
            get => (bool)GetValue(IsVideoProperty);
            set => SetValue(IsVideoProperty, value);
        }
        private readonly IAppTemp _appTemp;
        public MediaPlayerControl()
        {
            // Resolved before InitializeComponent and used for temp file names and deletion.
            _appTemp = Locator.Instance.GetInstance<IAppTemp>();
            InitializeComponent();
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(100);
            _timer.Tick += Timer_Tick;
            // Stops playback when the control is unloaded, but only if it is still marked as
            // playing.
            Unloaded += (c, d) =>
            {
                if (_isPlaying)
                {
                    _mediaPlayer.Stop();
                }
            };
        }
        public void Load(byte[] data, string extension, bool isVideo)
        {
            IsVideo = isVideo;
            // The file name is built from the extension, so the temp file carries the media type.
            string filename = _appTemp.GetFileName(extension);
            File.WriteAllBytes(filename, data);
            // Opening completes later and is reported through MediaOpened or MediaFailed.
            _mediaPlayer.Source = new Uri(filename, UriKind.Absolute);
        }
        public void CleanResources()
        {
            // Source's OriginalString is the path that Load wrote, so that file is deleted;
            // nothing happens if Load never ran.
            if (_mediaPlayer.Source.IsNotNull())
            {
                _appTemp.DeleteFile(_mediaPlayer.Source.OriginalString);
            }
        }
        private void Timer_Tick(object c, EventArgs d)
        {
            if (_mediaPlayer.Source.IsNotNull())
            {
                // NaturalDuration has no TimeSpan until the media opens, and updates are skipped
                // while the thumb is dragged.
                if (_mediaPlayer.NaturalDuration.HasTimeSpan && !_isDraggingSlider)
                {
                    _progressSlider.Value = _mediaPlayer.Position.TotalSeconds;
                }
            }
        }
        private void Play_CanExecute(object c, CanExecuteRoutedEventArgs d)
        {
            // Play is enabled once Load has set a source.
            d.CanExecute = _mediaPlayer.IsNotNull() && _mediaPlayer.Source.IsNotNull();
        }
        private void Play_Executed(object c, ExecutedRoutedEventArgs d)
        {
            _mediaPlayer.Play();
            _isPlaying = true;
            _timer.Start();
        }
        private void Pause_CanExecute(object c, CanExecuteRoutedEventArgs d)
        {
            d.CanExecute = _isPlaying;
        }
        private void Pause_Executed(object c, ExecutedRoutedEventArgs d)
        {
            _mediaPlayer.Pause();
        }
        private void Stop_CanExecute(object c, CanExecuteRoutedEventArgs d)
        {
            d.CanExecute = _isPlaying;
        }
        private void Stop_Executed(object c, ExecutedRoutedEventArgs d)
        {
            Stop();
        }
        /// <summary>
        /// Sliderı sürükleyerek artırıp azaltmayı engelliyor.
        /// Bu metot sürüklemeyi yakalıyor.
        /// </summary>
        private void Underlying_DragStarted(object c, DragStartedEventArgs d)
        {
            _isDraggingSlider = true;
        }
        /// <summary>
        /// Bu metot, yukarıdaki metodun yakaladığı sürüklemeyi bırakıyor.
        /// </summary>
        private void Underlying_DragCompleted(object c, DragCompletedEventArgs d)
        {
            _isDraggingSlider = false;
            // Seeks in seconds: a slider value of 75 moves to 00:01:15.
            _mediaPlayer.Position = TimeSpan.FromSeconds(_progressSlider.Value);
        }
        private void Underlying_ProgressSlider_ValueChanged(object c, RoutedPropertyChangedEventArgs<double> d)
        {
            // Fires for both timer updates and drags; 3725 seconds shows as 01:02:05.
            _progressStatusTextBlock.Text = TimeSpan.FromSeconds(_progressSlider.Value).ToString(@"hh\:mm\:ss");
        }
        private void Control_MouseWheel(object c, MouseWheelEventArgs d)
        {
            // Each wheel event changes volume by 0.1 whatever the delta's size; 0.95 + 0.1 = 1.05
            // is clamped to 1.
            double volume = _mediaPlayer.Volume + (d.Delta > 0 ? 0.1 : -0.1);
            _mediaPlayer.Volume = MathHelper.Clamp(volume, 0, 1);
        }
        private void MediaPlayer_MediaFailed(object c, ExceptionRoutedEventArgs d)
        {
            // A failed open marks the control as unable to load and resets playback.
            CanLoad = false;
            Stop();
        }
        private void MediaPlayer_MediaOpened(object c, RoutedEventArgs d)
        {
            CanLoad = true;
            // The slider works in seconds from 0 to the duration; without a TimeSpan, Maximum
            // keeps its old value.
            _progressSlider.Minimum = 0;
            if (_mediaPlayer.NaturalDuration.HasTimeSpan)
            {
                _progressSlider.Maximum = _mediaPlayer.NaturalDuration.TimeSpan.TotalSeconds;
            }
        }
        private void MediaPlayer_MediaEnded(object c, RoutedEventArgs d)
        {
            Stop();
        }
        /// <summary>
        /// Shared by the Stop command, MediaEnded and MediaFailed.
        /// </summary>
        private void Stop()
        {
            _isPlaying = false;
            _mediaPlayer.Stop();
            _progressSlider.Value = 0;
            _timer.Stop();
            // Forces CanExecute to be re-evaluated so the Pause and Stop buttons disable at once
            // after _isPlaying changes.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
