/*
 * Extends the WPF TextBox with pluggable input filtering (masking and auto-complete), password
 * modes backed by a templated PasswordBox, placeholder text, automatic select-all, binding updates
 * on Enter and arrow-key navigation out of the control. Typed text, key presses, pastes and
 * programmatic Text sets are offered to the current PreviewTextChangeHandler. Its response goes
 * through ProcessPreviewTextChangeResponse, which rejects or coerces the change and may show a
 * message through the MessageAdorner. While a response is being applied it is marked active, so
 * the Text coercion callback does not run the handler a second time. The Mask and AutoComplete
 * properties find or create typed handlers, grouping them when more than one is needed. In
 * password modes, PasswordBox changes flow back into Text and SecurePassword, and a guard flag
 * stops the two directions from feeding each other; handler checks on Text are deferred until the
 * control has loaded.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    #region AdvTextBox

    /// <summary>
    /// Represents an TextBox with support for masking, and couple of other unique features.
    /// </summary>
    public class AdvTextBox : TextBox
    {
        #region Public

        #region Constructor

        /// <summary>
        /// Initializes static members of the AdvTextBox class.
        /// </summary>
        static AdvTextBox()
        {
            // Makes the theme style keyed by the AdvTextBox type the default style, instead of the
            // plain TextBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvTextBox), new FrameworkPropertyMetadata(typeof(AdvTextBox)));
            // Every write to Text, including writes from bindings, passes through
            // Text_CoerceValueCallback, so the preview handler can reject or rewrite text that was
            // not typed.
            TextProperty.OverrideMetadata(typeof(AdvTextBox), new FrameworkPropertyMetadata(null, null, Text_CoerceValueCallback));
        }

        /// <summary>
        /// Initializes a new instance of the AdvTextBox class.
        /// </summary>
        public AdvTextBox()
        {
            // Pasted text is routed to DataObject_Pasting so it gets the same handler check as
            // typed input.
            AddHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(DataObject_Pasting));
            // OnLoaded runs the steps that need a loaded control: applying InitialText, the
            // deferred handler check of the current text, select-all on load and the optional
            // focus.
            Loaded += (a, b) => OnLoaded();
        }

        #endregion

        #region Property AttemptFocusOnLoad
        /// <summary>
        /// Gets or sets whether focus will be attempted within the OnLoaded routine of the AdvTextBox so it will have focus in case of controls collection of its parent. Default value is false.
        /// </summary>
        public bool AttemptFocusOnLoad { get; set; }
        #endregion
        #region Property EnableDirectionalNavitaionContinue

        /// <summary>
        /// Gets or sets whether when caret reaches edge of characters allows you to continue navigation to next or previous control
        /// using Up/Down keys. When set to true Up/Down keys navigate into the control until top/bottom most lines are selected and then move to the next/previous control.
        /// </summary>
        public bool EnableDirectionalNavitaionContinue { get; set; }
        #endregion
        #region Property ShowEmptyValueDisplayTextWhenFocused

        /// <summary>
        /// Gets or sets whether EmptyValueDisplayText is displayed when the TextBox is focused
        /// and the text is empty. Default value is false.
        /// </summary>
        public bool ShowEmptyValueDisplayTextWhenFocused { get; set; }
        #endregion


        #region Property MessageAdorner

        /// <summary>
        /// Gets the MessageAdorner associated with the AdvTextBox.
        /// </summary>
        /// <value>Default value is a TextBoxMessageAdorner.</value>
        public virtual MessageAdorner MessageAdorner
        {
            // Created on first access from the MessageTemplate value at that moment; later changes
            // to MessageTemplate do not reach an adorner that already exists.
            get
            {
                if (_MessageAdorner == null)
                    _MessageAdorner = new TextBoxMessageAdorner(this, MessageTemplate);
                return _MessageAdorner;
            }
            set
            {
                // Assigning null makes the next get build a fresh TextBoxMessageAdorner.
                _MessageAdorner = value;
            }
        }
        #endregion
        #region Property AutoCompleteOption

        /// <summary>
        /// Identifies the AutoCompleteOption dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteOptionProperty =
            DependencyProperty.Register("AutoCompleteOption", typeof(AutoCompleteOptions), typeof(AdvTextBox),
                                        new PropertyMetadata(AutoCompleteOptions.Off, (s, e) =>
                                            {
                                                ((AdvTextBox)s).HandleAutoCompleteOptionChanged((AutoCompleteOptions)e.NewValue);
                                            }));

        /// <summary>
        /// Gets or sets auto complete behavior.
        /// </summary>
        public AutoCompleteOptions AutoCompleteOption
        {
            get { return (AutoCompleteOptions)GetValue(AutoCompleteOptionProperty); }
            set { SetValue(AutoCompleteOptionProperty, value); }
        }
        #endregion

        #region Property AutoCompleteList

        /// <summary>
        /// Identifies the AutoCompleteList dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteListProperty =
            DependencyProperty.Register("AutoCompleteList", typeof(IEnumerable), typeof(AdvTextBox),
                                        new PropertyMetadata(null, (s, e) =>
                                            {
                                                ((AdvTextBox)s).HandleAutoCompleteListChanged((IEnumerable)e.NewValue);
                                            }));

        /// <summary>
        /// Gets or sets the enumerable subject to auto-complete. The list must be done ahead of time; AutoComplete will not interact with load-on-demand scenarios.
        /// </summary>
        public IEnumerable AutoCompleteList
        {
            get { return (IEnumerable)GetValue(AutoCompleteListProperty); }
            // SetCurrentValue changes the effective value but keeps any binding or style setter on
            // the property, instead of replacing it with a local value; the other setters here
            // that use it behave the same way.
            set { SetCurrentValue(AutoCompleteListProperty, value); }
        }
        #endregion

        #region Property InitialText

        /// <summary>
        /// Identifies the InitialText dependency property.
        /// </summary>
        public static readonly DependencyProperty InitialTextProperty =
            DependencyProperty.Register("InitialText", typeof(string), typeof(AdvTextBox),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets text value for the TextBox on its initial load. The value is only applied when text is empty
        /// upon Loaded event. This is useful when you bind Text property and do not want the TextBox to be empty which might
        /// result with empty value being pushed to object this control is bound to.
        /// </summary>
        public string InitialText
        {
            get { return (string)GetValue(InitialTextProperty); }
            set { SetValue(InitialTextProperty, value); }
        }
        #endregion

        #region Property Mask

        /// <summary>
        /// Identifies the Mask dependency property.
        /// </summary>
        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(AdvTextBox),
                                        new PropertyMetadata(null, (s, e) =>
                                            {
                                                ((AdvTextBox)s).HandleMaskChanged((string)e.NewValue);
                                            }));

        /// <summary>
        /// Gets or sets the mask used for text input with available characters to denote types of input.
        /// </summary>
        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetCurrentValue(MaskProperty, value); }
        }
        #endregion
        #region Property MessageTemplate

        /// <summary>
        /// Identifies the MessageTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty MessageTemplateProperty =
            DependencyProperty.Register("MessageTemplate", typeof(DataTemplate), typeof(AdvTextBox),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the DataTemplate used to display the validation message.
        /// </summary>
        public DataTemplate MessageTemplate
        {
            get { return (DataTemplate)GetValue(MessageTemplateProperty); }
            set { SetCurrentValue(MessageTemplateProperty, value); }
        }

        /// <summary>
        /// Resource key tied to the AdvTextBox type, under which a message DataTemplate resource
        /// can be looked up.
        /// </summary>
        public static readonly ComponentResourceKey MessageTemplateKey =
            new ComponentResourceKey(typeof(AdvTextBox), "MessageTemplateKey");
        #endregion
        #region Property EmptyValueDisplayText

        /// <summary>
        /// Identifies the EmptyValueDisplayText dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyValueDisplayTextProperty =
            DependencyProperty.Register("EmptyValueDisplayText", typeof(string), typeof(AdvTextBox),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the the text to be displayed when the TextBox content is empty.
        /// </summary>
        public string EmptyValueDisplayText
        {
            get { return (string)GetValue(EmptyValueDisplayTextProperty); }
            set { SetCurrentValue(EmptyValueDisplayTextProperty, value); }
        }
        #endregion
        #region Property PasswordChar

        /// <summary>
        /// Identifies the PasswordChar dependency property.
        /// </summary>
        public static readonly DependencyProperty PasswordCharProperty =
            DependencyProperty.Register("PasswordChar", typeof(char), typeof(AdvTextBox),
                                        new PropertyMetadata('*'));

        /// <summary>
        /// Gets or sets the character to be displayed for ever character of the password.
        /// </summary>
        public char PasswordChar
        {
            get { return (char)GetValue(PasswordCharProperty); }
            set { SetCurrentValue(PasswordCharProperty, value); }
        }
        #endregion
        #region Property PasswordOption

        /// <summary>
        /// Identifies the PasswordOption dependency property.
        /// </summary>
        public static readonly DependencyProperty PasswordOptionProperty =
            DependencyProperty.Register("PasswordOption", typeof(PasswordOption), typeof(AdvTextBox),
                                        new PropertyMetadata(PasswordOption.PlainText, (s, e) =>
                                            {
                                                ((AdvTextBox)s).HandlePasswordOptionChanged((PasswordOption)e.OldValue, (PasswordOption)e.NewValue);
                                            }));

        /// <summary>
        /// Resource key tied to the AdvTextBox type, naming a style for the password peek button.
        /// </summary>
        public static readonly ComponentResourceKey PasswordPeekButtonStyleKey =
            new ComponentResourceKey(typeof(AdvTextBox), "PasswordPeekButtonStylekey");

        /// <summary>
        /// HandlePasswordOptionChanged looks up the control template under this key when a password
        /// option is switched on, and compares against it when switching back to plain text.
        /// </summary>
        public static readonly ComponentResourceKey PasswordBoxTemplateKey =
            new ComponentResourceKey(typeof(AdvTextBox), "PasswordBoxTemplateKey");

        /// <summary>
        /// Gets or sets how to interpret the contents of the the AdvTextBox
        /// when the password is used.
        /// </summary>
        public PasswordOption PasswordOption
        {
            get { return (PasswordOption)GetValue(PasswordOptionProperty); }
            set { SetCurrentValue(PasswordOptionProperty, value); }
        }

        #endregion
        #region Property PreviewTextChangeHandler

        /// <summary>
        /// Identifies the PreviewTextChangeHandler dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviewTextChangeHandlerProperty =
            DependencyProperty.Register("PreviewTextChangeHandler", typeof(PreviewTextChangeHandler), typeof(AdvTextBox),
                                        new PropertyMetadata(null, (s, e) =>
                                            {
                                                ((AdvTextBox)s).HandlePreviewTextChangeHandlerChanged(
                                                    (PreviewTextChangeHandler)e.OldValue, (PreviewTextChangeHandler)e.NewValue);
                                            }));

        /// <summary>
        /// Gets or sets the PreviewTextChangeHandler for the AdvTextBox. This is effectively what enables masking and auto-complete.
        /// </summary>
        public PreviewTextChangeHandler PreviewTextChangeHandler
        {
            get { return (PreviewTextChangeHandler)GetValue(PreviewTextChangeHandlerProperty); }
            set { SetCurrentValue(PreviewTextChangeHandlerProperty, value); }
        }
        #endregion
        #region Property SecurePassword

        /// <summary>
        /// Identifies the SecurePassword dependency property.
        /// </summary>
        public static readonly DependencyProperty SecurePasswordProperty =
            DependencyProperty.Register("SecurePassword", typeof(SecureString), typeof(AdvTextBox),
                                        new FrameworkPropertyMetadata(null,
                                            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                            (s, e) =>
                                            {
                                                ((AdvTextBox)s).UpdatePasswordBoxFromSecurePassword((SecureString)e.NewValue);
                                            }, null, true, UpdateSourceTrigger.LostFocus));

        /// <summary>
        /// Gets the SecurePassword from the underlying PasswordBox, if PasswordOption is set to SecurePassword.
        /// </summary>
        /// <returns>Either SecurePassword from underlying PasswordBox, or null if PasswordOption isn't set to SecurePassword.</returns>
        public SecureString SecurePassword
        {
            // The result depends on the mode. In SecurePasswordBindable mode the stored value is
            // returned, or a new empty SecureString is created and stored if none is set, so that
            // mode never yields null. Storing it raises the property-changed callback, which can
            // write an empty password into the PasswordBox. In SecurePassword mode the value is
            // read live from the template PasswordBox and is null until the template has supplied
            // one. Any other mode returns null.
            get
            {
                switch (PasswordOption)
                {
                    case PasswordOption.SecurePasswordBindable:
                        return (SecureString)GetValue(SecurePasswordProperty) ?? (SecurePassword = new SecureString());
                    case PasswordOption.SecurePassword:
                        return _PasswordBox == null ? null : _PasswordBox.SecurePassword;
                    default:
                        return null;
                }
            }
            // Writing here raises UpdatePasswordBoxFromSecurePassword, which copies the value into
            // the PasswordBox only in SecurePasswordBindable mode.
            set { SetCurrentValue(SecurePasswordProperty, value); }
        }
        #endregion
        #region Property SelectAllOption

        /// <summary>
        /// Identifies the SelectAllOption dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectAllOptionProperty =
            DependencyProperty.Register("SelectAllOption", typeof(SelectAllOption), typeof(AdvTextBox),
                                        new PropertyMetadata(SelectAllOption.None));

        /// <summary>
        /// Gets or sets when all content in the TextBox is automatically selected.
        /// </summary>
        public SelectAllOption SelectAllOption
        {
            get { return (SelectAllOption)GetValue(SelectAllOptionProperty); }
            set { SetCurrentValue(SelectAllOptionProperty, value); }
        }
        #endregion
        #region Property ShowPassword

        /// <summary>
        /// Identifies the ShowPassword dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowPasswordProperty =
            DependencyProperty.Register("ShowPassword", typeof(bool), typeof(AdvTextBox),
                                        new PropertyMetadata(false, (s, e) =>
                                            {
                                                ((AdvTextBox)s).HandleShowPasswordChanged((bool)e.NewValue);
                                            }));

        /// <summary>
        /// Gets or sets whether password should be displayed as plain text.
        /// </summary>
        public bool ShowPassword
        {
            get { return (bool)GetValue(ShowPasswordProperty); }
            set { SetCurrentValue(ShowPasswordProperty, value); }
        }
        #endregion
        #region Property ShowPasswordPeekButton

        /// <summary>
        /// Identifies the ShowPasswordPeekButton dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowPasswordPeekButtonProperty =
            DependencyProperty.Register("ShowPasswordPeekButton", typeof(bool), typeof(AdvTextBox),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether button to display password as plain text is displayed.
        /// </summary>
        public bool ShowPasswordPeekButton
        {
            get { return (bool)GetValue(ShowPasswordPeekButtonProperty); }
            set { SetCurrentValue(ShowPasswordPeekButtonProperty, value); }
        }
        #endregion

        #region Property UpdateOnEnter

        /// <summary>
        /// Identifies the UpdateOnEnter dependency property.
        /// </summary>
        public static readonly DependencyProperty UpdateOnEnterProperty =
            DependencyProperty.Register("UpdateOnEnter", typeof(bool), typeof(AdvTextBox),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether bindings are updated when Enter key is pressed on the control editing the value.
        /// </summary>
        public bool UpdateOnEnter
        {
            get { return (bool)GetValue(UpdateOnEnterProperty); }
            set { SetCurrentValue(UpdateOnEnterProperty, value); }
        }
        #endregion
        
        #endregion


        #region Protected

        #region Property HandlesScrolling

        /// <summary>
        /// Gets a value indicating whether control handles PageUp/PageDown keys for scrolling.
        /// </summary>
        protected override bool HandlesScrolling
        {
            get
            {
                // Reports true whenever EnableDirectionalNavitaionContinue is set; otherwise it
                // defers to the base TextBox value.
                return EnableDirectionalNavitaionContinue ||
                    base.HandlesScrolling;
            }
        }
        #endregion
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The flag is read only here, so setting it after initialization does not add the
            // handler. Passing true for handledEventsToo lets the handler run even after TextBox
            // has marked arrow keys as handled.
            if (EnableDirectionalNavitaionContinue)
                AddHandler(KeyDownEvent, new KeyEventHandler(HandleKeyDownForDirectionalNavigation), true);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Password template parts exist only once the template is applied, so they are looked
            // up here.
            if (PasswordOption != PasswordOption.PlainText)
                ApplyTemplateForPassword();
            // The template may hold the placeholder TextBlock, so its visibility is evaluated
            // again now that template children can be found.
            EnsureEmptyValueDisplayText();
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // Keeps the placeholder in step with the text: shown when the text becomes empty,
            // hidden when it gets content.
            EnsureEmptyValueDisplayText();
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // Runs on both gaining and losing focus, because the placeholder can depend on focus.
            EnsureEmptyValueDisplayText();
            // Everything below applies only when focus arrives.
            if (!(bool)e.NewValue) return;

            // Focus that lands on the outer control in a password mode is forwarded to the inner
            // PasswordBox, which is where typing must go.
            if (PasswordOption != PasswordOption.PlainText && _PasswordBox != null && !_PasswordBox.IsKeyboardFocusWithin)
            {
                _PasswordBox.Focus();
            }

            // SelectAllOption is tested as a bit flag, so OnFocused may be combined with other
            // values. Select-all is skipped when the text is empty.
            if ((SelectAllOption & SelectAllOption.OnFocused) == SelectAllOption.OnFocused && !string.IsNullOrEmpty(Text))
            {
                SelectAll();
                // When focus came from a mouse press, the button release that follows would place
                // the caret and undo the selection. A one-shot mouse-up handler selects everything
                // again after the release.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    PreviewMouseLeftButtonUp += HandleMouseUpForSelectAll;
                    // If no button release comes within 0.7 seconds, the one-shot handler is
                    // removed, so a later click does not select everything.
                    Dispatcher.ScheduleInvoke(TimeSpan.FromSeconds(.7), (Action)(() => PreviewMouseLeftButtonUp -= HandleMouseUpForSelectAll));
                }
            }
        }

        private void HandleMouseUpForSelectAll(object sender, MouseButtonEventArgs e)
        {
            // Unsubscribes itself so only the first release is affected. SelectAll is queued on
            // the dispatcher so it runs after TextBox has finished handling the mouse up.
            PreviewMouseLeftButtonUp -= HandleMouseUpForSelectAll;
            Dispatcher.BeginInvoke((Action)SelectAll);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Input already handled by the base class or by another handler is not offered to the
            // preview handler.
            base.OnPreviewTextInput(e);

            if (e.Handled) return;

            // don't allow Enter key if AcceptsReturn is false
            if (e.Text == "\r" && !AcceptsReturn) return;

            var textHandler = PreviewTextChangeHandler;
            if (textHandler == null) return;

            // The handler sees the new text with the current text, caret and selection length. A
            // reject or coerce response marks the event handled, which stops TextBox from
            // inserting the typed text itself.
            e.Handled = ProcessPreviewTextChangeResponse(
                textHandler.PreviewTextInput(e.Text, Text, CaretIndex, SelectionLength), textHandler);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // update source on Enter
            if (e.Key == Key.Return && UpdateOnEnter && !AcceptsReturn)
            {
                // UpdateOnEnter pushes Text, and in SecurePasswordBindable mode SecurePassword
                // too, to the binding source at once, whatever UpdateSourceTrigger is set.
                // sourceUpdated is true when at least one binding existed.
                var sourceUpdated = UpdateTextBindingSource();
                if (PasswordOption == PasswordOption.SecurePasswordBindable)
                    sourceUpdated |= UpdateSecurePasswordBindingSource();

                SelectionStart += SelectionLength;    // to move cursor to end.

                // When a binding was updated, Enter is left unhandled and is not offered to the
                // preview handler; without bindings it continues to the handler below.
                if (sourceUpdated)
                    return;
            }

            var textHandler = PreviewTextChangeHandler;
            // Keys are offered to the handler through PreviewKeyPress; a reject or coerce response
            // marks the key handled so TextBox does not act on it.
            e.Handled = textHandler != null &&
                ProcessPreviewTextChangeResponse(textHandler.PreviewKeyPress(e.Key, Text, CaretIndex, SelectionLength),
                                                 textHandler);
            if (e.Handled) return;

            if (!EnableDirectionalNavitaionContinue)
                return;

            // Cleared on every key press so a decision from an earlier key is never reused.
            _AllowDirectionalNavigationContinue = false;
            // Navigation out of the control is only allowed with no selection and when
            // DirectionalNavigation on this element is Continue.
            if (SelectionLength > 0 ||
                KeyboardNavigation.GetDirectionalNavigation(this) != KeyboardNavigationMode.Continue)
            {
                return;
            }

            // Up and Down allow leaving at the first or last line, or always in a single-line box.
            // Left allows it at position 0 and Right at the end of the text. For example, with
            // three lines and the caret on line index 2, Down sets the flag because it equals
            // LineCount - 1.
            switch (e.Key)
            {
                case Key.Down:
                    if (LineCount == 1 ||
                        GetLineIndexFromCharacterIndex(SelectionStart) == LineCount - 1)
                    {
                        _AllowDirectionalNavigationContinue = true;
                        return;
                    }
                    break;
                case Key.Up:
                    if (LineCount == 1 ||
                        GetLineIndexFromCharacterIndex(SelectionStart) == 0)
                    {
                        _AllowDirectionalNavigationContinue = true;
                        return;
                    }
                    break;
                case Key.Left:
                    _AllowDirectionalNavigationContinue = (SelectionStart == 0);
                    return;
                case Key.Right:
                    _AllowDirectionalNavigationContinue = (Text == null || SelectionStart == Text.Length);
                    break;
            }
        }

        /// <summary>
        /// Set in OnPreviewKeyDown and used by HandleKeyDownForDirectionalNavigation during the
        /// bubbling KeyDown of the same key press.
        /// </summary>
        private bool _AllowDirectionalNavigationContinue;


        private void HandleKeyDownForDirectionalNavigation(object sender, KeyEventArgs e)
        {
            // Does nothing unless the preview phase decided that the caret was at an edge.
            if (!_AllowDirectionalNavigationContinue)
                return;
            _AllowDirectionalNavigationContinue = false;
            // Un-handling the KeyDown that TextBox consumed lets it keep bubbling to ancestors,
            // which can then move focus to the neighbouring control. The flag is reset first so a
            // single key press is used only once.
            e.Handled = false;
        }
        #endregion

        public void ShowMessage(object message, double durationInSeconds = 0)
        {
            // A positive duration is written onto the shared adorner and stays for later calls;
            // zero or less keeps the adorner's current Duration.
            if (durationInSeconds > 0)
                MessageAdorner.Duration = TimeSpan.FromSeconds(durationInSeconds);
            MessageAdorner.Show(message);
        }

        #region Private

        /// <summary>
        /// Occurs after the template application and TextBox is loaded.
        /// </summary>
        protected virtual void OnLoaded()
        {
            var initialText = InitialText;
            // InitialText is used only when Text is still empty at load time. SetCurrentValue
            // keeps any binding that exists on Text.
            if (!string.IsNullOrEmpty(initialText) && string.IsNullOrEmpty(Text))
            {
                SetCurrentValue(TextProperty, initialText);
            }

            // Text_CoerceValueCallback skips the handler before the control has loaded, so the
            // text present at load is checked here once. A coerce response rewrites Text; a reject
            // only shows its message and leaves the text as it is.
            var textHandler = PreviewTextChangeHandler;
            if (textHandler != null)
            {
                var response = textHandler.PreviewTextSet(Text);
                if (response != null) ProcessPreviewTextChangeResponse(response, textHandler);
            }

            if ((SelectAllOption & SelectAllOption.OnLoaded) == SelectAllOption.OnLoaded)
            {
                // ContextIdle is a low dispatcher priority, so the selection is made after pending
                // higher-priority work for the load has run.
                Dispatcher.BeginInvoke((Action)SelectAll, DispatcherPriority.ContextIdle);
            }

            // Skipped in the designer so the design surface does not take focus.
            if (AttemptFocusOnLoad && !DesignerProperties.GetIsInDesignMode(this))
                Focus();
        }

        #region autocomplete and masking

        private void HandleMaskChanged(string mask)
        {
            // A masked handler is created only for a non-empty mask. Clearing the mask just passes
            // the empty value to a handler that already exists, and the handler stays in place.
            var maskHandler = GetPreviewTextChangeHandler<MaskedTextChangeHandler>(this, !string.IsNullOrEmpty(mask));
            if (maskHandler != null)
            {
                maskHandler.Mask = mask;
            }
        }

        private void HandleAutoCompleteOptionChanged(AutoCompleteOptions autoCompleteOption)
        {
            // An auto-complete handler is created only for options other than Off; turning it Off
            // updates any existing handler without removing it.
            var autoCompleteHandler = GetPreviewTextChangeHandler<AutoCompleteTextChangeHandler>(
                this, autoCompleteOption != AutoCompleteOptions.Off);
            if (autoCompleteHandler != null)
            {
                autoCompleteHandler.AutoCompleteOption = autoCompleteOption;
            }
        }

        private void HandleAutoCompleteListChanged(IEnumerable list)
        {
            // Only a non-null list creates an auto-complete handler; a null list is passed on to
            // an existing handler.
            var autoCompleteHandler = GetPreviewTextChangeHandler<AutoCompleteTextChangeHandler>(
                this, list != null);
            if (autoCompleteHandler != null)
            {
                autoCompleteHandler.SetCurrentValue(AutoCompleteTextChangeHandler.AutoCompleteListProperty, list);
            }
        }

        /// <summary>
        /// Finds a handler of type T on the control, or creates one when create is true. The
        /// current handler is returned if it is a T. If it is a group, the group's first T is
        /// returned, or a new T is added to the group. If another kind of handler is set, it is
        /// wrapped in a new group followed by a new T. With no handler, a new T is set directly.
        /// When create is false and no T exists, the result is null.
        /// </summary>
        private static T GetPreviewTextChangeHandler<T>(AdvTextBox textBox, bool create)
            where T : PreviewTextChangeHandler, new()
        {
            var handler = textBox.PreviewTextChangeHandler;
            var typedHandler = handler as T;
            if (typedHandler != null) return typedHandler;

            var groupHandler = handler as PreviewTextChangeHandlerGroup;
            if (groupHandler != null)
            {
                typedHandler = groupHandler.Handlers.OfType<T>().FirstOrDefault();
                if (typedHandler == null && create)
                    groupHandler.Handlers.Add(typedHandler = new T());
            }
            else if (!create)
            {
                return null;
            }
            else if (handler != null)
            {
                // The existing handler goes into the group first and the new handler second.
                // Assigning the group raises HandlePreviewTextChangeHandlerChanged, which moves
                // the Changed subscription from the old handler to the group.
                textBox.PreviewTextChangeHandler = groupHandler = new PreviewTextChangeHandlerGroup();
                groupHandler.Handlers.Add(handler);
                groupHandler.Handlers.Add(typedHandler = new T());
            }
            else
            {
                textBox.PreviewTextChangeHandler = typedHandler = new T();
            }

            return typedHandler;
        }

        /// <summary>
        /// Returns false when Text has no binding. Otherwise UpdateSource pushes the current value
        /// regardless of the binding's UpdateSourceTrigger.
        /// </summary>
        private bool UpdateTextBindingSource()
        {
            var bindingExpression = GetBindingExpression(TextProperty);
            if (bindingExpression == null) return false;
            bindingExpression.UpdateSource();
            return true;
        }
        private bool UpdateSecurePasswordBindingSource()
        {
            var bindingExpression = GetBindingExpression(SecurePasswordProperty);
            if (bindingExpression == null) return false;
            bindingExpression.UpdateSource();
            return true;
        }

        private static object Text_CoerceValueCallback(DependencyObject d, object v)
        {
            var textHandler = (PreviewTextChangeHandler)d.GetValue(PreviewTextChangeHandlerProperty);
            // With no handler the value passes unchanged. While a response is being applied
            // (ActiveResponse set), Text writes made by ProcessPreviewTextChangeResponse and
            // PreviewTextChangeHandler_Changed are let through instead of being checked again.
            if (textHandler == null || textHandler.ActiveResponse != null) return v;

            var textBox = (AdvTextBox)d;
            // Before Loaded the text is left alone; OnLoaded runs the check once.
            if (!textBox.IsLoaded) return v; // defer these until loaded

            var response = textHandler.PreviewTextSet((string)v);
            if (response == null) return v;
            // A rejected value is coerced to null, discarding the incoming text.
            if (response.Action == PreviewTextChangeAction.Reject) return null;

            if (response.Action == PreviewTextChangeAction.Coerce)
            {
                // caret and selection are applied later on the dispatcher, after the coerced text is in place.
                d.Dispatcher.BeginInvoke((Action<AdvTextBox, CoerceTextInfo>)EnsureCoercedProperties,
                    textBox, response.CoerceTextInfo);
                return response.CoerceTextInfo.Text;
            }
            return v;
        }

        /// <summary>
        /// Both CaretIndex and SelectionStart get the coerced caret position. A null caret or
        /// selection length leaves that value as it is.
        /// </summary>
        private static void EnsureCoercedProperties(AdvTextBox textBox, CoerceTextInfo info)
        {
            if (info.CaretIndex != null)
                textBox.CaretIndex = textBox.SelectionStart = info.CaretIndex.Value;
            if (info.SelectionLength != null)
                textBox.SelectionLength = info.SelectionLength.Value;
        }

        private void HandlePreviewTextChangeHandlerChanged(PreviewTextChangeHandler oldHandler,
            PreviewTextChangeHandler newHandler)
        {
            // Frozen handlers are skipped both when unsubscribing and when subscribing, so the two
            // stay balanced for any handler.
            if (oldHandler != null && !oldHandler.IsFrozen)
            {
                oldHandler.Changed -= PreviewTextChangeHandler_Changed;
            }
            if (newHandler != null && !newHandler.IsFrozen)
            {
                newHandler.Changed += PreviewTextChangeHandler_Changed;
            }
        }

        /// <summary>
        /// Runs when the handler's settings change, for example a new mask, and checks the current
        /// text again with Refresh. Nothing happens before the control has loaded.
        /// </summary>
        private void PreviewTextChangeHandler_Changed(object sender, EventArgs e)
        {
            if (!IsLoaded) return;

            var handler = (PreviewTextChangeHandler)sender;
            var response = handler.Refresh(Text, CaretIndex, SelectionLength);
            var refreshed = ProcessPreviewTextChangeResponse(response, handler);
            // Processing a reject response does not change the text, so a rejected refresh clears
            // Text here. ActiveResponse is still set at this point, so the coercion callback lets
            // the empty string through.
            if (refreshed && response.Action == PreviewTextChangeAction.Reject)
                Text = string.Empty;
        }

        private bool ProcessPreviewTextChangeResponse(PreviewTextChangeResponse response,
            PreviewTextChangeHandler handler)
        {
            // A null response means the handler made no decision; the input proceeds and no
            // message is shown.
            if (response == null) return false;

            // The response stays active until a Normal-priority dispatcher callback clears it.
            // During that window Text_CoerceValueCallback ignores Text writes, including the ones
            // made in the Coerce branch below.
            PreviewTextChangeHandler.ActiveResponse = response;
            Dispatcher.BeginInvoke((Action)(() => PreviewTextChangeHandler.ActiveResponse = null), DispatcherPriority.Normal);
            // The return value tells callers to mark input handled. It is true only for reject and
            // coerce; any other action lets TextBox apply the input as usual.
            var rejectOrCoerce = false;

            // A response's own message takes precedence; on reject without one, the handler's
            // RejectionMessage is used.
            object message = response.Message;
            switch (response.Action)
            {
                case PreviewTextChangeAction.Reject:
                    if (message == null)
                        message = handler.RejectionMessage;
                    rejectOrCoerce = true;
                    break;
                case PreviewTextChangeAction.Coerce:
                    rejectOrCoerce = true;
                    // Text is written only when it actually differs, and before the caret. Writing
                    // Text can move the caret, so the caret and selection from the response are
                    // applied afterwards.
                    if (Text != response.CoerceTextInfo.Text)
                        Text = response.CoerceTextInfo.Text;
                    if (response.CoerceTextInfo.CaretIndex != null)
                        SelectionStart = CaretIndex = response.CoerceTextInfo.CaretIndex.Value;
                    if (response.CoerceTextInfo.SelectionLength != null)
                        SelectionLength = response.CoerceTextInfo.SelectionLength.Value;
                    break;
            }

            // The message is shown only when the response asks for it, using the adorner's current
            // Duration.
            if (message != null && response.ShowMessage)
                ShowMessage(message, 0);
            return rejectOrCoerce;
        }

        private void DataObject_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            var textHandler = PreviewTextChangeHandler;
            if (textHandler == null) return;

            // only check preview text for the paste, no matter what type of object used
            if (!e.SourceDataObject.GetDataPresent(DataFormats.StringFormat, true)) return;
            var text = (string)e.SourceDataObject.GetData(DataFormats.StringFormat, true);
            if (string.IsNullOrEmpty(text)) return;

            // Pasted text is checked exactly like typed text, at the current caret and selection.
            // Reject or coerce cancels the paste command, so the clipboard text is not inserted as
            // it is.
            e.Handled = ProcessPreviewTextChangeResponse(
                textHandler.PreviewTextInput(text, Text, CaretIndex, SelectionLength), textHandler);
            if (e.Handled) e.CancelCommand();
        }
        #endregion

        #region empty value display text

        private void EnsureEmptyValueDisplayText()
        {
            // this may be called when control is initializing, so if not defined then abort
            if (EmptyValueDisplayTextProperty.IsUnsetValue(this, true)) return;

            // The placeholder shows only for empty text, and while focused only when
            // ShowEmptyValueDisplayTextWhenFocused is true.
            var showEmptyValueText = string.IsNullOrEmpty(Text) &&
                                     (ShowEmptyValueDisplayTextWhenFocused || !IsKeyboardFocusWithin);

            // Once found or created, the cached TextBlock is only shown or hidden.
            if (_EmptyValueDisplayTextBlock != null)
                _EmptyValueDisplayTextBlock.Visibility = showEmptyValueText ? Visibility.Visible : Visibility.Collapsed;
            else if (showEmptyValueText)
            {
                // A template part named EmptyValueDisplayTextBlock is preferred. Otherwise a
                // half-transparent TextBlock that ignores hit testing is built and added to the
                // first Grid in the visual tree.
                _EmptyValueDisplayTextBlock = GetTemplateChild("EmptyValueDisplayTextBlock") as TextBlock;
                if (_EmptyValueDisplayTextBlock != null)
                    _EmptyValueDisplayTextBlock.Visibility = Visibility.Visible;
                else
                {
                    var parentGrid = this.GetFirstDescendent<Grid>();
                    // With no Grid the field stays null, so a later call tries again.
                    if (parentGrid == null) return;
                    _EmptyValueDisplayTextBlock = new TextBlock
                    {
                        VerticalAlignment = VerticalAlignment.Center,
                        Opacity = .5,
                        IsHitTestVisible = false
                    };
                    _EmptyValueDisplayTextBlock.Bind(TextBlock.TextProperty, this, EmptyValueDisplayTextProperty);
                    parentGrid.Children.Add(_EmptyValueDisplayTextBlock);
                }
                // Runs once, when the TextBlock is first found or created; its margin then follows
                // Padding through the converter.
                _EmptyValueDisplayTextBlock.Bind(MarginProperty, this, PaddingProperty,
                    converter: PaddingToEmptyValueTextBlockMarginConverter.Default);
            }
        }

        /// <summary>
        /// Shifts the placeholder two units right of the text padding. For example, padding
        /// (4,2,4,2) becomes margin (6,2,4,2).
        /// </summary>
        private class PaddingToEmptyValueTextBlockMarginConverter : ValueConverterBase<PaddingToEmptyValueTextBlockMarginConverter>
        {
            public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var padding = (Thickness)value;
                return new Thickness(padding.Left + 2, padding.Top, padding.Right, padding.Bottom);
            }
        }
        #endregion

        #region password

        private void ApplyTemplateForPassword()
        {
            // Password modes need a template with a PasswordBox part; without one nothing else is
            // wired up and _PasswordBox stays null.
            _PasswordBox = GetTemplateChild("PasswordBox") as PasswordBox;
            if (_PasswordBox == null) return;

            // Every password change is copied back into Text and SecurePassword according to the
            // current PasswordOption.
            _PasswordBox.PasswordChanged += (s, e) => SetTextFromPassword(PasswordOption);
            SecureString securePassword;
            // In SecurePasswordBindable mode a non-null bound SecurePassword seeds the box;
            // otherwise the current Text does.
            if (PasswordOption == PasswordOption.SecurePasswordBindable &&
                (securePassword = (SecureString) GetValue(SecurePasswordProperty)) != null)
                _PasswordBox.Password = SecureStringToManagedString(securePassword);
            else
                _PasswordBox.Password = Text;

            // The peek button is optional in the template.
            var button = GetTemplateChild("PasswordPeekButton") as Button;
            if (button == null) return;

            // Clicking turns the plain-text view on through SetCurrentValue.
            button.Click += (a, b) => SetCurrentValue(ShowPasswordProperty, true);
            button.LostMouseCapture += (a, b) =>
                                           {
                                               // When the button loses mouse capture, the view is
                                               // turned off only if ShowPassword currently comes
                                               // from SetCurrentValue, so a value from a binding or
                                               // style is left alone.
                                               if (DependencyPropertyHelper.GetValueSource(this, ShowPasswordProperty).IsCurrent)
                                               {
                                                   ShowPassword = false;
                                               }
                                           };
        }

        private void HandlePasswordOptionChanged(PasswordOption oldOption, PasswordOption newOption)
        {
            if (newOption != PasswordOption.PlainText)
            {
                // The password template is applied by resource reference only when there is no
                // template or it comes from the default style, so a template set explicitly is
                // kept.
                if (Template == null || DependencyPropertyHelper.GetValueSource(this, TemplateProperty).BaseValueSource == BaseValueSource.DefaultStyle)
                    SetResourceReference(TemplateProperty, PasswordBoxTemplateKey);
            }
            else if (ReadLocalValue(TemplateProperty).GetType().Name.Equals("ResourceReferenceExpression") ||
                ReferenceEquals(Template, FindResource(PasswordBoxTemplateKey)))
            {
                ClearValue(TemplateProperty);
            }
            // When leaving a password mode, Text is rebuilt from the PasswordBox for the new
            // option. For example, going from HidePassword to SecurePassword changes "abc" into
            // "***".
            if (oldOption != PasswordOption.PlainText)
            {
                SetTextFromPassword(newOption);
            }
        }

        private void SetTextFromPassword(PasswordOption passwordOption)
        {
            if (_PasswordBox == null) return;
            // HidePassword and PlainText expose the real password in Text. Other options expose
            // PasswordChar repeated once per character, for example five '*' for a five-character
            // password.
            SetCurrentValue(TextProperty,
                passwordOption == PasswordOption.HidePassword || passwordOption == PasswordOption.PlainText
                    ? _PasswordBox.Password
                    : new string(PasswordChar, _PasswordBox.SecurePassword.Length));
            UpdateSecurePassword();
        }

        private void UpdateSecurePassword()
        {
            // The guard stops a loop: writing SecurePassword raises
            // UpdatePasswordBoxFromSecurePassword, which would otherwise write the PasswordBox and
            // raise PasswordChanged again.
            if (_UpdatingSecurePassword || _PasswordBox == null) return;
            _UpdatingSecurePassword = true;
            try
            {
                // Only SecurePasswordBindable publishes the PasswordBox's SecureString; other
                // modes set null.
                SecurePassword = PasswordOption == PasswordOption.SecurePasswordBindable
                    ? _PasswordBox.SecurePassword
                    : null;
            }
            finally
            {
                _UpdatingSecurePassword = false;
            }
        }

        private void UpdatePasswordBoxFromSecurePassword(SecureString securePassword)
        {
            // A bound value reaches the PasswordBox only in SecurePasswordBindable mode, after the
            // template exists, and not during this control's own update. A null value gives a null
            // password.
            if (_UpdatingSecurePassword || _PasswordBox == null ||
                PasswordOption != PasswordOption.SecurePasswordBindable)
                return;
            _UpdatingSecurePassword = true;
            try
            {
                _PasswordBox.Password = SecureStringToManagedString(securePassword);
            }
            finally
            {
                _UpdatingSecurePassword = false;
            }
        }

        private void HandleShowPasswordChanged(bool showPassword)
        {
            if (_PasswordBox == null) return;
            var showTextBox = GetTemplateChild("ShowPasswordTextBox") as TextBox;
            if (showTextBox == null) return;
            // The visible TextBox is filled with the password, with the caret at the end, and its
            // edits are mirrored back. Focus is moved on the dispatcher after the template has
            // updated.
            if (showPassword)
            {
                var password = _PasswordBox.Password;
                showTextBox.Text = password;
                if (!string.IsNullOrEmpty(password))
                    showTextBox.CaretIndex = password.Length;
                showTextBox.TextChanged += ShowPasswordTextBox_TextChanged;
                if (showTextBox.Focusable) Dispatcher.BeginInvoke((Func<bool>) showTextBox.Focus);
            }
            else
            {
                // The handler is removed before the text is cleared; otherwise clearing the
                // visible box would also empty the PasswordBox.
                showTextBox.TextChanged -= ShowPasswordTextBox_TextChanged;
                showTextBox.Text = null;
                // Focus returns to the PasswordBox only if it was somewhere inside this control.
                if (IsKeyboardFocusWithin) Dispatcher.BeginInvoke((Func<bool>) _PasswordBox.Focus);
            }
        }

        private void ShowPasswordTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_PasswordBox == null) return;
            // Edits in the visible box replace the PasswordBox content, which then raises
            // PasswordChanged and updates Text.
            _PasswordBox.Password = ((TextBox) sender).Text;
        }

        [SecuritySafeCritical]
        private static string SecureStringToManagedString(SecureString secureString)
        {
            if (secureString == null) return null;
            // The SecureString is copied into an unmanaged BSTR, read into a managed string, and
            // the BSTR is zeroed before it is freed.
            IntPtr rawString = Marshal.SecureStringToBSTR(secureString);
            string managedString = Marshal.PtrToStringBSTR(rawString);
            Marshal.ZeroFreeBSTR(rawString);
            return managedString;
        }
        #endregion
        #endregion

        #region Private Variables

        /// <summary>
        /// Backing field for MessageAdorner, created lazily by its getter.
        /// </summary>
        private MessageAdorner _MessageAdorner;
        /// <summary>
        /// The template's PasswordBox, set by ApplyTemplateForPassword; null until a password
        /// template is applied.
        /// </summary>
        private PasswordBox _PasswordBox;
        /// <summary>
        /// Re-entrance guard shared by UpdateSecurePassword and
        /// UpdatePasswordBoxFromSecurePassword.
        /// </summary>
        private bool _UpdatingSecurePassword;
        /// <summary>
        /// Cached placeholder TextBlock, from the template or built at run time; null until first
        /// needed.
        /// </summary>
        private TextBlock _EmptyValueDisplayTextBlock;

        #endregion
    }

    #endregion
}
