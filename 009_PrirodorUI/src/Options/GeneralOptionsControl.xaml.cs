/*
 * Edits three boolean application options and stores only those that were changed. Each setter
 * ignores an unchanged value, reports its option key through Changed and raises PropertyChanged.
 * Apply writes each key found in ChangedValuesKeys to OptionsManager, then clears that set.
 * SubscribeToChanges registers one handler per key that reloads the stored value when the setting
 * changes and drops the key from the pending set, so outside updates are not written back as
 * edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using Prirodor.Base.Options;

namespace Prirodor.UI.Options
{
    /// <summary>
    /// Interaction logic for GeneralOptionsControl.xaml
    /// </summary>
    public partial class GeneralOptionsControl : OptionsBase
    {
        #region Fields

        private bool _noConfirmExit;
        private bool _openRecentOnStart;
        private bool _autoSaveProjectOnExit;

        #endregion

        #region Public Properties
        public bool NoConfirmExit
        {
            get { return _noConfirmExit; }
            set
            {
                // Assigning the current value again is a no-op: no key is reported and no
                // PropertyChanged is raised.
                if (value != _noConfirmExit)
                {
                    _noConfirmExit = value;
                    Changed(ApplicationOptions.NoConfirmExitSettingKey);
                    OnPropertyChanged("NoConfirmExit");
                }
            }
        }
        
        public bool OpenRecentOnStart
        {
            get { return _openRecentOnStart; }
            set
            {
                if (value != _openRecentOnStart)
                {
                    _openRecentOnStart = value;
                    Changed(ApplicationOptions.OpenRecentOnStartSettingKey);
                    OnPropertyChanged("OpenRecentOnStart");
                }
            }
        }

        public bool AutoSaveProjectOnExit
        {
            get { return _autoSaveProjectOnExit; }
            set
            {
                if (value != _autoSaveProjectOnExit)
                {
                    _autoSaveProjectOnExit = value;
                    Changed(ApplicationOptions.AutoSaveProjectOnExitSettingKey);
                    OnPropertyChanged("AutoSaveProjectOnExit");
                }
            }
        }

        #endregion

        #region Constructor
        public GeneralOptionsControl()
        {
            InitializeComponent();
            Part = AppOptionsPart.General;
            // The three keys this control owns, matching its three properties.
            SettingKeys = new OptionKey[] 
            {
                ApplicationOptions.NoConfirmExitSettingKey,
                ApplicationOptions.OpenRecentOnStartSettingKey,
                ApplicationOptions.AutoSaveProjectOnExitSettingKey
            };

        }
        #endregion
      
        /// <summary>
        /// Only recorded keys are written; if only OpenRecentOnStart was toggled, one SetBool call
        /// runs and the other two stored values are left alone. Clearing at the end means a second
        /// Apply with no new edits writes nothing.
        /// </summary>
        public override void Apply()
        {
            if (ChangedValuesKeys.Contains(ApplicationOptions.NoConfirmExitSettingKey))
            {
                OptionsManager.SetBool(ApplicationOptions.NoConfirmExitSettingKey, NoConfirmExit);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.OpenRecentOnStartSettingKey))
            {
                OptionsManager.SetBool(ApplicationOptions.OpenRecentOnStartSettingKey, OpenRecentOnStart);
            }
            if (ChangedValuesKeys.Contains(ApplicationOptions.AutoSaveProjectOnExitSettingKey))
            {
                OptionsManager.SetBool(ApplicationOptions.AutoSaveProjectOnExitSettingKey, AutoSaveProjectOnExit);
            }
            ChangedValuesKeys.Clear();
        }

        protected override void SubscribeToChanges()
        {
            // Window.GetWindow yields null if the control is not yet inside a window; the result
            // is passed with every registration below.
            Window window = Window.GetWindow(this);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.NoConfirmExitSettingKey,
                (key) =>
                {
                    // SuspendChanged is raised around the assignment, and the key is then removed
                    // from ChangedValuesKeys, so the reloaded value is not left pending for Apply
                    // to write back.
                    SuspendChanged = true;
                    NoConfirmExit = OptionsManager.GetBool(key);
                    ChangedValuesKeys.Remove(key);
                    SuspendChanged = false;
                }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.OpenRecentOnStartSettingKey,
                (key) =>
                {
                    SuspendChanged = true;
                    OpenRecentOnStart = OptionsManager.GetBool(key);
                    ChangedValuesKeys.Remove(key);
                    SuspendChanged = false;
                }, true);
            OptionsManager.RegisterSettingChanged(window, ApplicationOptions.AutoSaveProjectOnExitSettingKey,
                (key) =>
                {
                    SuspendChanged = true;
                    AutoSaveProjectOnExit = OptionsManager.GetBool(key);
                    ChangedValuesKeys.Remove(key);
                    SuspendChanged = false;
                }, true);
        }
    }
}
