/*
 * Shows the public suffix list and its last update time in a settings pane. Services come from the
 * locator before the controls are built. The update button starts an asynchronous refresh at most
 * once per ten minutes, then reloads the pane only on success.
 */
using System;
using System.Windows;
using Common;
using Common.Res;
using Common.WPF;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.UI.SettingsControls
{
    public partial class PublicSuffixListPane : ContentPane
    {
        /// <summary>
        /// Caption that is put back on the button once an update finishes.
        /// </summary>
        public static readonly string UpdateButtonName;
        private readonly IPublicSuffixList publicSuffixList;
        private readonly IDialogHelper dialogHelper;
        private readonly Base.App.IAppHub appHub;

        static PublicSuffixListPane()
        {
            UpdateButtonName = CommonResources.Title_UpdateList;
        }

        #region Ctor

        public PublicSuffixListPane()
        {
            publicSuffixList = Locator.Instance.GetInstance<IPublicSuffixList>();
            dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            appHub = Locator.Instance.GetInstance<Base.App.IAppHub>();

            InitializeComponent();

            Padding = new Thickness(0d);

            // Must follow InitializeComponent, because Load writes into the generated text
            // controls.
            Load();
        }
        #endregion

        #region PRIVATE

        private void Load()
        {
            DateTime? lastUpdate = publicSuffixList.GetLastUpdate();

            _updateDateTime.Inlines.Clear();
            _updateDateTime.Inlines.Add(lastUpdate.HasValue ?
                                        lastUpdate.ToString() :
                                        CommonResources.PublicSuffixListWindow_Text_Never);

            _textBox.Text = publicSuffixList.AsString();
            // Scrolls back to the top, since replacing the text can leave the box scrolled down.
            _textBox.ScrollToHome();
        }

        #endregion

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            DateTime dateTime = DateTime.Now;

            DateTime? lastUpdate = publicSuffixList.GetLastUpdate();

            // Null when the list was never updated, so the ten-minute check below is skipped.
            var timeSpan = lastUpdate.HasValue ? (TimeSpan?) (dateTime - lastUpdate.GetValueOrDefault()) : null;

            TimeSpan minSpan = TimeSpan.FromMinutes(10d);

            if (timeSpan.HasValue &&
                timeSpan.GetValueOrDefault() < minSpan)
            {
                // Already updated
                dialogHelper.ShowInfo(CommonResources.DialogText_PublicSuffixListAlreadyUpdated,
                                      CommonResources.Title_PublicSuffixList);
                return;
            }

            _updateButtonContent.Text = CommonResources.Title_Updating;
            // Disabling the button blocks a second update until the callback runs.
            _updateButton.IsEnabled = false;

            publicSuffixList.UpdateAsync(success =>
                {
                    // invoke
                    WpfHelper.InvokeIfRequired(this, delegate
                        {
                            // The callback may arrive on another thread, so these control changes
                            // are made through the helper.
                            _updateButtonContent.Text = UpdateButtonName;
                            _updateButton.IsEnabled = true;

                            // On failure the button is restored, but the old text and date stay
                            // shown.
                            if (success)
                            {
                                Load();
                                appHub.ShowNotification(CommonResources.Notification_PublicSuffixListUpdated);
                            }
                        });
                });
        }
    }
}
