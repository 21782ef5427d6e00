/*
 * Backs the connection options page, where the user edits web proxy settings. Each property setter
 * acts only when the value really differs: it reports the matching setting key through Changed and
 * raises a property notification. Apply writes the keys listed in ChangedValuesKeys to
 * OptionsManager and then empties that list. SubscribeToChanges registers callbacks that load
 * stored values into the properties while SuspendChanged is set, then drop the key from
 * ChangedValuesKeys so a loaded value is not saved back as an edit. The password is kept encrypted
 * in the property and shown decrypted in the password box.
 */
using Prirodor.Base;
using Prirodor.Base.Options;
using Common;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Options
{
    /// <summary>
    /// Interaction logic for ConnectionOptionsControl.xaml
    /// </summary>
    public partial class ConnectionOptionsControl :  OptionsBase
    {
        #region Properties

        private bool _useDefaultProxy;

        public bool UseDefaultProxy
        {
            get { return _useDefaultProxy; }
            set
            {
                // The inequality check stops a repeated assignment of the same value from marking
                // the setting as changed or raising a notification; every setter below follows the
                // same pattern.
                if (value != _useDefaultProxy)
                {
                    _useDefaultProxy = value;
                    // Reports the key under which this value is saved; Apply acts only on keys
                    // found in ChangedValuesKeys.
                    Changed(ApplicationOptions.UseDefaultProxySettingKey);
                    OnPropertyChanged(nameof(UseDefaultProxy));
                }
            }
        }

        private string _webProxyHost;

        public string WebProxyHost
        {
            get { return _webProxyHost; }
            set
            {
                if (value != _webProxyHost)
                {
                    // Strings are compared by value, so setting the same text again is not treated
                    // as a change.
                    _webProxyHost = value;
                    Changed(ApplicationOptions.WebProxyHostSettingKey);
                    OnPropertyChanged(nameof(WebProxyHost));
                }
            }
        }

        private int _webProxyPort;

        public int WebProxyPort
        {
            get { return _webProxyPort; }
            set
            {
                if (value != _webProxyPort)
                {
                    // No range check is made here, so any int reaches OptionsManager.SetInt
                    // unchanged.
                    _webProxyPort = value;
                    Changed(ApplicationOptions.WebProxyPortSettingKey);
                    OnPropertyChanged(nameof(WebProxyPort));
                }
            }
        }

        private bool _webProxyBypassOnLocal;

        public bool WebProxyBypassOnLocal
        {
            get { return _webProxyBypassOnLocal; }
            set
            {
                if (value != _webProxyBypassOnLocal)
                {
                    _webProxyBypassOnLocal = value;
                    Changed(ApplicationOptions.WebProxyBypassOnLocalSettingKey);
                    OnPropertyChanged(nameof(WebProxyBypassOnLocal));
                }
            }
        }

        private string _webProxyCredentialsUsername;

        public string WebProxyCredentialsUsername
        {
            get { return _webProxyCredentialsUsername; }
            set
            {
                if (value != _webProxyCredentialsUsername)
                {
                    _webProxyCredentialsUsername = value;
                    Changed(ApplicationOptions.WebProxyCredentialsUsernameSettingKey);
                    OnPropertyChanged(nameof(WebProxyCredentialsUsername));
                }
            }
        }

        /// <summary>
        /// Holds the text returned by PasswordsManager.Encrypt, not the password the user typed;
        /// the password box holds the readable form.
        /// </summary>
        private string _webProxyCredentialsPassword;

        public string WebProxyCredentialsPassword
        {
            get { return _webProxyCredentialsPassword; }
            set
            {
                if (value != _webProxyCredentialsPassword)
                {
                    _webProxyCredentialsPassword = value;
                    Changed(ApplicationOptions.WebProxyCredentialsPasswordSettingKey);
                    OnPropertyChanged(nameof(WebProxyCredentialsPassword));
                }
            }
        }

        private string _webProxyCredentialsDomain;

        public string WebProxyCredentialsDomain
        {
            get { return _webProxyCredentialsDomain; }
            set
            {
                if (value != _webProxyCredentialsDomain)
                {
                    _webProxyCredentialsDomain = value;
                    Changed(ApplicationOptions.WebProxyCredentialsDomainSettingKey);
                    OnPropertyChanged(nameof(WebProxyCredentialsDomain));
                }
            }
        }

        #endregion Properties

        public ConnectionOptionsControl()
        {
            InitializeComponent();

            // Tells the base class which section of the application options this page edits.
            Part = AppOptionsPart.Connection;

            // Lists the seven keys this page owns, one for each property above.
            SettingKeys = new[]
            {
                ApplicationOptions.UseDefaultProxySettingKey,
                ApplicationOptions.WebProxyHostSettingKey,
                ApplicationOptions.WebProxyPortSettingKey,
                ApplicationOptions.WebProxyBypassOnLocalSettingKey,
                ApplicationOptions.WebProxyCredentialsUsernameSettingKey,
                ApplicationOptions.WebProxyCredentialsPasswordSettingKey,
                ApplicationOptions.WebProxyCredentialsDomainSettingKey
            };
        }

        /// <summary>
        /// Saves only the settings whose keys are in ChangedValuesKeys and leaves the rest of the
        /// stored options as they are.
        /// </summary>
        public override void Apply()
        {
            // If controls hasn't changed nothing will be saved.
            if (ChangedValuesKeys.Contains(ApplicationOptions.UseDefaultProxySettingKey))
            {
                OptionsManager.SetBool(ApplicationOptions.UseDefaultProxySettingKey, UseDefaultProxy);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.WebProxyHostSettingKey))
            {
                OptionsManager.SetString(ApplicationOptions.WebProxyHostSettingKey, WebProxyHost);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.WebProxyPortSettingKey))
            {
                // WebProxyPort is saved as an int, while the host and the credential fields are
                // saved as strings.
                OptionsManager.SetInt(ApplicationOptions.WebProxyPortSettingKey, WebProxyPort);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.WebProxyBypassOnLocalSettingKey))
            {
                OptionsManager.SetBool(ApplicationOptions.WebProxyBypassOnLocalSettingKey, WebProxyBypassOnLocal);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.WebProxyCredentialsUsernameSettingKey))
            {
                OptionsManager.SetString(ApplicationOptions.WebProxyCredentialsUsernameSettingKey, WebProxyCredentialsUsername);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.WebProxyCredentialsPasswordSettingKey))
            {
                // The value saved here is the encrypted text, so the stored option never holds the
                // plain password.
                OptionsManager.SetString(ApplicationOptions.WebProxyCredentialsPasswordSettingKey, WebProxyCredentialsPassword);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.WebProxyCredentialsDomainSettingKey))
            {
                OptionsManager.SetString(ApplicationOptions.WebProxyCredentialsDomainSettingKey, WebProxyCredentialsDomain);
            }
            // Clearing after the writes means a second Apply with no edits in between saves
            // nothing.
            ChangedValuesKeys.Clear();
        }

        protected override void SubscribeToChanges()
        {
            // The window that contains this control is passed along with each registration below.
            var window = Window.GetWindow(this);
            // Each callback reads the stored value into its property with SuspendChanged set, then
            // removes the key that the setter's Changed call may have added, so a value loaded
            // from storage is not written back on the next Apply. Resetting SuspendChanged at the
            // end lets later user edits be tracked again.
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.UseDefaultProxySettingKey, key => { SuspendChanged = true; UseDefaultProxy = OptionsManager.GetBool(key); ChangedValuesKeys.Remove(key); SuspendChanged = false; }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.WebProxyHostSettingKey, key => { SuspendChanged = true; WebProxyHost = OptionsManager.GetString(key); ChangedValuesKeys.Remove(key); SuspendChanged = false; }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.WebProxyPortSettingKey, key => { SuspendChanged = true; WebProxyPort = OptionsManager.GetInt(key); ChangedValuesKeys.Remove(key); SuspendChanged = false; }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.WebProxyBypassOnLocalSettingKey, key => { SuspendChanged = true; WebProxyBypassOnLocal = OptionsManager.GetBool(key); ChangedValuesKeys.Remove(key); SuspendChanged = false; }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.WebProxyCredentialsUsernameSettingKey, key => { SuspendChanged = true; WebProxyCredentialsUsername = OptionsManager.GetString(key); ChangedValuesKeys.Remove(key); SuspendChanged = false; }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.WebProxyCredentialsPasswordSettingKey, key =>
            {
                SuspendChanged = true;
                WebProxyCredentialsPassword = OptionsManager.GetString(key);
                // Fills the password box with the decrypted stored password. A null, empty or
                // whitespace value skips Decrypt and yields an empty box. Any PasswordChanged
                // raised by this assignment is ignored by the handler because SuspendChanged is
                // still true.
                _webProxyPasswordBox.SecurePassword = (!string.IsNullOrWhiteSpace(WebProxyCredentialsPassword) ? Base.App.PasswordsManager.Decrypt(WebProxyCredentialsPassword) : string.Empty).ToSecureString();
                ChangedValuesKeys.Remove(key);
                SuspendChanged = false;
            }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.WebProxyCredentialsDomainSettingKey, key => { SuspendChanged = true; WebProxyCredentialsDomain = OptionsManager.GetString(key); ChangedValuesKeys.Remove(key); SuspendChanged = false; }, true);
        }

        /// <summary>
        /// Runs whenever the password box content changes and turns the typed text into the
        /// encrypted form held by WebProxyCredentialsPassword.
        /// </summary>
        private void PasswordTextBoxOnPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Skips the update while a subscription callback is loading the stored password, so
            // the box content is not encrypted again and marked as a user edit.
            if (SuspendChanged) return;

            // Encrypts on every change, so WebProxyCredentialsPassword and the pending change flag
            // always match what is currently in the box.
            WebProxyCredentialsPassword = Base.App.PasswordsManager.Encrypt(_webProxyPasswordBox.SecurePassword.SecureToString());
        }
    }
}
