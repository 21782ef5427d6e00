/*
 * Offers clipboard text to the user for a limited time and copies it into a bound target on
 * request. SetClipboard stores the text, starts a buffer timer and runs a clock animation. The
 * Paste button writes ClipboardText into the two-way TargetText, stops the timer, clears the offer
 * and raises TextPasted. Cancel clears the offer and raises PasteCanceled, while timer expiry
 * clears it without raising any event. Each state change is wrapped in InvokeIfRequired.
 */
using Prirodor.Base.Options;
using Common;
using Common.Res;
using Common.WPF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DependencyProperty = System.Windows.DependencyProperty;

namespace Prirodor.Base.Controls
{
    public partial class ClipboardPasteControl : UserControl
    {
        public static readonly DependencyProperty ClipboardTextProperty = DependencyProperty.Register(
            nameof(ClipboardText),
            typeof(string),
            typeof(ClipboardPasteControl));

        /// <summary>
        /// Two-way by default so a paste writes back to whatever the consumer bound, without the
        /// binding having to ask for it.
        /// </summary>
        public static readonly DependencyProperty TargetTextProperty = DependencyProperty.Register(
            nameof(TargetText),
            typeof(string),
            typeof(ClipboardPasteControl),
            new FrameworkPropertyMetadata { BindsTwoWayByDefault = true });

        private readonly BufferTimer bufferTimer;

        public ClipboardPasteControl()
        {
            InitializeComponent();

            bufferTimer = new BufferTimer(10000);
            // On expiry OnTimerElapsed only clears the offer, so neither TextPasted nor
            // PasteCanceled is raised.
            bufferTimer.Elapsed += OnTimerElapsed;
        }

        public string ClipboardText
        {
            get { return GetValue(ClipboardTextProperty) as string; }
            set { SetValue(ClipboardTextProperty, value); }
        }

        public string TargetText
        {
            get { return GetValue(TargetTextProperty) as string; }
            set { SetValue(TargetTextProperty, value); }
        }

        public event EventHandler TextPasted;

        public event EventHandler PasteCanceled;

        public static readonly string PasteText = CommonResources.Help_PasteFromClipboard;

        public static readonly string CancelText = CommonResources.Title_Cancel;

        public void SetClipboard(string text)
        {
            // Null, empty or whitespace text is rejected before any state changes, so the timer
            // and animation start only for real content.
            if(string.IsNullOrWhiteSpace(text))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(text));
            }

            this.InvokeIfRequired(() =>
            {
                ClipboardText = text;
                bufferTimer.Run();
                // The storyboard resource is looked up under the name of the _clock element and
                // begun on it; FindResource throws if no such key exists.
                FindResource(nameof(_clock)).To<Storyboard>().Begin(_clock);
            });
        }

        public void Cancel()
        {
            this.InvokeIfRequired(() =>
            {
                // Only when the timer reports running, so a cancel with no pending offer raises no
                // PasteCanceled.
                if(bufferTimer.IsRunning)
                {
                    bufferTimer.Cancel();
                    ClipboardText = null;
                    OnPasteCanceled();
                }
            });
        }

        private void OnTimerElapsed(object o, EventArgs e)
        {
            this.InvokeIfRequired(() =>
            {
                ClipboardText = null;
            });
        }

        private void Cancel_OnMouseClick(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        private void Paste_OnMouseClick(object sender, RoutedEventArgs e)
        {
            this.InvokeIfRequired(() =>
            {
                // Copied before ClipboardText is cleared, otherwise the target would receive null.
                TargetText = ClipboardText;
                bufferTimer.Cancel();
                ClipboardText = null;

                OnTextPasted();
            });
        }

        private void OnTextPasted()
        {
            TextPasted?.Invoke(this, EventArgs.Empty);
        }

        private void OnPasteCanceled()
        {
            PasteCanceled?.Invoke(this, EventArgs.Empty);
        }

        private void Settings_OnMouseClick(object sender, RoutedEventArgs e)
        {
            OptionsWindow.Open(AppOptionsPart.Miscellaneous);
        }
    }
}
