using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
#if !EDGE_BUILD
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
#else
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
#endif

namespace DevComponents.WPF.Controls
{
    public static class TextBoxBehavior
    {
        #region Fields

        private static WeakElementHelperList<TextBox> _TextBoxHelpers = null;

        #endregion

        #region Mask DependencyProperty

        /// <summary>
        /// Name of the Mask dependency property.
        /// </summary>
        public static readonly DependencyProperty MaskProperty = DependencyProperty.RegisterAttached("Mask", typeof(string), typeof(TextBoxBehavior), new UIPropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = GetTextBoxFromElement(s as FrameworkElement);
            if (textBox == null)
                return;
            TextBoxHelper helper = GetHelperFor(textBox, e.NewValue != null);
            if (helper != null)
                helper.Mask = (string) e.NewValue;
        }));

        /// <summary>
        /// Gets the value of the Mask attached property.
        /// </summary>
        /// <param name="obj">Object from which the property value is read. </param>
        /// <returns>The Mask Property value.</returns>
        public static string GetMask(DependencyObject obj)
        {
            return (string)obj.GetValue(MaskProperty);
        }
        /// <summary>
        /// Sets the Mask Property value.
        /// </summary>
        /// <param name="obj">Object to which the property value is written.</param>
        /// <param name="value">New Mask value.</param>
        public static void SetMask(DependencyObject obj, string value)
        {
            obj.SetValue(MaskProperty, value);
        }
        #endregion

        #region Text DependencyProperty

        /// <summary>
        /// Name of the Text dependency property.
        /// </summary>
        /// <remarks>Use this dependency property as the target of a binding when data binding in to the TextBoxBehavior.Text property is required.</remarks>
        public static readonly DependencyProperty TextProperty = DependencyProperty.RegisterAttached("Text", typeof(string), typeof(TextBoxBehavior), new UIPropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            string textValue = e.NewValue as string;
            if (textValue == null)
                return;
            TextBox textBox = GetTextBoxFromElement((FrameworkElement) s);
            if (textBox != null)
            {
                textBox.Text = textValue;
                textBox.SelectionStart = textValue.Length;
                textBox.SelectionLength = 0;
            }
        }));

        /// <summary>
        /// Gets the value of the Text attached property.
        /// </summary>
        /// <param name="obj">Object from which the property value is read. </param>
        /// <returns>The Text dependency property value.</returns>
        public static string GetText(DependencyObject obj)
        {
            return (string) obj.GetValue(TextProperty);
        }
        /// <summary>
        /// Sets the Text dependency property value.
        /// </summary>
        /// <param name="obj">Object to which the property value is written.</param>
        /// <param name="value">New Text value.</param>
        public static void SetText(DependencyObject obj, string value)
        {
            obj.SetValue(TextProperty, value);
        }
        #endregion

        #region InitialText DependencyProperty

        /// <summary>
        /// Name of the InitialText dependency property.
        /// </summary>
        /// <example>
        /// <code>
        /// &lt;DockPanel&gt;
        ///    &lt;Button DockPanel.Dock="Right" Content="Submit" IsDefault="True"/&gt;
        ///    &lt;TextBox behavior:TextBoxBehavior.InitialText="Search" behavior:TextBoxBehavior.SelectAllOnFocus="True"/&gt;
        /// &lt;/DockPanel&gt;
        /// </code>
        /// </example>
        public static readonly DependencyProperty InitialTextProperty = DependencyProperty.RegisterAttached("InitialText", typeof (string), typeof (TextBoxBehavior), new UIPropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = GetTextBoxFromElement((FrameworkElement) s);
            if (textBox == null)
                return;
            TextBoxHelper helper = GetHelperFor(textBox, e.NewValue != null);
            if (helper != null)
                helper.InitialTextOnLoad = (string) e.NewValue;
        }));

        /// <summary>
        /// Gets the InitialText attached property value.
        /// </summary>
        /// <param name="obj">The object that the attached property value should be read from.</param>
        /// <returns>The value of the specified attached dependency property.</returns>
        public static string GetInitialText(DependencyObject obj)
        {
            return(string)obj.GetValue(InitialTextProperty);
        }
        /// <summary>
        /// Sets the InitialText attached property value.
        /// </summary>
        /// <param name="obj">The object that the attached property value should be read from.</param>
        /// <param name="value">The new value of the attached property.</param>
        public static void SetInitialText(DependencyObject obj, string value)
        {
            obj.SetValue(InitialTextProperty, value);
        }

        #endregion

        #region SelectAllOnFocus

        /// <summary>
        /// Name of the SelectAllOnFocus property.
        /// </summary>
        public static readonly DependencyProperty SelectAllOnFocusProperty =
        DependencyProperty.RegisterAttached("SelectAllOnFocus", typeof(bool), typeof(TextBoxBehavior), new UIPropertyMetadata(false, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = GetTextBoxFromElement(s as FrameworkElement);
            if (textBox == null)
                return;

            bool isSelectAllOnFocusEnabled = (bool) e.NewValue;
            var behavior = GetHelperFor(textBox, isSelectAllOnFocusEnabled);
            if (behavior != null)
                behavior.SelectAllOnFocus = isSelectAllOnFocusEnabled;
        }));

        /// <summary>
        /// Gets a value indicating if all text will be selected when the TextBox or a child element
        /// gets keyboard focus.
        /// </summary>
        /// <param name="obj">The dependency object from which the attached property value should be read.</param>
        /// <returns><b>true</b> if SelectAllOnFocus has been given the attached
        /// element.</returns>
        public static bool GetSelectAllOnFocus(DependencyObject obj)
        {
            return (bool) obj.GetValue(SelectAllOnFocusProperty);
        }
        /// <summary>
        /// Sets a value determining if all text should be selected when the TextBox or a child element
        /// gets keyboard focus.
        /// </summary>
        /// <param name="obj">The dependency object on which the attached property value should set.</param>
        /// <param name="value"><b>true</b> if all text should be selected when the TextBox or a child element
        /// gets keyboard focus; otherwise <b>false</b>.</param>
        public static void SetSelectAllOnFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(SelectAllOnFocusProperty, value);
        }

        #endregion

        #region SelectAllOnLoad Property

        /// <summary>
        /// Name of the SelectAllOnLoad property.
        /// </summary>
        public static readonly DependencyProperty SelectAllOnLoadProperty =
        DependencyProperty.RegisterAttached("SelectAllOnLoad", typeof(bool), typeof(TextBoxBehavior), new UIPropertyMetadata(false, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = GetTextBoxFromElement(s as FrameworkElement);
            if (textBox == null)
                return;

            bool isSelectAllOnLoadEnabled = (bool) e.NewValue;
            var behavior = GetHelperFor(textBox, isSelectAllOnLoadEnabled);
            if (behavior != null)
                behavior.SelectAllOnLoad = isSelectAllOnLoadEnabled;
        }));

        /// <summary>
        /// Gets a value indicating if all text will be selected when the TextBox element is loaded.
        /// </summary>
        /// <param name="obj">The dependency object from which the attached property value should be read.</param>
        /// <returns><b>true</b> if the text in the TextBox will be selected when the TextBox is loaded; otherwise <b>false</b>.</returns>
        public static bool GetSelectAllOnLoad(DependencyObject obj)
        {
            return (bool) obj.GetValue(SelectAllOnLoadProperty);
        }
        /// <summary>
        /// Sets a value determining if all text should be selected when the TextBox element is loaded.
        /// </summary>
        /// <param name="obj">The dependency object on which the attached property value should set.</param>
        /// <param name="value"><b>true</b> if all text should be selected when the TextBox is loaded; otherwise <b>false</b>.</param>
        public static void SetSelectAllOnLoad(DependencyObject obj, bool value)
        {
            obj.SetValue(SelectAllOnLoadProperty, value);
        }

        #endregion

        #region RejectNonNumericValuesForType

        /// <summary>
        /// Name of the RejectNonNumericValuesForType property.
        /// </summary>
        public static readonly DependencyProperty RejectNonNumericValuesForTypeProperty =
        DependencyProperty.RegisterAttached("RejectNonNumericValuesForType", typeof(Type), typeof(TextBoxBehavior), new UIPropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = GetTextBoxFromElement(s as FrameworkElement);
            if (textBox == null)
                return;

            TextBoxHelper behavior = GetHelperFor(textBox, e.NewValue != null);
            if (behavior != null)
                behavior.RejectNonNumericOfType = (Type) e.NewValue;
        }));

        /// <summary>
        /// Gets a value indicating the numeric type for which the the TextBox will reject non-numeric values.
        /// </summary>
        /// <param name="obj">The dependency object from which the attached property value should be read.</param>
        /// <returns>The data type that the TextBox will reject non-numeric text for.</returns>
        public static Type GetRejectNonNumericValuesForType(TextBox obj)
        {
            return (Type) obj.GetValue(RejectNonNumericValuesForTypeProperty);
        }
        /// <summary>
        /// Sets a value indicating the numeric type for which the TextBox will reject non-numeric values.
        /// </summary>
        /// <param name="obj">The dependency object from which the attached property value should be read.</param>
        /// <param name="value">The type of the numeric value for which the TextBox should reject non-numeric text input. Type
        /// must represent a numeric type or parsing and rejecting the input will fail.</param>
        public static void SetRejectNonNumericValuesForType(TextBox obj, Type value)
        {
            obj.SetValue(RejectNonNumericValuesForTypeProperty, value);
        }

        #endregion

        #region UpdateOnEnter Property

        /// <summary>
        /// Name of the UpdateOnEnter property.
        /// </summary>
        public static readonly DependencyProperty UpdateOnEnterProperty =
        DependencyProperty.RegisterAttached("UpdateOnEnter", typeof(bool), typeof(TextBoxBehavior), new UIPropertyMetadata(false, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = GetTextBoxFromElement(s as FrameworkElement);
            if (textBox == null)
                return;

            bool newValue = (bool) e.NewValue;
            TextBoxHelper helper = GetHelperFor(textBox, newValue);
            if (helper != null)
                helper.UpdateOnEnter = newValue;
        }));

        /// <summary>
        /// Gets a value that determines if the TextBox text binding is updated when Enter is pressed.
        /// </summary>
        /// <param name="obj">The object from which the property value is read.</param>
        /// <returns><b>true</b> if the TextBox text binding is updated when Enter is pressed, otherwise <b>false</b>.</returns>
        public static bool GetUpdateOnEnter(TextBox obj)
        {
            return (bool) obj.GetValue(UpdateOnEnterProperty);
        }
        /// <summary>
        /// Sets a value that determines if the TextBox text binding is updated when Enter is pressed.
        /// </summary>
        /// <param name="obj">The object on which to set the property value.</param>
        /// <param name="value"><b>true</b> if the TextBox text binding is updated when Enter is pressed, otherwise <b>false</b>.</param>
        public static void SetUpdateOnEnter(TextBox obj, bool value)
        {
            obj.SetValue(UpdateOnEnterProperty, value);
        }

        #endregion

        #region StringFormat DependencyProperty

        /// <summary>
        /// Gets the string format value attached for the TextBox.
        /// </summary>
        /// <param name="obj">Object on which the property value is read.</param>
        /// <returns>The StringFormat value attached to the DependencyObject if available; Otherwise, <b>Null</b>.</returns>
        public static string GetStringFormat(TextBox obj)
        {
            return (string)obj.GetValue(StringFormatProperty);
        }
        /// <summary>
        /// Sets the string format value attached for the TextBox.
        /// </summary>
        /// <param name="obj">The object on which the property value is set.</param>
        /// <param name="value">Format to set on the TextBoxBehavior.StringFormat attached property.</param>
        public static void SetStringFormat(TextBox obj, string value)
        {
            obj.SetValue(StringFormatProperty, value);
        }

        private static void HandleTextBoxLoadedForStringFormat(object sender, RoutedEventArgs e)
        {
            TextBox textBox = (TextBox) sender;
            textBox.Loaded -= HandleTextBoxLoadedForStringFormat;
            ResetBindingWithStringFormat(textBox, GetStringFormat(textBox));
        }
        private static bool ResetBindingWithStringFormat(TextBox textBox, string formatString)
        {
            BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression == null)
                return false;

            Binding original = bindingExpression.ParentBinding;
            if (original == null)
                return false;

            // Create new binding
            Binding newBinding = new Binding
                                     {
                                         Path = original.Path,
                                         Mode = original.Mode,
                                         Converter = original.Converter,
                                         ConverterParameter = original.ConverterParameter,
                                         ConverterCulture = original.ConverterCulture,
                                         FallbackValue = original.FallbackValue,
                                         TargetNullValue = original.TargetNullValue,
                                         BindingGroupName = original.BindingGroupName,
                                         UpdateSourceTrigger = original.UpdateSourceTrigger,
                                         ValidatesOnDataErrors = original.ValidatesOnDataErrors,
                                         ValidatesOnExceptions = original.ValidatesOnExceptions,
                                         NotifyOnValidationError = original.NotifyOnValidationError,
                                         NotifyOnSourceUpdated = original.NotifyOnSourceUpdated,
                                         NotifyOnTargetUpdated = original.NotifyOnTargetUpdated,
                                         StringFormat = formatString
                                     };

            // Determine source
            if (original.RelativeSource != null)
                newBinding.RelativeSource = original.RelativeSource;
            else if (original.ElementName != null)
                newBinding.ElementName = original.ElementName;
            else if (original.Source != null)
                newBinding.Source = original.Source;

            // Apply validation rules
            if (original.ValidationRules.Count > 0)
            {
                foreach (ValidationRule rule in original.ValidationRules)
                {
                    newBinding.ValidationRules.Add(rule);
                }
            }
            
            textBox.SetBinding(TextBox.TextProperty, newBinding);

            return true;
        }

        /// <summary>
        /// Name of the StringFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty =
        DependencyProperty.RegisterAttached("StringFormat", typeof(string), typeof(TextBoxBehavior), new PropertyMetadata(null, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            string formatString = e.NewValue as string;
            if (formatString == null)
                return;

            TextBox textBox = (TextBox) s;
            if (!ResetBindingWithStringFormat(textBox, formatString) && !textBox.IsLoaded)
                textBox.Loaded += HandleTextBoxLoadedForStringFormat;
        }));
        #endregion

        #region AutoCompleteOptions DependencyProperty

        /// <summary>
        /// Gets the AutoCompleteOptions value assigned to the specified object.
        /// </summary>
        /// <param name="obj">The object to get the property value from.</param>
        /// <returns>The AutoCompleteOptions value assigned to the TextBox passed in.</returns>
        public static AutoCompleteOptions GetAutoCompleteOptions(DependencyObject obj)
        {
            return (AutoCompleteOptions)obj.GetValue(AutoCompleteOptionsProperty);
        }
        /// <summary>
        /// Sets the AutoCompleteOptions value assigned to the specified object.
        /// </summary>
        /// <param name="obj">The object to set the property value on.</param>
        /// <param name="value">The AutoCompleteOptions flags value.</param>
        public static void SetAutoCompleteOptions(DependencyObject obj, AutoCompleteOptions value)
        {
            obj.SetValue(AutoCompleteOptionsProperty, value);
        }

        static TextBox GetTextBoxFromElement(FrameworkElement element)
        {
            if (element == null)
                return null;

            TextBox textBox = element as TextBox;
            if (textBox != null)
                return textBox;

            // Look for first child textbox (most applicable for complext template controls)
            textBox = element.GetFirstDescendent<TextBox>();
            if (textBox != null)
                return textBox;
            
            // If the first textbox wasn't found and the element hasn't been
            // laid out yet then wait until it has been and look again.
            if (!element.IsLoaded)
            {
                DispatcherHelper.WaitForPriority(DispatcherPriority.ContextIdle);
                textBox = element.GetFirstDescendent<TextBox>();
            }

            return textBox;
        }

        /// <summary>
        /// Name of the AutoCompleteOptions property.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteOptionsProperty =
        DependencyProperty.RegisterAttached("AutoCompleteOptions", typeof(AutoCompleteOptions), typeof(TextBoxBehavior), new PropertyMetadata(AutoCompleteOptions.Off, delegate(DependencyObject s, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = GetTextBoxFromElement(s as FrameworkElement);
            if (textBox == null)
                return;

            var newValue = (AutoCompleteOptions) e.NewValue;
            var helper = GetHelperFor(textBox, newValue != AutoCompleteOptions.Off);
            if (helper != null)
                helper.AutoCompleteOptions = newValue;
        }));

        #endregion

        #region AutoCompleteList DependencyProperty

        /// <summary>
        /// Gets the AutoCompleteList value assigned to the specified object.
        /// </summary>
        /// <param name="obj">The object to get the property value from.</param>
        /// <returns>The AutoCompleteList value assigned to the TextBox passed in.</returns>
        public static IEnumerable GetAutoCompleteList(FrameworkElement obj)
        {
            return (IEnumerable)obj.GetValue(AutoCompleteListProperty);
        }
        /// <summary>
        /// Sets the AutoCompleteList value assigned to the specified object.
        /// </summary>
        /// <param name="obj">The object to set the property value on.</param>
        /// <param name="value">The AutoCompleteList value.</param>
        public static void SetAutoCompleteList(FrameworkElement obj, IEnumerable value)
        {
            obj.SetValue(AutoCompleteListProperty, value);
        }
        /// <summary>
        /// Name of the AutoCompleteList property.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteListProperty =
        DependencyProperty.RegisterAttached("AutoCompleteList", typeof(IEnumerable), typeof(TextBoxBehavior), new PropertyMetadata(null));
        #endregion

        #region GetHelperFor

        private static TextBoxHelper GetHelperFor(TextBox textBox, bool create)
        {
            if (textBox == null)
                return null;

            if (_TextBoxHelpers == null)
                _TextBoxHelpers = new WeakElementHelperList<TextBox>();

            TextBoxHelper helper = _TextBoxHelpers.FindHelper(textBox) as TextBoxHelper;
            if (helper == null && create)
            {
                helper = new TextBoxHelper(textBox);
                _TextBoxHelpers.AddHelper(helper);
            }

            return helper;
        }

        #endregion

        #region TextBoxHelper Class

        class TextBoxHelper : IWeakElementHelper<TextBox>
        {
            #region Constructor

            public TextBoxHelper(TextBox textBox)
            {
                _TextBox = textBox;
            }

            #endregion
            private readonly TextBox _TextBox;
            private bool _UpdatingText;
            private bool _HasLoadedHandler;
            private bool _HasPreviewKeyDownHandler;
            private MaskedTextProvider _MaskProvider;
            private bool _SelectAllOnFocus;
            private bool _SelectAllOnLoad;
            private string _InitialTextOnLoad;
            private bool _UpdateOnEnter;
            private Type _RejectNonNumericOfType = null;
            private int _SelectionStart = -1;
            private AutoCompleteOptions _AutoCompleteOptions;

            #region Element
            public TextBox Element
            {
                get { return _TextBox; }
            }
            #endregion

            #region Mask
            public string Mask
            {
                get { return _MaskProvider == null ? null : _MaskProvider.Mask; }
                set
                {
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        // Remove handler
                        if (_MaskProvider != null)
                        {
                            _TextBox.PreviewTextInput -= HandlePreviewTextInputForMask;
                            _MaskProvider = null;
                        }
                    }
                    else
                    {
                        // Add handler
                        if (_MaskProvider == null)
                            _TextBox.PreviewTextInput += HandlePreviewTextInputForMask;
                        _MaskProvider = new MaskedTextProvider(value, System.Globalization.CultureInfo.CurrentUICulture, true, '_', ' ', false);
                    }

                    EnsurePreviewKeyDownHandler();
                    if (_TextBox.IsLoaded)
                    {
                        // Load mask because TextBox is already loaded
                        if (_MaskProvider != null)
                            LoadMask();
                    }
                    else
                        EnsureLoadedHandler();
                }
            }
            #endregion

            #region SelectAllOnFocus
            public bool SelectAllOnFocus
            {
                get { return _SelectAllOnFocus; }
                set
                {
                    if (value == _SelectAllOnFocus)
                        return;

                    // Ensure that the mouse click does not remove select all to avoid odd users experience.
                    _SelectAllOnFocus = value;
                    if (_SelectAllOnFocus)
                    {
                        _TextBox.GotKeyboardFocus += HandleTextBoxGotKeyboardFocusToSelectAll;
                        if (_TextBox.IsKeyboardFocused)
                            _TextBox.Dispatcher.BeginInvoke(new Action(_TextBox.SelectAll), DispatcherPriority.ContextIdle);
                    }
                    else 
                        _TextBox.GotKeyboardFocus -= HandleTextBoxGotKeyboardFocusToSelectAll;
                }
            }
            #endregion

            #region SelectAllOnLoad
            public bool SelectAllOnLoad
            {
                get { return _SelectAllOnLoad; }
                set
                {
                    if (value == _SelectAllOnLoad)
                        return;

                    _SelectAllOnLoad = value;
                    EnsureLoadedHandler();
                }
            }
            #endregion

            #region InitialTextOnLoad
            public string InitialTextOnLoad
            {
                get { return _InitialTextOnLoad; }
                set
                {
                    if (String.IsNullOrWhiteSpace(value))
                        value = null;

                    if (value == _InitialTextOnLoad)
                        return;

                    _InitialTextOnLoad = value;
                    EnsureLoadedHandler();
                }
            }
            #endregion

            #region UpdateOnEnter
            public bool UpdateOnEnter
            {
                get { return _UpdateOnEnter; }
                set
                {
                    _UpdateOnEnter = value;
                    EnsurePreviewKeyDownHandler();
                }
            }
            #endregion

            #region RejectNonNumericOfType
            public Type RejectNonNumericOfType
            {
                get { return _RejectNonNumericOfType; }
                set
                {
                    _RejectNonNumericOfType = value;
                    if (_RejectNonNumericOfType != null)
                        _TextBox.PreviewTextInput += HandleTextInputForNonNumericRejection;
                    else
                        _TextBox.PreviewTextInput -= HandleTextInputForNonNumericRejection;
                }
            }
            #endregion

            #region AutoCompleteOptions
            public AutoCompleteOptions AutoCompleteOptions
            {
                get { return _AutoCompleteOptions; }
                set
                {
                    if (value == _AutoCompleteOptions)
                        return;

                    _AutoCompleteOptions = value;
                    if (_AutoCompleteOptions != AutoCompleteOptions.Off)
                        _TextBox.TextChanged += HandleTextChangedForAutoComplete;
                    else
                        _TextBox.TextChanged -= HandleTextChangedForAutoComplete;
                }
            }
            #endregion

            #region Implementation

            #region Mask

            void HandlePreviewTextInputForMask(object sender, TextCompositionEventArgs e)
            {
                if (_MaskProvider == null)
                    return;

                // Get start position
                int selectionStart = _TextBox.SelectionStart;
                if (selectionStart >= _TextBox.Text.Length)
                    selectionStart = _TextBox.Text.Length - 1;

                selectionStart = GetNextMaskedCharacterPosition(_MaskProvider, selectionStart);
                if (_TextBox.SelectionLength > 0)
                {
                    // Replace whole selection
                    string originalText = _TextBox.Text;
                    string s = originalText.Remove(selectionStart, Math.Min(_TextBox.SelectionLength, originalText.Length - selectionStart));
                    s = s.Insert(selectionStart, e.Text);
                    if (_MaskProvider.Set(s))
                        selectionStart++;
                    else if (_MaskProvider.Replace(e.Text, selectionStart))
                    {
                        // Clean out remainder of the text
                        MaskedTextResultHint hint;
                        _MaskProvider.Replace(" ", selectionStart + 1, selectionStart + _TextBox.SelectionLength, out selectionStart, out hint);
                    }
                }
                else if (Keyboard.IsKeyToggled(Key.Insert))
                {
                    if (_MaskProvider.Replace(e.Text, selectionStart))
                        selectionStart++;
                }
                else
                {
                    if (_MaskProvider.InsertAt(e.Text, selectionStart))
                        selectionStart++;
                    else if (_MaskProvider.Replace(e.Text, selectionStart))
                        selectionStart++;
                }

                selectionStart = GetNextMaskedCharacterPosition(_MaskProvider, selectionStart);

                SetTextFromMask(selectionStart);
                e.Handled = true;
            }

            private static int GetNextMaskedCharacterPosition(MaskedTextProvider mask, int startPosition)
            {
                int nextPosition = mask.FindEditPositionFrom(startPosition, true);
                if (nextPosition == -1)
                    return startPosition;
                return nextPosition;
            }

            void HandleTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
            {
                if (UpdateOnEnter && (e.Key == Key.Return || e.Key == Key.Return))
                {
                    // We have to do an update source and then an update target here for some odd reason
                    BindingExpression be = _TextBox.GetBindingExpression(TextBox.TextProperty);
                    if (be != null)
                    {
                        be.UpdateSource();
                        be.UpdateTarget();
                    }
                }
                else if (_MaskProvider != null)
                {
                    if (e.Key == Key.Delete && _TextBox.SelectionStart < _TextBox.Text.Length)
                    {
                        int testPosition = GetNextMaskedCharacterPosition(_MaskProvider, _TextBox.SelectionStart);
                        if (_MaskProvider.RemoveAt(testPosition))
                            SetTextFromMask(testPosition);
                        e.Handled = true;
                    }
                    else if (e.Key == Key.Space)
                    {
                        int testPosition = GetNextMaskedCharacterPosition(_MaskProvider, _TextBox.SelectionStart);
                        if (_MaskProvider.InsertAt(" ", testPosition))
                            SetTextFromMask(testPosition);
                        e.Handled = true;
                    }
                    else if (e.Key == Key.Back && _TextBox.SelectionStart > 0)
                    {
                        // Delete previous character
                        int testPosition = _TextBox.SelectionStart - 1;
                        if (_MaskProvider.RemoveAt(testPosition))
                            SetTextFromMask(testPosition);
                        e.Handled = true;
                    }
                }
            }
            #endregion

            void EnsureLoadedHandler()
            {
                bool addHandler = !_TextBox.IsLoaded && (SelectAllOnLoad || InitialTextOnLoad != null || Mask != null);

                if (_HasLoadedHandler && !addHandler)
                {
                    _TextBox.Loaded -= HandleTextBoxLoaded;
                    _HasLoadedHandler = false;
                }
                else if (!_HasLoadedHandler && addHandler)
                {
                    _TextBox.Loaded += HandleTextBoxLoaded;
                    _HasLoadedHandler = true;
                }
            }
            void EnsurePreviewKeyDownHandler()
            {
                bool addHandler = UpdateOnEnter || Mask != null;

                if (_HasPreviewKeyDownHandler && !addHandler)
                {
                    _TextBox.PreviewKeyDown -= HandleTextBoxPreviewKeyDown;
                    _HasPreviewKeyDownHandler = false;
                }
                else
                {
                    _TextBox.PreviewKeyDown += HandleTextBoxPreviewKeyDown;
                    _HasPreviewKeyDownHandler = true;
                }
            }

            void HandleTextBoxLoaded(object sender, RoutedEventArgs e)
            {
                bool hasFocused = false;

                // Set initial text
                if (!String.IsNullOrWhiteSpace(InitialTextOnLoad))
                {
                    // Set text to the initial text on load property
                    _TextBox.Text = InitialTextOnLoad;
                    _TextBox.SelectionStart = InitialTextOnLoad.Length;
                    hasFocused = true;
                }

                // Mask if requried
                if (_MaskProvider != null)
                    LoadMask();

                // Select all at the end so that it overrides initial set focus
                if (SelectAllOnLoad && !_TextBox.IsReadOnly && string.IsNullOrEmpty(InitialTextOnLoad))
                {
                    _TextBox.SelectAll();
                    hasFocused = true;
                }

                if (hasFocused && !_TextBox.IsKeyboardFocusWithin)
                    _TextBox.Dispatcher.BeginInvoke(new Func<bool>(_TextBox.Focus));
            }

            private void LoadMask()
            {
                MaskedTextResultHint resultHint;
                int failurePosition;

                string s = _TextBox.Text;
                int lastFailurePosition = -1;
                while (!_MaskProvider.VerifyString(s, out failurePosition, out resultHint) && failurePosition > lastFailurePosition)
                {
                    // Not a valid string, attempt to insert space at failure position
                    s = s.Insert(failurePosition, " ");
                    lastFailurePosition = failurePosition;
                }

                if (_MaskProvider.VerifyString(s, out failurePosition, out resultHint))
                {
                    _MaskProvider.Set(s);
                    SetTextFromMask(0);
                }
            }

            private void SetTextFromMask(int selectionStart)
            {
                // Need to override the text set here and override the selection start
                _TextBox.Text = _MaskProvider.ToString(true, true, 0, _MaskProvider.Length);
                _TextBox.SelectionStart = selectionStart;
            }

            void HandleTextBoxGotKeyboardFocusToSelectAll(object sender, KeyboardFocusChangedEventArgs e)
            {
                if (!SelectAllOnFocus || _TextBox.IsReadOnly || e.OldFocus == null)
                    return;

                if (!_TextBox.IsLoaded && InitialTextOnLoad != null)
                    return;

                // Wait for the mouse click action to do its process before we select all
                _TextBox.Dispatcher.BeginInvoke(new Action(_TextBox.SelectAll), DispatcherPriority.ContextIdle);
            }

            void HandleTextInputForNonNumericRejection(object sender, TextCompositionEventArgs e)
            {
                TextBox textBox = (TextBox) sender;
                Type type = RejectNonNumericOfType;
                string text = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.SelectionStart, e.Text);
                if (text.Length == 0)
                    return;
                e.Handled = !text.IsNumber(type);
            }

            void HandleTextChangedForAutoComplete(object sender, TextChangedEventArgs e)
            {
                if (_UpdatingText)
                    return;

                IEnumerable list = GetAutoCompleteList(_TextBox);
                if (list == null)
                    return;

                bool addingChars = false;
                foreach (TextChange change in e.Changes)
                {
                    if (change.AddedLength > 0)
                    {
                        addingChars = true;
                        break;
                    }
                }

                if (!addingChars)
                {
                    if (_SelectionStart > _TextBox.Text.Length)
                        _SelectionStart = _TextBox.Text.Length;
                    return;
                }

                string currentText = _TextBox.Text;
                string autoCompleteValue = null;
                foreach (object value in list)
                {
                    string itemText = Convert.ToString(value);
                    StringComparison comparison = (AutoCompleteOptions & AutoCompleteOptions.DontConvertCase) == AutoCompleteOptions.DontConvertCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
                    if (itemText.StartsWith(currentText, comparison))
                    {
                        if (autoCompleteValue == null)
                            autoCompleteValue = itemText;
                        else if (itemText.Length < autoCompleteValue.Length)
                            autoCompleteValue = itemText;
                    }
                }

                if (autoCompleteValue != null)
                {
                    _SelectionStart = currentText.Length;

                    _UpdatingText = true;
                    _TextBox.Text = autoCompleteValue;
                    // Select text from selection start to the end
                    _TextBox.Select(_SelectionStart, autoCompleteValue.Length - _SelectionStart);
                    _UpdatingText = false;
                }
                else
                {
                    if ((AutoCompleteOptions & AutoCompleteOptions.FreeText) != AutoCompleteOptions.FreeText)
                        // Remove last character
                        _TextBox.Dispatcher.BeginInvoke(new Action(UndoLastChange));
                }
            }

            void UndoLastChange()
            {
                _UpdatingText = true;
                try
                {
                    _TextBox.Undo();

                    string text = _TextBox.Text;
                    if (!String.IsNullOrEmpty(text) && _SelectionStart >= 0)
                        _TextBox.Select(_SelectionStart, text.Length - _SelectionStart);
                }
                finally
                {
                    _UpdatingText = false;
                }
            }
            #endregion
        }
        #endregion
    }
}
