/*
 * Shows three on/off optimization settings and writes them back to the options manager. Each
 * property setter stores its new value, calls Changed with the matching setting key and raises
 * PropertyChanged, so bindings refresh. Apply later writes to OptionsManager only the keys held in
 * ChangedValuesKeys, then empties that set. SubscribeToChanges registers a handler per key so that
 * values changed in the options manager are copied into the properties without being kept as
 * pending edits. The constructor gives the base class this page's part and its three keys.
 */
using System;
using System.Windows;
using Prirodor.Base;
using Prirodor.Base.Options;
using Prirodor.Libraries;

using Common;
using Common.WPF;
namespace Prirodor.UI.Options {
    public partial class OptimizationOptionsControl : OptionsBase {
        
        /// <summary>
        /// Backing value for ContinuousDetailedResults; only the setter writes it, and only when
        /// the value differs.
        /// </summary>
        private System.Boolean _continuousDetailedResults;
        
        private System.Boolean _continuousSummarizedResults;
        
        private System.Boolean _continuousSummarizedResultsCounts;
        
        /// <summary>
        /// Gets or sets the Continuous Detailed Results
        /// </summary>
        public bool ContinuousDetailedResults {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._continuousDetailedResults;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Assigning the current value does nothing: setting true when the field is already
                // true skips both Changed and PropertyChanged.
                if ((value != this._continuousDetailedResults)) {
                    this._continuousDetailedResults = value;
                    // Passes the same key that Apply looks for in ChangedValuesKeys, so the new
                    // value can be written when the options are applied.
                    this.Changed(ApplicationOptions.ContinuousDetailedResultsSettingKey);
                    this.OnPropertyChanged("ContinuousDetailedResults");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Continuous Summarized Results
        /// </summary>
        public bool ContinuousSummarizedResults {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._continuousSummarizedResults;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Same guard as the other setters: an unchanged value raises no events.
                if ((value != this._continuousSummarizedResults)) {
                    this._continuousSummarizedResults = value;
                    this.Changed(ApplicationOptions.ContinuousSummarizedResultsSettingKey);
                    this.OnPropertyChanged("ContinuousSummarizedResults");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Continuous Summarized Results Counts
        /// </summary>
        public bool ContinuousSummarizedResultsCounts {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._continuousSummarizedResultsCounts;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Same guard as the other setters, with this setting's own key.
                if ((value != this._continuousSummarizedResultsCounts)) {
                    this._continuousSummarizedResultsCounts = value;
                    this.Changed(ApplicationOptions.ContinuousSummarizedResultsCountsSettingKey);
                    this.OnPropertyChanged("ContinuousSummarizedResultsCounts");
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OptimizationOptionsControl() {
            // Loads the control's markup before the base-class settings are assigned.
            this.InitializeComponent();
            
            // Part and SettingKeys tell the base class which options area this page covers and
            // which three keys belong to it.
            base.Part = Prirodor.Base.Options.AppOptionsPart.Optimization;
            base.SettingKeys = new OptionKey[] {
                    ApplicationOptions.ContinuousDetailedResultsSettingKey,
                    ApplicationOptions.ContinuousSummarizedResultsSettingKey,
                    ApplicationOptions.ContinuousSummarizedResultsCountsSettingKey};
        }
        
        /// <summary>
        /// Applies this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Apply() {
            // Each setting is written only if its key is still in ChangedValuesKeys, so untouched
            // settings keep whatever OptionsManager already holds.
            if (base.ChangedValuesKeys.Contains(ApplicationOptions.ContinuousDetailedResultsSettingKey)) {
                base.OptionsManager.SetBool(ApplicationOptions.ContinuousDetailedResultsSettingKey, this.ContinuousDetailedResults);
            }
            if (base.ChangedValuesKeys.Contains(ApplicationOptions.ContinuousSummarizedResultsSettingKey)) {
                base.OptionsManager.SetBool(ApplicationOptions.ContinuousSummarizedResultsSettingKey, this.ContinuousSummarizedResults);
            }
            if (base.ChangedValuesKeys.Contains(ApplicationOptions.ContinuousSummarizedResultsCountsSettingKey)) {
                base.OptionsManager.SetBool(ApplicationOptions.ContinuousSummarizedResultsCountsSettingKey, this.ContinuousSummarizedResultsCounts);
            }
            // Emptying the set after writing means a second Apply with no new edits writes
            // nothing.
            base.ChangedValuesKeys.Clear();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SubscribeToChanges() {
            // WPF's Window.GetWindow returns null while the control is not yet hosted in a window,
            // so this method's result depends on when it is called.
            Window window = Window.GetWindow(this);
            base.OptionsManager.RegisterSettingChanged(window, ApplicationOptions.ContinuousDetailedResultsSettingKey, (OptionKey a) => {
                // SuspendChanged is true only around the assignment below, and is reset once the
                // key has been removed.
                SuspendChanged = true;
                this.ContinuousDetailedResults = base.OptionsManager.GetBool(a);
                // Removing the key means a value loaded from OptionsManager is not written back by
                // the next Apply.
                base.ChangedValuesKeys.Remove(a);
                SuspendChanged = false;
            }, true);
            base.OptionsManager.RegisterSettingChanged(window, ApplicationOptions.ContinuousSummarizedResultsSettingKey, (OptionKey a) => {
                // Same steps as the handler above, for the summarized results key.
                SuspendChanged = true;
                this.ContinuousSummarizedResults = base.OptionsManager.GetBool(a);
                base.ChangedValuesKeys.Remove(a);
                SuspendChanged = false;
            }, true);
            base.OptionsManager.RegisterSettingChanged(window, ApplicationOptions.ContinuousSummarizedResultsCountsSettingKey, (OptionKey a) => {
                // Same steps again, for the summarized results counts key.
                SuspendChanged = true;
                this.ContinuousSummarizedResultsCounts = base.OptionsManager.GetBool(a);
                base.ChangedValuesKeys.Remove(a);
                SuspendChanged = false;
            }, true);
        }
    }
}
