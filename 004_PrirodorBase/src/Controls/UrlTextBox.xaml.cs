using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Common;
using Common.WPF;
using Common.Res;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;
using MoreLinq;

namespace Prirodor.Base.Controls
{
	/// <summary>
	/// Textbox for URL input with autocompletion and clipboard paste.
	/// </summary>
	[TemplatePart(Name = "PART_StatusPopup", Type = typeof(Popup))]
	[TemplatePart(Name = "PART_ClipboardControl", Type = typeof(ClipboardPasteControl))]
	[TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
	[TemplatePart(Name = "PART_TextBox", Type = typeof(AdvTextBox))]
	[TemplatePart(Name = "PART_ListBox", Type = typeof(ListBox))]
	public class UrlTextBox : Selector, IUrlInput
	{
		#region Constants
		private static readonly Color WHITE = Colors.White;
		private static readonly Color SUCCESS_COLOR = ColorsHelper.GetColorFromHex("#f0fff0");
		private static readonly Color ERROR_COLOR = ColorsHelper.GetColorFromHex("#ffe6e6");
		#endregion

		#region Properties
		#region DependencyProperty
		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="Watermark" /> property.
		/// </summary>
		public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(nameof(Watermark), typeof(object), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="Text" /> property.
		/// </summary>
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(UrlTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="Group" /> property.
		/// </summary>
		public static readonly DependencyProperty GroupProperty = DependencyProperty.Register(nameof(Group), typeof(UrlHistoryGroup), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="OfferPasting" /> property.
		/// </summary>
		public static readonly DependencyProperty OfferPastingProperty = DependencyProperty.Register(nameof(OfferPasting), typeof(bool), typeof(UrlTextBox), new PropertyMetadata(true));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="StayFocused" /> property.
		/// </summary>
		public static readonly DependencyProperty StayFocusedProperty = DependencyProperty.Register(nameof(StayFocused), typeof(bool), typeof(UrlTextBox), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="FilteredItemsSource" /> property.
		/// </summary>
		public static readonly DependencyProperty FilteredItemsSourceProperty = DependencyProperty.Register(nameof(FilteredItemsSource), typeof(IEnumerable), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="StringComparison" /> property.
		/// </summary>
		public static readonly DependencyProperty StringComparisonProperty = DependencyProperty.Register(nameof(StringComparison), typeof(StringComparison), typeof(UrlTextBox), new PropertyMetadata(StringComparison.OrdinalIgnoreCase));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="IsReadOnly" /> property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(UrlTextBox), new PropertyMetadata(false));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="IsUndoEnabled" /> property.
		/// </summary>
		public static readonly DependencyProperty IsUndoEnabledProperty = DependencyProperty.Register(nameof(IsUndoEnabled), typeof(bool), typeof(UrlTextBox), new PropertyMetadata(true));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="Success" /> property.
		/// </summary>
		public static readonly DependencyProperty SuccessProperty = DependencyProperty.Register(nameof(Success), typeof(bool?), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="StatusLabel" /> property.
		/// </summary>
		public static readonly DependencyProperty StatusLabelProperty = DependencyProperty.Register(nameof(StatusLabel), typeof(string), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="StatusDescription" /> property.
		/// </summary>
		public static readonly DependencyProperty StatusDescriptionProperty = DependencyProperty.Register(nameof(StatusDescription), typeof(string), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="TextBoxBackgroundColor" /> property.
		/// </summary>
		public static readonly DependencyProperty TextBoxBackgroundColorProperty = DependencyProperty.Register(nameof(TextBoxBackgroundColor), typeof(Color), typeof(UrlTextBox), new FrameworkPropertyMetadata(WHITE));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="InputType" /> property.
		/// </summary>
		public static readonly DependencyProperty InputTypeProperty = DependencyProperty.Register(nameof(InputType), typeof(UrlInputType), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="IsValid" /> property.
		/// </summary>
		public static readonly DependencyProperty IsValidProperty = DependencyProperty.Register(nameof(IsValid), typeof(bool), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="ValidationError" /> property.
		/// </summary>
		public static readonly DependencyProperty ValidationErrorProperty = DependencyProperty.Register(nameof(ValidationError), typeof(string), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="DependencyProperty"/> backing the <see cref="ActionCommand" /> property.
		/// </summary>
		public static readonly DependencyProperty ActionCommandProperty = DependencyProperty.Register(nameof(ActionCommand), typeof(ICommand), typeof(UrlTextBox));

		/// <summary>
		/// The <see cref="RoutedEvent"/> backing the <see cref="AutoCompleted" /> event.
		/// </summary>
		public static readonly RoutedEvent AutoCompletedEvent = EventManager.RegisterRoutedEvent(nameof(AutoCompleted), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UrlTextBox));
		#endregion

		#region Watermark

		/// <summary>
		/// Watermark that is displayed when textbox is empty.
		/// </summary>
		public object Watermark
		{
			get { return GetValue(WatermarkProperty); }
			set { SetValue(WatermarkProperty, value); }
		}
		#endregion

		#region Group
		/// <summary>
		/// Group that is used for history.
		/// </summary>
		public UrlHistoryGroup Group
		{
			get { return (UrlHistoryGroup)GetValue(GroupProperty); }
			set { SetValue(GroupProperty, value); }
		}
		#endregion

		#region Url
		/// <summary>
		/// Url that was entered by the user.
		/// </summary>
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}
		#endregion

		#region OfferPasting
		/// <summary>
		/// Gets or sets whether pasting of URLs from the clipboard should be suggested.
		/// </summary>
		public bool OfferPasting
		{
			get { return (bool)GetValue(OfferPastingProperty); }
			set { SetValue(OfferPastingProperty, value); }
		}
		#endregion

		#region StayFocused
		/// <summary>
		/// Gets or sets whether the textbox should stay focused when a item from the autocomplete popup is selected. By default, the textbox will no longer have the focus in this case.
		/// </summary>
		public bool StayFocused
		{
			get { return (bool)GetValue(StayFocusedProperty); }
			set { SetValue(StayFocusedProperty, value); }
		}
		#endregion

		#region IUrlInput implementation
		/// <summary>
		/// Items filtered by what are already entered in the <see cref="TextBox"/>.
		/// </summary>
		public IEnumerable FilteredItemsSource
		{
			get { return GetValue(FilteredItemsSourceProperty) as IEnumerable; }
			set
			{
				if (value == null) ClearValue(FilteredItemsSourceProperty);
				else SetValue(FilteredItemsSourceProperty, value);
			}
		}

		/// <summary>
		/// String comparison used for filtering of <see cref="ComboBox"/> items.
		/// </summary>
		public StringComparison StringComparison
		{
			get { return (StringComparison)GetValue(StringComparisonProperty); }
			set { SetValue(StringComparisonProperty, value); }
		}

		/// <summary>
		/// Whether this input element is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		/// <summary>
		/// Whether the undo functionality is enabled.
		/// </summary>
		public bool IsUndoEnabled
		{
			get { return (bool)GetValue(IsUndoEnabledProperty); }
			set { SetValue(IsUndoEnabledProperty, value); }
		}

		/// <summary>
		/// Whether the result was a success (used for highlighting).
		/// </summary>
		public bool? Success
		{
			get { return GetValue(SuccessProperty) as bool?; }
			set { SetValue(SuccessProperty, value); }
		}

		/// <summary>
		/// A short text describing the status (success or error).
		/// </summary>
		public string StatusLabel
		{
			get { return GetValue(StatusLabelProperty) as string; }
			set { SetValue(StatusLabelProperty, value); }
		}

		/// <summary>
		/// A longer text describing the status (success or error).
		/// </summary>
		public string StatusDescription
		{
			get { return GetValue(StatusDescriptionProperty) as string; }
			set { SetValue(StatusDescriptionProperty, value); }
		}

		/// <summary>
		/// The background color of the textbox.
		/// </summary>
		public Color TextBoxBackgroundColor
		{
			get { return (Color)GetValue(TextBoxBackgroundColorProperty); }
			set { SetValue(TextBoxBackgroundColorProperty, value); }
		}

		/// <summary>
		/// The type of input that is allowed.
		/// </summary>
		public UrlInputType InputType
		{
			get { return (UrlInputType)GetValue(InputTypeProperty); }
			set { SetValue(InputTypeProperty, value); }
		}

		/// <summary>
		/// Whether the current value is valid.
		/// </summary>
		public bool IsValid
		{
			get { return (bool)GetValue(IsValidProperty); }
			set { SetValue(IsValidProperty, value); }
		}

		/// <summary>
		/// Validation error.
		/// </summary>
		public string ValidationError
		{
			get { return GetValue(ValidationErrorProperty) as string; }
			set { SetValue(ValidationErrorProperty, value); }
		}

		/// <summary>
		/// A command that is executed when the <see cref="Key.Enter"/> key is pressed.
		/// </summary>
		public ICommand ActionCommand
		{
			get { return GetValue(ActionCommandProperty) as ICommand; }
			set { SetValue(ActionCommandProperty, value); }
		}

		/// <summary>
		/// An autocompletion has occured.
		/// </summary>
		public event RoutedEventHandler AutoCompleted
		{
			add { AddHandler(AutoCompletedEvent, value); }
			remove { RemoveHandler(AutoCompletedEvent, value); }
		}

		/// <summary>
		/// Text from clipboard that is provided from the outside and may be pasted from the clipboard.
		/// </summary>
		public event ClipboardTextEventHandler ClipboardTextValid;

		/// <summary>
		/// The user has double clicked on the input text area.
		/// </summary>
		public event EventHandler DoubleClickInside;
		#endregion
		#endregion

		#region Command
		/// <summary>
		/// Shows the clipboard status popup.
		/// </summary>
		public static readonly RoutedUICommand OpenStatus = new RoutedUICommand(nameof(OpenStatus), nameof(OpenStatus), typeof(UrlTextBox));

		/// <summary>
		/// Remove current URL from history.
		/// </summary>
		public static readonly RoutedUICommand RemoveUrl = new RoutedUICommand(nameof(RemoveUrl), nameof(RemoveUrl), typeof(UrlTextBox));
		#endregion

		#region Private fields
		private ListBox _autoCompleteListBox;
		private AdvTextBox _textBox;
		private ClipboardPasteControl _clipboardControl;
		private Popup _popup;
		private Popup _statusPopup;
		private System.Timers.Timer _delayTimer;
		private bool _offerAutoComplete;
		private string _lastAutoCompleteText;
		private readonly IUrlHistory _urlHistory;
		private readonly IOptionsManager _optionsManager;
		private readonly IAppHub _appHub;
		private readonly ITaskWorkerFactory _taskWorkerFactory;
		#endregion

		#region Constructor/destructor
		/// <summary>
		/// Registers the default style of the control.
		/// </summary>
		static UrlTextBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(UrlTextBox), new FrameworkPropertyMetadata(typeof(UrlTextBox)));
		}

		/// <summary>
		/// Creates a new URL textbox.
		/// </summary>
		public UrlTextBox()
		{
			// dependency injection
			_urlHistory = Locator.Instance.GetInstance<IUrlHistory>();
			_optionsManager = Locator.Instance.GetInstance<IOptionsManager>();
			_appHub = Locator.Instance.GetInstance<IAppHub>();
			_taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

			Init();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Called when the template has been applied.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (this.IsInDesignMode()) return;

			// get controls from template
			_popup = (Popup)GetTemplateChild("PART_Popup");
			_statusPopup = (Popup)GetTemplateChild("PART_StatusPopup");
			_textBox = (AdvTextBox)GetTemplateChild("PART_TextBox");
			_textBox.MouseDoubleClick += OnTextBoxDoubleClick;
			_textBox.KeyDown += OnTextBoxKeyDown;
			_textBox.GotFocus += OnTextBoxGotFocus;
			_textBox.ContextMenuOpening += OnTextBoxContextMenuOpening;
			_textBox.PreviewMouseLeftButtonUp += OnTextBoxPreviewMouseLeftButtonUp;
			_textBox.TextChanged += OnTextBoxTextChanged;
			// The binding updates Text on every keystroke; validation and the clipboard control
			// both rely on it being current.
			_textBox.SetBinding(TextBox.TextProperty, new Binding(ReflectionHelper.GetPropertyName(() => Text)) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			_autoCompleteListBox = (ListBox)GetTemplateChild("PART_ListBox");
			_autoCompleteListBox.PreviewMouseLeftButtonUp += OnAutoCompleteListBoxPreviewMouseLeftButtonUp;
			_clipboardControl = (ClipboardPasteControl)GetTemplateChild("PART_ClipboardControl");
			_clipboardControl.TextPasted += OnClipboardControlTextPasted;
			_clipboardControl.SetBinding(ClipboardPasteControl.TargetTextProperty, new Binding(ReflectionHelper.GetPropertyName(() => Text)) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

			// set item template
			var itemTemplate = (DataTemplate)Resources["ListBoxItemTemplate"];
			if (ItemTemplate == null) ItemTemplate = itemTemplate;
		}

		private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
		{
			string errorMessage;
			// Validation reruns on each change. The underline marks valid input and is added only
			// once, because TextDecorations would otherwise collect duplicates. Any shown status
			// is cleared because it belonged to the previous text.
			IsValid = UIHelper.ValidateUrlInput(InputType, Text, out errorMessage);
			ValidationError = errorMessage;
			if (IsValid)
			{
				if (_textBox.TextDecorations.Count == 0) _textBox.TextDecorations.Add(TextDecorations.Underline);
			}
			else
			{
				_textBox.TextDecorations.Clear();
			}
			ClearStatus();
		}

		private void OnTextBoxPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// show autocompletion popup
			ShowAutoCompletePopupDelayed();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Set the clipboard part. This control does not access the clipboard autonomously.
		/// </summary>
		/// <param name="text">Text to be set</param>
		public void SetClipboard(string text)
		{
			_clipboardControl.SetClipboard(text);
		}

		/// <summary>
		/// Cancel the clipboard part.
		/// </summary>
		public void CancelClipboard()
		{
			_clipboardControl.Cancel();
		}

		/// <summary>
		/// Add URL to history.
		/// </summary>
		public void AddToHistory()
		{
			// History is only touched while the history setting is on and the text is not blank,
			// so nothing is written while suggestions are hidden.
			if (!_offerAutoComplete || string.IsNullOrWhiteSpace(Text)) return;
			_urlHistory.Add(Group, Text);
			UpdateItems();
		}

		/// <summary>
		/// Remove history item.
		/// </summary>
		public void RemoveFromHistory()
		{
			if (!_offerAutoComplete || string.IsNullOrWhiteSpace(Text)) return;
			_urlHistory.Remove(Group, Text);
			UpdateItems();
		}

		/// <summary>
		/// Set focus on textbox.
		/// </summary>
		public void FocusInside()
		{
			_textBox.Focus();
		}

		/// <summary>
		/// Clear the status.
		/// </summary>
		public void ClearStatus()
		{
			Success = null;
			StatusLabel = null;
			StatusDescription = null;
			TextBoxBackgroundColor = WHITE;
		}

		/// <summary>
		/// Set the status.
		/// </summary>
		/// <param name="success">Success o error</param>
		/// <param name="label">Short status description</param>
		/// <param name="description">Detailed status description</param>
		public void SetStatus(bool success, string label, string description)
		{
			Success = success;
			StatusLabel = label;
			StatusDescription = description;
			TextBoxBackgroundColor = success ? SUCCESS_COLOR : ERROR_COLOR;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Initialize controls and event handlers.
		/// </summary>
		private void Init()
		{
			Background = Brushes.White;
			BorderThickness = new Thickness(1);
			HorizontalAlignment = HorizontalAlignment.Stretch;
			Focusable = false;
			PreviewKeyDown += OnPreviewKeyDown;
			PreviewKeyUp += OnPreviewKeyUp;
			PreviewMouseDown += OnPreviewMouseDown;
			LostFocus += OnLostFocus;
			IsVisibleChanged += OnIsVisibleChanged;
			// timer for delayed automatic popup
			_delayTimer = new System.Timers.Timer();
			_delayTimer.AutoReset = false;
			_delayTimer.Elapsed += OnDelayTimerElapsed;
			// AutoReset is off, so each Start fires Elapsed exactly once. Elapsed runs on a
			// thread-pool thread, which is why OnDelayTimerElapsed goes through the dispatcher.
			_delayTimer.Interval = 500;
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;

			// remember setting
			_optionsManager.RegisterSettingChanged(this, ApplicationOptions.ShowUrlHistorySettingKey, OnShowUrlHistorySettingChanged, true);
			// register commands
			CommandBindings.Add(new CommandBinding(RemoveUrl, ExecuteRemoveUrl, CanExecuteRemoveUrl));
			CommandBindings.Add(new CommandBinding(OpenStatus, ExecuteOpenStatus, CanExecuteOpenStatus));
		}

		#region Helper methods
		/// <summary>
		/// Add HTTP prefix to text if missing.
		/// </summary>
		private void HandleHttpPrefix()
		{
			if (Text == null)
			{
				return;
			}
			if (InputType.HasFlag(UrlInputType.Url) && (!InputType.HasFlag(UrlInputType.Path) || !Text.Contains(@"\")) && !string.IsNullOrWhiteSpace(Text) && !Text.Contains("://"))
			{
				Text = "http://" + Text;
			}
		}

		/// <summary>
		/// Whether the autocompletion popup is open.
		/// </summary>
		private bool IsPopupOpen()
		{
			bool result = false;
			// IsPopupOpen is also reached from timer and worker callbacks, so the popup is read on
			// the dispatcher thread.
			Dispatcher.InvokeIfRequired(() => result = _popup.IsOpen);
			return result;
		}

		/// <summary>
		/// Whether the context menu of the textbox is open.
		/// </summary>
		private bool IsContextMenuOpen()
		{
			return _textBox.ContextMenu != null && _textBox.ContextMenu.IsOpen;
		}

		/// <summary>
		/// Load the history items of the group.
		/// </summary>
		private void UpdateItems()
		{
			// ItemsSource is the full history used as the search base; FilteredItemsSource is what
			// the popup shows and starts out unfiltered.
			ItemsSource = _urlHistory.GetItems(Group);
			FilteredItemsSource = _urlHistory.GetItems(Group);
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Hook up to clipboard and history when control is loaded.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			if (this.IsInDesignMode()) return;
			// check type
			if (InputType == UrlInputType.None) throw new InitializationException("UrlInputType must not be None.");
			// hook up to clipboard
			if (OfferPasting) _appHub.ClipboardChange += OnClipboardChange;
			_urlHistory.Cleared += OnHistoryCleared;

			// handle items
			UpdateItems();
		}

		/// <summary>
		/// Control is unloaded.
		/// </summary>
		private static void OnUnloaded(object sender, RoutedEventArgs e)
		{
			var box = sender as UrlTextBox;
			if (box == null || box.IsInDesignMode()) return;
			box._appHub.ClipboardChange -= box.OnClipboardChange;
			box._urlHistory.Cleared -= box.OnHistoryCleared;
		}

		/// <summary>
		/// Control becomes invisible.
		/// </summary>
		private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// close popup when not visible
			if (!IsVisible && _popup != null && _popup.IsOpen)
			{
				ClosePopup(false);
			}
		}

		private void CanExecuteOpenStatus(object sender, CanExecuteRoutedEventArgs e)
		{
			// The status popup opens only when a status was set with a description.
			e.CanExecute = Success.HasValue && StatusDescription != null;
		}

		private void ExecuteOpenStatus(object sender, ExecutedRoutedEventArgs e)
		{
			_statusPopup.IsOpen = true;
		}

		private void CanExecuteRemoveUrl(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = _autoCompleteListBox.SelectedItem != null;
		}

		private void ExecuteRemoveUrl(object sender, ExecutedRoutedEventArgs e)
		{
			// The selected list item, not the typed text, is removed; CanExecuteRemoveUrl makes
			// sure one is selected.
			_urlHistory.Remove(Group, _autoCompleteListBox.SelectedItem.ToString());
			UpdateItems();
		}

		private void OnTextBoxContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// close any open popup
			ClosePopup(false);
		}

		private void OnLostFocus(object sender, RoutedEventArgs e)
		{
			HandleHttpPrefix();
		}

		private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
		{
			// show automatic popup
			if (!IsPopupOpen() && string.IsNullOrEmpty(Text))
			{
				ShowAutoCompletePopupDelayed();
			}
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				// url is added in command handler of user
				Execute();
			}
		}

		private void OnTextBoxDoubleClick(object sender, MouseButtonEventArgs e)
		{
			OnDoubleClickInside();
		}

		private void OnDoubleClickInside()
		{
			DoubleClickInside?.Invoke(this, EventArgs.Empty);
		}

		private void OnHistoryCleared(object sender, EventArgs e)
		{
			UpdateItems();
		}

		/// <summary>
		/// Evaluate text in clipboard on incoming content change.
		/// </summary>
		private void OnClipboardChange(object sender, ClipboardEventArgs e)
		{
			// ignore url pasting automatically from clipboard
			if (!_optionsManager.GetBool(ApplicationOptions.SuggestUrlFromClipboardSettingKey))
				return;
			// ignore clipbard if from own window
			if (e.Window != null)
			{
				// Copies made from this control's own window are ignored so the user is not
				// offered text they just copied from here.
				if (e.Window == Window.GetWindow(this)) return;
			}
			var newCandidate = e.ClipboardText.Trim();
			// A clipboard text is offered only when the box is empty, or when the option to
			// overwrite existing input is set. It is skipped when it equals the current text,
			// ignoring case.
			if (string.IsNullOrWhiteSpace(Text) || _optionsManager.GetBool(ApplicationOptions.SuggestUrlFromClipboardOverwriteExistingSettingKey))
			{
				if (!string.Equals(newCandidate.Trim(), Text, StringComparison.OrdinalIgnoreCase))
				{
					// only replace if a valid url to guarantee high signal to noice ratio
					bool isValid = IsValidTextAccordingToInputType(newCandidate);
					if (isValid)
						_clipboardControl.SetClipboard(newCandidate);
				}
			}
		}

		private bool IsValidTextAccordingToInputType(string val)
		{
			// Default validity is decided first; handlers of ClipboardTextValid run afterwards and
			// may override e.IsValid, and their value is the one returned.
			var e = new ClipboardTextEventArgs(val);
			DetermineValid(e);
			ClipboardTextEventHandler handler = ClipboardTextValid;
			if (handler != null)
				handler(this, e);
			return e.IsValid;
		}

		private void DetermineValid(ClipboardTextEventArgs e)
		{
			string errorMessage;
			// Text equal to the current input, compared by case, is never valid to paste.
			// Otherwise the same rule as typed input applies.
			e.IsValid = !e.Text.Equals(Text) && UIHelper.ValidateUrlInput(InputType, e.Text, out errorMessage);
		}

		/// <summary>
		/// Paste button was clicked.
		/// </summary>
		private void OnClipboardControlTextPasted(object sender, EventArgs e)
		{
			AddToHistory();
			if (ActionCommand != null) ActionCommand.ExecuteIfCan();
		}

		private void Execute()
		{
			// The prefix is added before the command runs so the command sees the completed
			// address.
			HandleHttpPrefix();
			if (ActionCommand != null) ActionCommand.ExecuteIfCan();
		}

		private void OnDelayTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			Dispatcher.InvokeIfRequired(ShowAutoCompletePopup);
		}

		private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (IsPopupOpen())
			{
				if (_textBox.IsMouseOver && !_autoCompleteListBox.IsMouseOver)
				{
					// close open popup if present
					ClosePopup(true);
				}
			}
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (IsPopupOpen())
			{
				if (e.Key == Key.Up)
				{
					// Up from the first item, or from no selection (-1), wraps to the last item.
					if (_autoCompleteListBox.SelectedIndex > 0)
					{
						_autoCompleteListBox.SelectedIndex--;
					}
					else
					{
						_autoCompleteListBox.SelectedIndex = _autoCompleteListBox.Items.Count - 1;
					}
					_autoCompleteListBox.ScrollIntoView(_autoCompleteListBox.SelectedItem);
					e.Handled = true;
				}
				else if (e.Key == Key.Down)
				{
					// Down from the last item wraps to the first; from no selection (-1) it moves
					// to index 0.
					if (_autoCompleteListBox.SelectedIndex + 1 == _autoCompleteListBox.Items.Count)
					{
						_autoCompleteListBox.SelectedIndex = 0;
					}
					else
					{
						_autoCompleteListBox.SelectedIndex++;
					}
					_autoCompleteListBox.ScrollIntoView(_autoCompleteListBox.SelectedItem);
					e.Handled = true;
				}
				else if (e.Key == Key.Return)
				{
					// Enter takes the chosen item and is marked handled so OnTextBoxKeyDown does
					// not run the action command. With nothing chosen the key passes through and
					// the command runs on the typed text.
					if (_autoCompleteListBox.SelectedItem != null)
					{
						SelectAutoCompleteItem();
						e.Handled = true;
					}
					else
					{
						ClosePopup(true);
					}
				}
				else if (e.Key == Key.Escape)
				{
					ClosePopup(StayFocused);
					e.Handled = true;
				}
				else if (e.Key == Key.Next)
				{
					// page down
					int selected = _autoCompleteListBox.SelectedIndex;
					int max = _autoCompleteListBox.Items.Count - 1;
					// Page down moves 13 items, clamps at the last item and wraps to the first
					// only when already on the last. With 20 items, 3 goes to 16, 16 goes to 19
					// and 19 goes to 0.
					if (selected == max)
					{
						_autoCompleteListBox.SelectedIndex = 0;
					}
					else if (selected + 13 <= max)
					{
						_autoCompleteListBox.SelectedIndex = selected + 13;
					}
					else
					{
						_autoCompleteListBox.SelectedIndex = max;
					}
					_autoCompleteListBox.ScrollIntoView(_autoCompleteListBox.SelectedItem);
					e.Handled = true;
				}
				else if (e.Key == Key.Prior)
				{
					// page up
					int selected = _autoCompleteListBox.SelectedIndex;
					int max = _autoCompleteListBox.Items.Count - 1;
					// Page up mirrors page down: 13 items back, clamp to 0, and wrap to the last
					// only from the first. With 20 items, 15 goes to 2, 2 goes to 0 and 0 goes to
					// 19.
					if (selected == 0)
					{
						_autoCompleteListBox.SelectedIndex = max;
					}
					else if (selected - 13 >= 0)
					{
						_autoCompleteListBox.SelectedIndex = selected - 13;
					}
					else
					{
						_autoCompleteListBox.SelectedIndex = 0;
					}
					_autoCompleteListBox.ScrollIntoView(_autoCompleteListBox.SelectedItem);
					e.Handled = true;
				}
			}
			// The popup can be opened by Down or Ctrl+Space only when it is closed and the key was
			// not handled above.
			if (!IsPopupOpen() && !e.Handled)
			{
				if (e.Key == Key.Down)
				{
					// show popup with history
					ShowAutoCompletePopup();
					e.Handled = true;
				}
				if (e.Key == Key.Space && Keyboard.Modifiers == ModifierKeys.Control)
				{
					// show popup with history
					ShowAutoCompletePopup();
					e.Handled = true;
				}
			}
		}

		private void OnPreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key.In(Key.Return) || e.Key.In(Key.Return) || e.Key.In(Key.Escape))
			{
				ClosePopup(false);
			}
			else if (!e.Key.In(Key.Down, Key.Up, Key.Home, Key.End, Key.Prior, Key.Next))
			{
				ShowAutoCompletePopupDelayed();
			}
		}

		private void OnAutoCompleteListBoxPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			SelectAutoCompleteItem();
			e.Handled = true;
		}

		private void SelectAutoCompleteItem()
		{
			if (_autoCompleteListBox.SelectedItem == null) return;
			var selectedItem = _autoCompleteListBox.SelectedItem;
			ExecuteItemSelected(selectedItem);
		}

		private void ExecuteItemSelected(object selectedItem)
		{
			// The text is set before the popup closes and the caret moves to the end, so the caret
			// position uses the new length.
			_textBox.Text = selectedItem?.ToString() ?? string.Empty;
			SelectedItem = selectedItem;
			ClosePopup(StayFocused);
			RaiseAutoCompleted();
			_textBox.CaretIndex = _textBox.Text.Length;
			// A chosen history entry is added again, which refreshes the items.
			if (selectedItem != null) AddToHistory();
		}
		#endregion
		#region popup handling
		/// <summary>
		/// Show the auto completion popup after a short delay, or at once if it is already open.
		/// </summary>
		private void ShowAutoCompletePopupDelayed()
		{
			if (!_offerAutoComplete) return;
			if (IsPopupOpen())
			{
				ShowAutoCompletePopup();
				return;
			}
			// Restarting the timer on every key or click means the popup appears only 500 ms after
			// the last input. While the popup is open it is refreshed at once instead.
			if (_delayTimer.Enabled) _delayTimer.Stop();
			_delayTimer.Start();
		}

		/// <summary>
		/// Show the auto completion popup.
		/// </summary>
		private void ShowAutoCompletePopup()
		{
			if (!_offerAutoComplete) return;
			// The popup is only shown while the inner textbox has focus, so a delayed timer firing
			// after focus left does nothing.
			if (!_textBox.IsFocused) return;
			if (IsContextMenuOpen()) return;
			var items = ItemsSource;
			string text = Text ?? string.Empty;
			// Unchanged text means only the selection moved (arrow keys, mouse), so the search is
			// skipped and the popup is only reopened if it has items. Resetting
			// _lastAutoCompleteText elsewhere is what makes the next call search again.
			if (_lastAutoCompleteText == text)
			{
				// item selection has changed, just make selection visible
				if (!_popup.IsOpen && CollectionsHelper.HasItems(FilteredItemsSource)) _popup.IsOpen = true;
				return;
			}
			_lastAutoCompleteText = text;
			var comparison = StringComparison;

			// find all matching but with matches at the begining first
			_taskWorkerFactory.Create<IEnumerable>(CommonResources.Title_AutoComplete, TaskWorkerAction.None)
				.SetQuiet()
				.DoWork((worker, parameter) =>
				{
					List<object> found = new List<object>();
					var list = items;
					foreach (var item in list)
					{
						if (item == null) continue;
						if (item.ToString().StartsWith(text, comparison))
						{
							found.Add(item);
						}
					}
					foreach (var item in list)
					{
						if (item == null) continue;
						if (found.Contains(item)) continue;
						if (item.ToString().IndexOf(text, comparison) >= 0)
						{
							found.Add(item);
						}
					}
					return found;
				})
				.OnFinish(args =>
				{
					// if the context menu of the textbox is open then leave the popup alone
					if (IsContextMenuOpen()) return;
					// check if the auto completion is equal to text (in case of mouse click in textbox it by default has the last item as selection!)
					if (args.Result != null)
					{
						// A single match equal to the typed text adds nothing, so the popup is
						// left as it is. A click into the textbox otherwise reopens it showing
						// only the current entry.
						if (CollectionsHelper.Count(args.Result) == 1)
						{
							if (string.Equals(args.Result.GetObjectAt(0)?.ToString(), text, comparison)) return;
						}
					}
					FilteredItemsSource = args.Result;
					// The popup opens only when there are matches; with no match it is closed
					// rather than shown empty.
					_popup.IsOpen = CollectionsHelper.HasItems(args.Result);
					// Selection is cleared so that Enter with no item chosen closes the popup
					// instead of replacing the text.
					_autoCompleteListBox.SelectedIndex = -1;
					FocusTextBoxAfterwards();
				})
				.Run();
		}

		/// <summary>
		/// Close the popup.
		/// </summary>
		/// <param name="focus">Whether the focus should go to the textbox afterwards</param>
		private void ClosePopup(bool focus)
		{
			// ClosePopup may be called from off the UI thread; the pending delayed show is stopped
			// first so the popup cannot reopen right after closing.
			Dispatcher.InvokeIfRequired(() =>
			{
				if (_delayTimer.Enabled) _delayTimer.Stop();
				_popup.IsOpen = false;
				if (focus)
				{
					// focus textbox
					FocusTextBoxAfterwards();
				}
			});
		}

		private void FocusTextBoxAfterwards()
		{
			if (!_textBox.IsFocused)
			{
				_textBox.Focus();
				_textBox.CaretIndex = _textBox.Text.Length;
			}
		}
		#endregion
		/// <summary>
		/// Notify that an autocompletion has occurred.
		/// </summary>
		private void RaiseAutoCompleted()
		{
			Dispatcher.InvokeIfRequired(DoRaiseAutoCompleted);
		}

		/// <summary>
		/// React on change of setting.
		/// </summary>
		private void OnShowUrlHistorySettingChanged(OptionKey key)
		{
			// The registration in Init passes true, which appears to apply the current value at
			// once; until this runs, autocomplete and history stay off.
			_offerAutoComplete = _optionsManager.GetBool(key);
		}

		private void DoRaiseAutoCompleted()
		{
			var eventArgs = new RoutedEventArgs(AutoCompletedEvent);
			RaiseEvent(eventArgs);
		}
		#endregion
	}
}
