/*
 * Backs a page of miscellaneous options with eight bindable properties, each kept in a private
 * field and tied to one ApplicationOptions key. A setter that receives a different value calls
 * Changed with its key and raises PropertyChanged for the bound control. Apply later writes to
 * OptionsManager only the keys found in ChangedValuesKeys, using the typed setter that matches
 * each property, and then empties that set. SubscribeToChanges registers one handler per key. Each
 * handler reads the stored value back into its property while SuspendChanged is set, then drops
 * the key from ChangedValuesKeys, so a value loaded from storage is not written back by the next
 * Apply.
 */
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Prirodor.UI.Options
{
    /// <summary>
    /// Interaction logic for MiscellaneousOptionsControl.xaml
    /// </summary>
    public partial class MiscellaneousOptionsControl : OptionsBase
    {
        /// <summary>
        /// These backing fields hold the page's current, possibly unapplied, values. They start at
        /// their type defaults (false, zero, or the enum's zero value) until a property setter
        /// assigns them.
        /// </summary>
        private bool _suggestUrlFromClipboard;
        private bool _suggestUrlFromClipboardOverwriteExisting;
        private QuickAccessSortingMethod _quickAccessSortingMethod;
        private bool _showLineNumbers;
        private SitePageViewTarget _defaultViewTarget;
        private NavigationPaneItemsAddition _navigationPaneItemsAddition;
        private int _notificationDuration;
        private bool _openDialogOnNewHandledErrors;

        /// <summary>
        /// Like every property here, the setter does nothing when the new value equals the field.
        /// Reassigning the current value neither calls Changed nor raises PropertyChanged.
        /// </summary>
        public bool SuggestUrlFromClipboard
        {
            get
            {
                return _suggestUrlFromClipboard;
            }
            set
            {
                if (value != _suggestUrlFromClipboard)
                {
                    _suggestUrlFromClipboard = value;

                    Changed(ApplicationOptions.SuggestUrlFromClipboardSettingKey);

                    // The string must match the property name exactly, because WPF bindings look
                    // the property up by that name. Renaming the property without updating this
                    // literal stops bound controls from refreshing.
                    OnPropertyChanged("SuggestUrlFromClipboard");
                }
            }
        }

        public bool SuggestUrlFromClipboardOverwriteExisting
        {
            get
            {
                return _suggestUrlFromClipboardOverwriteExisting;
            }
            set
            {
                if (value != _suggestUrlFromClipboardOverwriteExisting)
                {
                    _suggestUrlFromClipboardOverwriteExisting = value;

                    Changed(ApplicationOptions.SuggestUrlFromClipboardOverwriteExistingSettingKey);

                    OnPropertyChanged("SuggestUrlFromClipboardOverwriteExisting");
                }
            }
        }

        /// <summary>
        /// This property is enum-valued, and Apply stores it with SetEnum. Its combo box items come
        /// from LoadComboBoxes.
        /// </summary>
        public QuickAccessSortingMethod QuickAccessSortingMethod
        {
            get
            {
                return _quickAccessSortingMethod;
            }
            set
            {
                if (value != _quickAccessSortingMethod)
                {
                    _quickAccessSortingMethod = value;

                    Changed(ApplicationOptions.QuickAccessSortingMethodSettingKey);

                    OnPropertyChanged("QuickAccessSortingMethod");
                }
            }
        }

        public bool ShowLineNumbers
        {
            get
            {
                return _showLineNumbers;
            }
            set
            {
                if (value != _showLineNumbers)
                {
                    _showLineNumbers = value;

                    Changed(ApplicationOptions.ShowLineNumbersSettingKey);

                    OnPropertyChanged("ShowLineNumbers");
                }
            }
        }

        public SitePageViewTarget DefaultViewTarget
        {
            get
            {
                return _defaultViewTarget;
            }
            set
            {
                if (value != _defaultViewTarget)
                {
                    _defaultViewTarget = value;

                    Changed(ApplicationOptions.DefaultViewTargetSettingKey);

                    OnPropertyChanged("DefaultViewTarget");
                }
            }
        }

        public NavigationPaneItemsAddition NavigationPaneItemsAddition
        {
            get
            {
                return _navigationPaneItemsAddition;
            }
            set
            {
                if (value != _navigationPaneItemsAddition)
                {
                    _navigationPaneItemsAddition = value;

                    Changed(ApplicationOptions.NavigationPaneItemsAdditionSettingKey);

                    OnPropertyChanged("NavigationPaneItemsAddition");
                }
            }
        }

        /// <summary>
        /// No range check is made here. Any int, including zero or a negative number, is kept and
        /// later written with SetInt as given.
        /// </summary>
        public int NotificationDuration
        {
            get
            {
                return _notificationDuration;
            }
            set
            {
                if (value != _notificationDuration)
                {
                    _notificationDuration = value;

                    Changed(ApplicationOptions.NotificationDurationSettingKey);

                    OnPropertyChanged("NotificationDuration");
                }
            }
        }

        public bool OpenDialogOnNewHandledErrors
        {
            get
            {
                return _openDialogOnNewHandledErrors;
            }
            set
            {
                if (value != _openDialogOnNewHandledErrors)
                {
                    _openDialogOnNewHandledErrors = value;

                    Changed(ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey);

                    OnPropertyChanged("OpenDialogOnNewHandledErrors");
                }
            }
        }

        public MiscellaneousOptionsControl()
        {
            // This must run first, because it connects the named combo boxes that LoadComboBoxes
            // assigns to at the end of the constructor.
            InitializeComponent();

            Part = AppOptionsPart.Miscellaneous;

            // Part and SettingKeys are base-class members. SettingKeys lists the same eight keys
            // that the property setters pass to Changed.
            SettingKeys = new OptionKey[]
            {
                ApplicationOptions.SuggestUrlFromClipboardSettingKey,
                ApplicationOptions.SuggestUrlFromClipboardOverwriteExistingSettingKey,
                ApplicationOptions.QuickAccessSortingMethodSettingKey,
                ApplicationOptions.ShowLineNumbersSettingKey,
                ApplicationOptions.DefaultViewTargetSettingKey,
                ApplicationOptions.NotificationDurationSettingKey,
                ApplicationOptions.NavigationPaneItemsAdditionSettingKey,
                ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey
            };

            LoadComboBoxes();
        }

        /// <summary>
        /// Only keys recorded in ChangedValuesKeys are written back, so an untouched option is not
        /// rewritten. For example, if only ShowLineNumbers was toggled, just the single SetBool for
        /// its key runs. Bool options use SetBool, the three enums use SetEnum, and
        /// NotificationDuration uses SetInt.
        /// </summary>
        public override void Apply()
        {
            if (ChangedValuesKeys.Contains(ApplicationOptions.SuggestUrlFromClipboardSettingKey))
                OptionsManager.SetBool(ApplicationOptions.SuggestUrlFromClipboardSettingKey,
                    SuggestUrlFromClipboard);

            if (ChangedValuesKeys.Contains(ApplicationOptions.SuggestUrlFromClipboardOverwriteExistingSettingKey))
                OptionsManager.SetBool(ApplicationOptions.SuggestUrlFromClipboardOverwriteExistingSettingKey,
                    SuggestUrlFromClipboardOverwriteExisting);

            if (ChangedValuesKeys.Contains(ApplicationOptions.QuickAccessSortingMethodSettingKey))
                OptionsManager.SetEnum(ApplicationOptions.QuickAccessSortingMethodSettingKey,
                    QuickAccessSortingMethod);

            if (ChangedValuesKeys.Contains(ApplicationOptions.ShowLineNumbersSettingKey))
                OptionsManager.SetBool(ApplicationOptions.ShowLineNumbersSettingKey,
                    ShowLineNumbers);

            if (ChangedValuesKeys.Contains(ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey))
                OptionsManager.SetBool(ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey,
                    OpenDialogOnNewHandledErrors);

            if (ChangedValuesKeys.Contains(ApplicationOptions.DefaultViewTargetSettingKey))
                OptionsManager.SetEnum(ApplicationOptions.DefaultViewTargetSettingKey,
                    DefaultViewTarget);

            if (ChangedValuesKeys.Contains(ApplicationOptions.NotificationDurationSettingKey))
                OptionsManager.SetInt(ApplicationOptions.NotificationDurationSettingKey,
                    NotificationDuration);

            if (ChangedValuesKeys.Contains(ApplicationOptions.NavigationPaneItemsAdditionSettingKey))
                OptionsManager.SetEnum(ApplicationOptions.NavigationPaneItemsAdditionSettingKey,
                    NavigationPaneItemsAddition);

            // The set is cleared only after every write. A second Apply with no further edits
            // therefore writes nothing.
            ChangedValuesKeys.Clear();
        }

        /// <summary>
        /// Each of the eight keys gets its own handler, and the handlers differ only in the
        /// property they set and the typed getter they use.
        /// </summary>
        protected override void SubscribeToChanges()
        {
            // Window.GetWindow returns null while the control is not yet inside a window. The
            // window passed to every registration therefore depends on when the base class calls
            // this method.
            var window = Window.GetWindow(this);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.SuggestUrlFromClipboardSettingKey,
                OnSuggestUrlFromClipboardSettingChanged,
                true);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.SuggestUrlFromClipboardOverwriteExistingSettingKey,
                OnSuggestUrlFromClipboardOverwriteExistingSettingChanged,
                true);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.OpenDialogOnNewHandledErrorsSettingKey,
                OnOpenDialogOnNewHandledErrorsSettingChanged,
                true);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.QuickAccessSortingMethodSettingKey,
                OnQuickAccessSortingMethodSettingChanged,
                true);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.ShowLineNumbersSettingKey,
                OnShowLineNumbersSettingChanged,
                true);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.DefaultViewTargetSettingKey,
                OnDefaultViewTargetSettingChanged,
                true);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.NotificationDurationSettingKey,
                OnNotificationDurationSettingChanged,
                true);

            OptionsManager.RegisterSettingChanged(window,
                ApplicationOptions.NavigationPaneItemsAdditionSettingKey,
                OnNavigationPaneItemsAdditionSettingChanged,
                true);
        }

        /// <summary>
        /// Each combo box gets its item source from EnumDescription for one of the three enum types
        /// used by the properties. All three calls pass the same false argument.
        /// </summary>
        private void LoadComboBoxes()
        {
            _goToSortingMethodComboBox.ItemsSource = EnumDescription<QuickAccessSortingMethod>.Generate(false);
            _navigationComboBox.ItemsSource = EnumDescription<SitePageViewTarget>.Generate(false);
            _navigationPaneItemsAdditionComboBox.ItemsSource = EnumDescription<NavigationPaneItemsAddition>.Generate(false);
        }

        /// <summary>
        /// This handler pulls the stored value into the property. SuspendChanged is set around the
        /// assignment, so the setter's Changed call runs while that flag is on. The key is then
        /// removed from ChangedValuesKeys. Together these steps keep a value that came from
        /// OptionsManager from being treated as an edit that Apply would write back.
        /// </summary>
        private void OnSuggestUrlFromClipboardSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            SuggestUrlFromClipboard = OptionsManager.GetBool(obj);

            // Remove runs after the assignment, so the key is absent from ChangedValuesKeys
            // whatever happened before. For example, if the checkbox was toggled but not applied,
            // and the stored value then changes, the property takes the stored value and the
            // unapplied toggle is dropped.
            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }

        /// <summary>
        /// This follows the same steps as the handler above, for the setting that decides whether
        /// an existing URL may be overwritten.
        /// </summary>
        private void OnSuggestUrlFromClipboardOverwriteExistingSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            SuggestUrlFromClipboardOverwriteExisting = OptionsManager.GetBool(obj);

            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }

        /// <summary>
        /// The bool is read with GetBool and assigned through the setter. If it equals the current
        /// value, no PropertyChanged is raised, but the key is still removed.
        /// </summary>
        private void OnOpenDialogOnNewHandledErrorsSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            OpenDialogOnNewHandledErrors = OptionsManager.GetBool(obj);

            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }

        /// <summary>
        /// GetEnum is given the property's enum type explicitly. Otherwise the steps match the bool
        /// handlers: set SuspendChanged, assign, remove the key, reset.
        /// </summary>
        private void OnQuickAccessSortingMethodSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            QuickAccessSortingMethod = OptionsManager.GetEnum<QuickAccessSortingMethod>(obj);

            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }

        /// <summary>
        /// The line-number flag is refreshed from storage here. Any pending, unapplied change to it
        /// is discarded by the Remove below.
        /// </summary>
        private void OnShowLineNumbersSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            ShowLineNumbers = OptionsManager.GetBool(obj);

            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }

        /// <summary>
        /// This reads the stored SitePageViewTarget. That value should be one of the items
        /// LoadComboBoxes placed in its combo box so the selection can show it.
        /// </summary>
        private void OnDefaultViewTargetSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            DefaultViewTarget = OptionsManager.GetEnum<SitePageViewTarget>(obj);

            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }

        /// <summary>
        /// The int from GetInt goes through the setter unchanged. A stored duration equal to the
        /// current one raises no PropertyChanged.
        /// </summary>
        private void OnNotificationDurationSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            NotificationDuration = OptionsManager.GetInt(obj);

            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }

        /// <summary>
        /// This is the last of the eight handlers, and it uses the same sequence. SuspendChanged is
        /// reset to false at the end so that later edits made through the page are recorded for
        /// Apply again.
        /// </summary>
        private void OnNavigationPaneItemsAdditionSettingChanged(OptionKey obj)
        {
            SuspendChanged = true;

            NavigationPaneItemsAddition = OptionsManager.GetEnum<NavigationPaneItemsAddition>(obj);

            ChangedValuesKeys.Remove(obj);

            SuspendChanged = false;
        }
    }
}
