/*
 * Ribbon drop-down button that toggles whether one analysis warning is enabled in the current
 * project's settings. Setting WarningCode triggers UpdateButton, which reads the stored state and
 * sets header, tooltip and icon to offer the opposite action. A click flips the setting, refreshes
 * the button the same way and shows a notification. Both paths read Project.Settings through the
 * site analyzer.
 */
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Warnings;
using Common;
using Common.Res;
using DevComponents.WpfRibbon;

namespace Prirodor.UI.Ribbons
{
	public partial class WarningButton : ButtonDropDown
	{
        /// <summary>
        /// The change callback keeps the labels in step with the code; setting it back to null
        /// leaves the previous labels in place, since UpdateButton does nothing then.
        /// </summary>
        public static readonly DependencyProperty WarningCodeProperty = DependencyProperty.Register("WarningCode", typeof(WarningCode?), typeof(WarningButton), new PropertyMetadata(OnWarningCodeChanged));

        private readonly IAppHub _appHub;
        private readonly ISiteAnalyzer _siteAnalyzer;

        public WarningCode? WarningCode
        {
            get { return GetValue(WarningCodeProperty) as WarningCode?; }
            set { SetValue(WarningCodeProperty, value); }
        }

        private ISiteAnalyzer SiteAnalyzer
        {
            get { return _siteAnalyzer; }
        }

		public WarningButton()
		{
		    _appHub = Locator.Instance.GetInstance<IAppHub>();
            _siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();

			// The services are resolved first because a WarningCode set in markup fires
			// UpdateButton during InitializeComponent, and that reads _siteAnalyzer.
			InitializeComponent();
		    Click += OnButtonClick;
		}

        private static void OnWarningCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((WarningButton)d).UpdateButton();
        }

        private void UpdateButton()
        {
            if (WarningCode != null)
            {
                // The labels describe the opposite action: an enabled warning shows the disable
                // title, the disable help text and the HighlightOff icon.
                bool enabled = _siteAnalyzer.Project.Settings.IsEnabled(WarningCode.Value);
                string header = enabled ? CommonResources.Title_DisableWarning : CommonResources.Title_EnableWarning;

                Header = header;
                _toolTip.Header = header;
                _toolTip.Text = enabled ? CommonResources.Help_DisableWarning : CommonResources.Help_EnableWarning;
                Image = (enabled ? VectorIcon.HighlightOff : VectorIcon.Browser).ToImage(VectorIconSize.S32);
            }
        }

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            // Without a code there is no setting to flip, so the click is ignored.
            if (WarningCode == null)
            {
                return;
            }

            // Flips the stored state; enabled is the new value, so the notification reports what the
            // click just did.
            bool enabled = !_siteAnalyzer.Project.Settings.IsEnabled(WarningCode.Value);

            _siteAnalyzer.Project.Settings.SetEnabled(WarningCode.Value, enabled);
            UpdateButton();
            _appHub.ShowNotification(enabled ? CommonResources.Notification_WarningEnabled : CommonResources.Notification_WarningDisabled);
        }
	}
}
