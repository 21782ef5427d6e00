/*
 * Lets the user choose what happens after an export and keeps that choice in step with the options
 * manager. Edits through the AfterExportOption property mark its key as changed. Apply writes only
 * the marked key to the manager and then clears the set. SubscribeToChanges registers a handler
 * that copies manager values back into the property without leaving the key marked.
 */
using System;
using System.Windows;
using Prirodor.Base.Export;
using Prirodor.Base.Options;
using Common;

namespace Prirodor.UI.Options
{
	public partial class ExportOptionsControl : OptionsBase {

		AfterExportOption _afterExportOption;

		public AfterExportOption AfterExportOption {
			get { return _afterExportOption; }
			set {
				if (value != _afterExportOption) {
					_afterExportOption = value;
					this.Changed(ApplicationOptions.AfterExportOptionSettingKey);
					this.OnPropertyChanged(nameof(AfterExportOption));
				}
			}
		}

		public ExportOptionsControl () {
			this.InitializeComponent();

			this.Part = AppOptionsPart.Export;
			this.SettingKeys = new OptionKey[] { ApplicationOptions.AfterExportOptionSettingKey };

			this.PopulateAfterExportOptions();
		}

		public override void Apply () {
			// The value is written only if it was edited since the last load or Apply; otherwise
			// the manager's stored value is left as it is.
			if (this.ChangedValuesKeys.Contains(ApplicationOptions.AfterExportOptionSettingKey))
				this.OptionsManager.SetEnum(ApplicationOptions.AfterExportOptionSettingKey, this.AfterExportOption);

			this.ChangedValuesKeys.Clear();
		}

		protected override void SubscribeToChanges () {
			var window = Window.GetWindow(this);
			this.OptionsManager.RegisterSettingChanged(window, ApplicationOptions.AfterExportOptionSettingKey, this.OnAfterExportOptionChanged, true);
		}

		void PopulateAfterExportOptions () {
			_afterExportOptionComboBox.ItemsSource = EnumDescription<AfterExportOption>.Generate(false);
		}

		void OnAfterExportOptionChanged (OptionKey key) {
			this.SuspendChanged = true;
			this.AfterExportOption = this.OptionsManager.GetEnum<AfterExportOption>(key);
			// Unmarking the key keeps a value just read from the manager from being written
			// straight back on the next Apply.
			this.ChangedValuesKeys.Remove(key);
			this.SuspendChanged = false;
		}
	}
}
