/*
 * Backs the analysis page of the options UI: nine settings are held in local fields, edited
 * through properties, and written to OptionsManager only when Apply runs. Each property setter
 * ignores a same-value assignment; otherwise it stores the value, reports the setting key through
 * Changed and raises PropertyChanged. Apply writes every key found in ChangedValuesKeys with the
 * setter matching its type, then clears the set. SubscribeToChanges registers one handler per
 * setting; each handler reads the stored value into the property and removes that key from
 * ChangedValuesKeys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Common;
using Prirodor.Base;
using Prirodor.Base.IO;
using Prirodor.Libraries.Analysis;
using Common.Res;

namespace Prirodor.UI.Options
{
	/// <summary>
	/// Interaction logic for AnalysisOptionsControl.xaml
	/// </summary>
	public partial class AnalysisOptionsControl : OptionsBase
	{
		/// <summary>
		/// Every property below follows one pattern: an equal value returns with no side effects,
		/// so assigning the same value neither marks the key for Apply nor raises PropertyChanged.
		/// A new value is stored before Changed and OnPropertyChanged run, so anything they trigger
		/// reads the new value.
		/// </summary>
		public bool DontShowAnalysisFinishedWithErrors
		{
			get
			{
				return dontShowAnalysisFinishedWithErrors;
			}
			set
			{
				if (value != dontShowAnalysisFinishedWithErrors)
				{
					dontShowAnalysisFinishedWithErrors = value;
					Changed(ApplicationOptions.DontShowAnalysisFinishedWithErrorsSettingKey);
					OnPropertyChanged("DontShowAnalysisFinishedWithErrors");
				}
			}
		}

		public bool DontShowAnalysisClearWarning
		{
			get
			{
				return dontShowAnalysisClearWarning;
			}
			set
			{
				if (value != dontShowAnalysisClearWarning)
				{
					dontShowAnalysisClearWarning = value;
					Changed(ApplicationOptions.DontShowAnalysisClearWarningSettingKey);
					OnPropertyChanged("DontShowAnalysisClearWarning");
				}
			}
		}
		public bool DontShowExtensiveAnalysisWarning
		{
			get
			{
				return dontShowExtensiveAnalysisWarning;
			}
			set
			{
				if (value != dontShowExtensiveAnalysisWarning)
				{
					dontShowExtensiveAnalysisWarning = value;
					Changed(ApplicationOptions.DontShowExtensiveAnalysisWarningSettingKey);
					OnPropertyChanged("DontShowExtensiveAnalysisWarning");
				}
			}
		}

		/// <summary>
		/// Holds a sound file path; SelectSoundFile sets it only to a path ending in .wav, and
		/// removeSoundButtonClick sets it to an empty string, which Apply then stores like any
		/// other value.
		/// </summary>
		public string PlaySoundAfterAnalysis
		{
			get
			{
				return playSoundAfterAnalysis;
			}
			set
			{
				if (value != playSoundAfterAnalysis)
				{
					playSoundAfterAnalysis = value;
					Changed(ApplicationOptions.PlaySoundAfterAnalysisSettingKey);
					OnPropertyChanged("PlaySoundAfterAnalysis");
				}
			}
		}

		public bool NotifyOnConnectionErrors
		{
			get
			{
				return notifyOnConnectionErrors;
			}
			set
			{
				if (value != notifyOnConnectionErrors)
				{
					notifyOnConnectionErrors = value;
					Changed(ApplicationOptions.NotifyOnConnectionErrorsSettingKey);
					OnPropertyChanged("NotifyOnConnectionErrors");
				}
			}
		}

		/// <summary>
		/// Unlike RequestIdleTime, no range is enforced here: zero or a negative count is stored
		/// and applied as given.
		/// </summary>
		public int ConnectionErrorsLimit
		{
			get
			{
				return connectionErrorsLimit;
			}
			set
			{
				if (value != connectionErrorsLimit)
				{
					connectionErrorsLimit = value;
					Changed(ApplicationOptions.ConnectionErrorsLimitSettingKey);
					OnPropertyChanged("ConnectionErrorsLimit");
				}
			}
		}

		public int RequestIdleTime
		{
			get
			{
				return requestIdleTime;
			}
			set
			{
				// Clamping happens before the equality test, so with a minimum of 100, setting 40
				// stores 100, and if 100 is already held nothing is marked changed. Values read
				// back in OnRequestIdleTimeChange pass through the same clamp.
				if (value < AnalysisHelper.MinimumIdleTime)
					value = AnalysisHelper.MinimumIdleTime;
				if (value != requestIdleTime)
				{
					requestIdleTime = value;
					Changed(ApplicationOptions.RequestIdleTimeSettingKey);
					OnPropertyChanged("RequestIdleTime");
				}
			}
		}

		/// <summary>
		/// Its choices are the items LoadEnums puts into _defaultInputUrlComboBox.
		/// </summary>
		public Prirodor.Base.AnalysisBase.UrlSourceType DefaultInputUrl
		{
			get
			{
				return defaultInputUrl;
			}
			set
			{
				if (value != defaultInputUrl)
				{
					defaultInputUrl = value;
					Changed(ApplicationOptions.DefaultInputUrlSettingKey);
					OnPropertyChanged("DefaultInputUrl");
				}
			}
		}

		/// <summary>
		/// Its choices are the items LoadEnums puts into _analysisStartActionComboBox.
		/// </summary>
		public Prirodor.Base.AnalysisBase.AnalysisStartAction AnalysisStartAction
		{
			get
			{
				return analysisStartAction;
			}
			set
			{
				if (value != analysisStartAction)
				{
					analysisStartAction = value;
					Changed(ApplicationOptions.AnalysisStartActionSettingKey);
					OnPropertyChanged("AnalysisStartAction");
				}
			}
		}

		/// <summary>
		/// Working copy of the page's settings; each keeps its type default until a setter or a
		/// registered handler assigns it.
		/// </summary>
		private string playSoundAfterAnalysis;
		private bool dontShowAnalysisFinishedWithErrors;
		private bool dontShowExtensiveAnalysisWarning;
		private bool dontShowAnalysisClearWarning;
		private bool notifyOnConnectionErrors;
		private int connectionErrorsLimit;
		private int requestIdleTime;
		private Prirodor.Base.AnalysisBase.UrlSourceType defaultInputUrl;
		private Prirodor.Base.AnalysisBase.AnalysisStartAction analysisStartAction;

		/// <summary>
		/// Resolved from Locator in the constructor and used only by SelectSoundFile, for the open
		/// dialog and the stop message.
		/// </summary>
		private IFileManager fileManager;
		private IDialogHelper dialogHelper;

		public AnalysisOptionsControl()
		{
			// Services are resolved before InitializeComponent; LoadEnums runs after it because
			// the named combo boxes it fills exist only once the XAML has been loaded.
			this.fileManager = Locator.Instance.GetInstance<IFileManager>();
			this.dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
			InitializeComponent();
			Part = AppOptionsPart.Analysis;
			// Each of these nine keys also has a property, a branch in Apply and a handler in
			// SubscribeToChanges, so adding a setting means extending all four places.
			SettingKeys = new[]
			{
				ApplicationOptions.PlaySoundAfterAnalysisSettingKey,
				ApplicationOptions.DontShowAnalysisFinishedWithErrorsSettingKey,
				ApplicationOptions.DontShowAnalysisClearWarningSettingKey,
				ApplicationOptions.NotifyOnConnectionErrorsSettingKey,
				ApplicationOptions.ConnectionErrorsLimitSettingKey,
				ApplicationOptions.DefaultInputUrlSettingKey,
				ApplicationOptions.AnalysisStartActionSettingKey,
				ApplicationOptions.RequestIdleTimeSettingKey,
				ApplicationOptions.DontShowExtensiveAnalysisWarningSettingKey
			};
			LoadEnums();
		}

		/// <summary>
		/// Writes only keys recorded in ChangedValuesKeys, each with the typed setter for its
		/// property, so untouched settings are not rewritten; after only the sound path changes,
		/// only SetString runs.
		/// </summary>
		public override void Apply()
		{

			if (ChangedValuesKeys.Contains(ApplicationOptions.DontShowAnalysisFinishedWithErrorsSettingKey))
			{
				OptionsManager.SetBool(ApplicationOptions.DontShowAnalysisFinishedWithErrorsSettingKey, this.DontShowAnalysisFinishedWithErrors);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.PlaySoundAfterAnalysisSettingKey))
			{
				OptionsManager.SetString(ApplicationOptions.PlaySoundAfterAnalysisSettingKey, this.PlaySoundAfterAnalysis);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.NotifyOnConnectionErrorsSettingKey))
			{
				OptionsManager.SetBool(ApplicationOptions.NotifyOnConnectionErrorsSettingKey, this.NotifyOnConnectionErrors);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.DontShowAnalysisClearWarningSettingKey))
			{
				OptionsManager.SetBool(ApplicationOptions.DontShowAnalysisClearWarningSettingKey, this.DontShowAnalysisClearWarning);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.DontShowExtensiveAnalysisWarningSettingKey))
			{
				OptionsManager.SetBool(ApplicationOptions.DontShowExtensiveAnalysisWarningSettingKey, this.DontShowExtensiveAnalysisWarning);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.ConnectionErrorsLimitSettingKey))
			{
				OptionsManager.SetInt(ApplicationOptions.ConnectionErrorsLimitSettingKey, this.ConnectionErrorsLimit);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.RequestIdleTimeSettingKey))
			{
				OptionsManager.SetInt(ApplicationOptions.RequestIdleTimeSettingKey, this.RequestIdleTime);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.DefaultInputUrlSettingKey))
			{
				OptionsManager.SetEnum(ApplicationOptions.DefaultInputUrlSettingKey, this.DefaultInputUrl);
			}

			if (ChangedValuesKeys.Contains(ApplicationOptions.AnalysisStartActionSettingKey))
			{
				OptionsManager.SetEnum(ApplicationOptions.AnalysisStartActionSettingKey, this.AnalysisStartAction);
			}

			// Clearing after all writes leaves nothing pending, so a second Apply with no further
			// edits writes nothing.
			ChangedValuesKeys.Clear();

		}

		protected override void SubscribeToChanges()
		{
			// All nine registrations use the window hosting this control, looked up when
			// subscribing.
			Window currentWindow = Window.GetWindow(this);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.DontShowAnalysisFinishedWithErrorsSettingKey, OnDontShowAnalysisFinishedWithErrorsChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.PlaySoundAfterAnalysisSettingKey, OnPlaySoundAfterAnalysisChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.DontShowAnalysisClearWarningSettingKey, OnDontShowAnalysisClearWarningChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.DontShowExtensiveAnalysisWarningSettingKey, OnDontShowExtensiveAnalysisWarningChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.NotifyOnConnectionErrorsSettingKey, OnNotifyOnConnectionErrorsChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.ConnectionErrorsLimitSettingKey, OnConnectionErrorsLimitChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.RequestIdleTimeSettingKey, OnRequestIdleTimeChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.DefaultInputUrlSettingKey, OnDefaultInputUrlChange, true);
			OptionsManager.RegisterSettingChanged(currentWindow, ApplicationOptions.AnalysisStartActionSettingKey, OnAnalysisStartActionChange, true);
		}

		private void LoadEnums()
		{
			// Called once from the constructor; both lists come from EnumDescription.Generate for
			// their enum type.
			_defaultInputUrlComboBox.ItemsSource = EnumDescription<Prirodor.Base.AnalysisBase.UrlSourceType>.Generate(false);
			_analysisStartActionComboBox.ItemsSource = EnumDescription<Prirodor.Base.AnalysisBase.AnalysisStartAction>.Generate(false);
		}

		private void chooseSound_Click(object sender, RoutedEventArgs e)
		{
			SelectSoundFile();
		}

		private void SelectSoundFile()
		{
			// This starts as null and is passed as out, so the file dialog supplies the chosen
			// path. When the dialog returns false, nothing is changed.
			string fileName = null;
			if (fileManager.OpenFile(LocationGroup.Sound, CommonResources.FileDialog_ChooseSound,
				DialogFilters.OpenSound, out fileName))
			{
				// GetExtension returns the extension with its dot and the comparison ignores case,
				// so alert.WAV is accepted, while alert.mp3 shows a stop dialog and leaves the
				// current path unchanged.
				if (!string.Equals(System.IO.Path.GetExtension(fileName), ".wav", StringComparison.OrdinalIgnoreCase))
				{
					this.dialogHelper.ShowStop(CommonResources.DialogText_FileMustBeWav,
						CommonResources.FileDialog_ChooseSound);
					return;
				}
				// Assigning through the property marks the key changed, so the path is saved at
				// the next Apply.
				PlaySoundAfterAnalysis = fileName;
			}
		}

		private void PlaySoundTextBoxDblClick(object sender, MouseButtonEventArgs e)
		{
			// Opens the chooser only when no sound is set; null, empty or whitespace all count as
			// none, so a double click never replaces a path already there.
			if (string.IsNullOrWhiteSpace(PlaySoundAfterAnalysis))
				SelectSoundFile();
		}

		private void removeSoundButtonClick(object sender, RoutedEventArgs routedEventArgs)
		{
			// Going through the setter marks the key changed; starting from null this still counts
			// as a change, since null and an empty string differ.
			PlaySoundAfterAnalysis = string.Empty;
		}

		private void OnDontShowAnalysisFinishedWithErrorsChange(OptionKey setting)
		{
			// Every handler below follows this order: SuspendChanged is raised around the
			// assignment, the value is read with the getter matching the setting's type, and the
			// key is removed from ChangedValuesKeys before SuspendChanged is lowered. An incoming
			// stored value thus replaces any pending local edit of the same setting instead of
			// being written back by Apply.
			SuspendChanged = true;
			DontShowAnalysisFinishedWithErrors = OptionsManager.GetBool(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnPlaySoundAfterAnalysisChange(OptionKey setting)
		{
			SuspendChanged = true;
			PlaySoundAfterAnalysis = OptionsManager.GetString(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnDontShowAnalysisClearWarningChange(OptionKey setting)
		{
			SuspendChanged = true;
			DontShowAnalysisClearWarning = OptionsManager.GetBool(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnDontShowExtensiveAnalysisWarningChange(OptionKey setting)
		{
			SuspendChanged = true;
			DontShowExtensiveAnalysisWarning = OptionsManager.GetBool(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnNotifyOnConnectionErrorsChange(OptionKey setting)
		{
			SuspendChanged = true;
			NotifyOnConnectionErrors = OptionsManager.GetBool(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnConnectionErrorsLimitChange(OptionKey setting)
		{
			SuspendChanged = true;
			ConnectionErrorsLimit = OptionsManager.GetInt(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnRequestIdleTimeChange(OptionKey setting)
		{
			SuspendChanged = true;
			// The stored value passes through the RequestIdleTime setter, so one below
			// AnalysisHelper.MinimumIdleTime shows as the minimum, while the key is still removed
			// and the clamped value is not written back until a later edit marks it.
			RequestIdleTime = OptionsManager.GetInt(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnDefaultInputUrlChange(OptionKey setting)
		{
			SuspendChanged = true;
			// GetEnum is given the enum type explicitly; the result goes through the same
			// inequality check as a choice made in the combo box.
			DefaultInputUrl = OptionsManager.GetEnum<Prirodor.Base.AnalysisBase.UrlSourceType>(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}

		private void OnAnalysisStartActionChange(OptionKey setting)
		{
			SuspendChanged = true;
			AnalysisStartAction = OptionsManager.GetEnum<Prirodor.Base.AnalysisBase.AnalysisStartAction>(setting);
			ChangedValuesKeys.Remove(setting);
			SuspendChanged = false;
		}
	}
}
