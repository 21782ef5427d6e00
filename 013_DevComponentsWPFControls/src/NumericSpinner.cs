using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a control that allows the user to select from pre-defined
    /// values by clicking the up or down buttons.
    /// </summary>
    public class NumericSpinner : System.Windows.Controls.Control
    {
        #region Constructor

        static NumericSpinner()
        {
            // Register type metadata to override some properties
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericSpinner), new FrameworkPropertyMetadata(typeof(NumericSpinner)));
        }

        #endregion // Constructor

        #region ComponentResourceKeys

        /// <summary>
        /// Gets the resource key for the string resource that is compared with 
        /// the exception message that results from a ValueOOR binding exception.
        /// </summary>
        public static readonly ComponentResourceKey ValueOutOfRangeExceptionStringKey = 
            new ComponentResourceKey(typeof(NumericSpinner), "ValueOutOfRangeExceptionStringKey");

        #endregion // ComponentResourceKeys

        #region Fields

        private RepeatButton _UpButton;
        private RepeatButton _DownButton;
        private TextBox _TextBox;

        private bool _IsNullable;

        #endregion

        #region Public Events

        /// <summary>
        /// Identifies the ValueChanged routed event.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(NumericSpinner));

        /// <summary>
        /// Occurs when the value of the spinner changes, which can occur by 
        /// clicking the buttons or when the user modifies the value stored in 
        /// the numeric field.
        /// </summary>
        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        #endregion // Public Events

        #region Public Properties


        #region ButtonVisibility

        /// <summary>
        /// Identifies the ButtonVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty ButtonVisibilityProperty = DependencyProperty.Register(
            "ButtonVisibility",
            typeof(Visibility),
            typeof(NumericSpinner),
            new UIPropertyMetadata(Visibility.Visible, null));
        
        /// <summary>
        /// Gets or sets the visibility of the up and down command buttons.
        /// </summary>
        /// <remarks>
        /// The default value is Visibility.Visible.
        /// </remarks>
        public Visibility ButtonVisibility
        {
            get { return (Visibility)GetValue(ButtonVisibilityProperty); }
            set { SetCurrentValue(ButtonVisibilityProperty, value); }
        }

        #endregion // ButtonVisibility


        #region Delay

        /// <summary>
        /// Identifies the Delay dependency property.
        /// </summary>
        public static readonly DependencyProperty DelayProperty = DependencyProperty.Register(
            "Delay",
            typeof(int),
            typeof(NumericSpinner),
            new UIPropertyMetadata(SystemParameters.KeyboardDelay * 250 + 250, null));
        
        /// <summary>
        /// Gets or sets the amount of time, in milliseconds, to hold a command 
        /// button down before it begins to repeat. 
        /// </summary>
        /// <remarks>
        /// The default delay is SystemParameters.KeyboardDelay * 250 + 250;
        /// </remarks>
        public int Delay
        {
            get { return (int)GetValue(DelayProperty); }
            set { SetCurrentValue(DelayProperty, value); }
        }

        #endregion // Delay


        #region Increment

        /// <summary>
        /// Identifies the Increment dependency property.
        /// </summary>
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment",
            typeof(double),
            typeof(NumericSpinner),
            new UIPropertyMetadata(double.NaN, null));

        /// <summary>
        /// Gets or sets the amount by which the Value changes when one of the 
        /// command buttons is clicked.
        /// </summary>
        /// <remarks>
        /// The default value is NaN, which indicates that is not specified and 
        /// that the spinner should automatically calculate an increment value 
        /// based on the Minimum, Maximum, and ValueType of the Value.
        /// </remarks>
        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetCurrentValue(IncrementProperty, value); }
        }

        #endregion // Increment


        #region Interval

        /// <summary>
        /// Identifies the Interval dependency property.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register(
            "Interval",
            typeof(double),
            typeof(NumericSpinner),
            new UIPropertyMetadata(double.NaN, null));
        
        /// <summary>
        /// Gets or sets the amount of time, in milliseconds, between repeats 
        /// when a command button is held down. 
        /// </summary>
        /// <remarks>
        /// The default value is NaN.
        /// </remarks>
        public double Interval
        {
            get { return (double)GetValue(IntervalProperty); }
            set { SetCurrentValue(IntervalProperty, value); }
        }

        #endregion // Interval


        #region IsTextBoxReadOnly

        /// <summary>
        /// Identifies the IsTextBoxReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTextBoxReadOnlyProperty = DependencyProperty.Register(
            "IsTextBoxReadOnly",
            typeof(bool),
            typeof(NumericSpinner),
            new UIPropertyMetadata(false, (s, e) => 
                ((NumericSpinner)s).HandleIsTextBoxReadOnlyChanged((bool)e.NewValue)));
        
        /// <summary>
        /// Gets or sets a value indicating whether users can edit the value 
        /// displayed in the numeric field.
        /// </summary>
        /// <remarks>
        /// The default value is false.
        /// </remarks>
        public bool IsTextBoxReadOnly
        {
            get { return (bool)GetValue(IsTextBoxReadOnlyProperty); }
            set { SetCurrentValue(IsTextBoxReadOnlyProperty, value); }
        }

        #endregion // IsTextBoxReadOnly


        #region Maximum

        /// <summary>
        /// Identifies the Maximum dependency property.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum",
            typeof(double),
            typeof(NumericSpinner),
            new UIPropertyMetadata(double.PositiveInfinity, null));
        
        /// <summary>
        /// Gets or sets the maximum value of the spinner.
        /// </summary>
        /// <remarks>
        /// The default is infinity.
        /// </remarks>
        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetCurrentValue(MaximumProperty, value); }
        }

        #endregion // Maximum


        #region Minimum

        /// <summary>
        /// Identifies the Minimum dependency property.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum",
            typeof(double),
            typeof(NumericSpinner),
            new UIPropertyMetadata(double.NegativeInfinity, null));
        
        /// <summary>
        /// Gets or sets the minimum value of the spinner.
        /// </summary>
        /// <remarks>
        /// The default is -infinity.
        /// </remarks>
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetCurrentValue(MinimumProperty, value); }
        }

        #endregion // Minimum


        #region NullValueDisplayString

        /// <summary>
        /// Identifies the NullValueDisplayString dependency property.
        /// </summary>
        public static readonly DependencyProperty NullValueDisplayStringProperty = DependencyProperty.Register(
            "NullValueDisplayString",
            typeof(string),
            typeof(NumericSpinner),
            new UIPropertyMetadata((PropertyChangedCallback)null));
        
        /// <summary>
        /// Gets or sets a string that should be used for displaying a null value
        /// within the numeric field.
        /// </summary>
        public string NullValueDisplayString
        {
            get { return (string)GetValue(NullValueDisplayStringProperty); }
            set { SetCurrentValue(NullValueDisplayStringProperty, value); }
        }

        #endregion // NullValueDisplayString


        #region Precision

        /// <summary>
        /// Identifies the Precision dependency property.
        /// </summary>
        public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register(
            "Precision",
            typeof(int?),
            typeof(NumericSpinner),
            new UIPropertyMetadata(null, (s, e) => 
                ((NumericSpinner)s).UpdateDisplayFromValue(s.GetValue(ValueProperty)),
                (s, v) => { return v is int && (int)v < 0 ? null : v; }));

        /// <summary>
        /// Gets or sets the maximum number of decimal that should be used where
        /// applicable. Precision is only applied if ValueFormat is not 
        /// explicitly set and ValueType is not an integral number type.
        /// </summary>
        public int? Precision
        {
            get { return (int?)GetValue(PrecisionProperty); }
            set { SetCurrentValue(PrecisionProperty, value); }
        }

        #endregion // Precision


        #region RejectNonNumericCharacters

        /// <summary>
        /// Identifies the RejectNonNumericCharacters dependency property.
        /// </summary>
        public static readonly DependencyProperty RejectNonNumericCharactersProperty = DependencyProperty.Register(
            "RejectNonNumericCharacters",
            typeof(bool),
            typeof(NumericSpinner),
            new UIPropertyMetadata(true));
        
        /// <summary>
        /// Gets or sets a value indicating whether typed text should be rejected
        /// if it does not result in numeric input.
        /// </summary>
        public bool RejectNonNumericCharacters
        {
            get { return (bool)GetValue(RejectNonNumericCharactersProperty); }
            set { SetCurrentValue(RejectNonNumericCharactersProperty, value); }
        }

        #endregion // RejectNonNumericCharacters


        #region RepeatButtonStyle

        /// <summary>
        /// Identifies the RepeatButtonStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty RepeatButtonStyleProperty = DependencyProperty.Register(
            "RepeatButtonStyle",
            typeof(Style),
            typeof(NumericSpinner),
            new UIPropertyMetadata((PropertyChangedCallback)null));
        
        /// <summary>
        /// Gets or sets the style of the up and down command buttons.
        /// </summary>
        public Style RepeatButtonStyle
        {
            get { return (Style)GetValue(RepeatButtonStyleProperty); }
            set { SetCurrentValue(RepeatButtonStyleProperty, value); }
        }

        #endregion // RepeatButtonStyle


        #region TextBoxStyle

        /// <summary>
        /// Identifies the TextBoxStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty TextBoxStyleProperty = DependencyProperty.Register(
            "TextBoxStyle",
            typeof(Style),
            typeof(NumericSpinner),
            new UIPropertyMetadata((PropertyChangedCallback)null));
        
        /// <summary>
        /// Gets or sets the style of the TextBox.
        /// </summary>
        public Style TextBoxStyle
        {
            get { return (Style)GetValue(TextBoxStyleProperty); }
            set { SetCurrentValue(TextBoxStyleProperty, value); }
        }

        #endregion // TextBoxStyle


        #region Value

        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(Object),
            typeof(NumericSpinner),
            new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (s, e) => ((NumericSpinner)s).HandleValueChanged(e.NewValue), 
                (s, v) =>
                {
                    // return null directly
                    if (v == null)
                        return null;
                    
                    // if it is a string then convert it to a number; return null on failure
                    if (v is string)
                    {
                        string text = (string)v;
                        Type type = (Type)s.GetValue(ValueTypeProperty);

                        if (type != null)
                        {
                            // When ValueType is known, text is parsed as that type, and text that
                            // cannot be parsed becomes null.
                            v = text.ToNumber(type, null);
                            if (v == null)
                                return null;
                        }
                        else 
                        {
                            double number;
                            if (double.TryParse(text, out number))
                            {
                                v = number;
                                // Untyped text that parses as double also sets ValueType to
                                // double, so later input is parsed the same way.
                                s.SetValue(ValueTypeProperty, typeof(double));
                            }
                            else 
                            {
                                return null;
                            }
                        }
                    }

                    // if it is  number then make sure it is between Minimum and Maximum
                    Type valueType = v.GetType();
                    // Numeric values are clamped to Minimum and Maximum, converted back to the
                    // value's own type. Non-numeric values pass through unclamped.
                    if (valueType.IsNumeric(true))
                    {
                        double d = v.ToDouble();
                        double min = (double)s.GetValue(MinimumProperty);
                        if (d < min)
                            return Convert.ChangeType(min, v.GetType());

                        double max = (double)s.GetValue(MaximumProperty);
                        if (d > max)
                            return Convert.ChangeType(max, v.GetType());
                    }

                    return v;
                }));
        
        /// <summary>
        /// Gets or sets the Value of the NumericSpinner.
        /// </summary>
        public Object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetCurrentValue(ValueProperty, value); }
        }

        #endregion // Value


        #region ValueFormat

        /// <summary>
        /// Identifies the ValueFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueFormatProperty = DependencyProperty.Register(
            "ValueFormat",
            typeof(string),
            typeof(NumericSpinner),
            new UIPropertyMetadata(null, (s, e) => 
                ((NumericSpinner)s).UpdateDisplayFromValue(s.GetValue(ValueProperty))));
        
        /// <summary>
        /// Gets or sets the format string used to format integral numeric values
        /// within the numeric field
        /// </summary>
        public string ValueFormat
        {
            get { return (string)GetValue(ValueFormatProperty); }
            set { SetCurrentValue(ValueFormatProperty, value); }
        }
        
        #endregion // ValueFormat


        #region ValueType

        /// <summary>
        /// Identifies the ValueType dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register(
            "ValueType",
            typeof(Type),
            typeof(NumericSpinner),
            new UIPropertyMetadata(null, null, (s, v) =>
                {
                    Type type = v as Type;
                    // A nullable ValueType is stored as its underlying type, and the control
                    // remembers that null is allowed. _IsNullable is never reset, even if
                    // ValueType is later set to a non-nullable type.
                    if (type != null && type.IsNullable())
                    {
                        ((NumericSpinner)s)._IsNullable = true;
                        return Nullable.GetUnderlyingType(type);
                    }
                    return v;
                }));
        
        /// <summary>
        /// Gets or sets the type of the Value.
        /// </summary>
        public Type ValueType
        {
            get { return (Type)GetValue(ValueTypeProperty); }
            // Unlike the other properties, this setter uses SetValue, which replaces any binding
            // on ValueType.
            set { SetValue(ValueTypeProperty, value); }
        }
        
        #endregion // ValueType


        #endregion // Public Properties

        #region Base Class Overrides

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application 
        /// code or internal processes (such as a rebuilding layout pass) call
        /// ApplyTemplate. In simplest terms, this means the method is called 
        /// just before a UI element displays in an application. For more 
        /// information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _UpButton = GetTemplateChild("UpButton") as RepeatButton;
            _DownButton = GetTemplateChild("DownButton") as RepeatButton;

            if (_UpButton != null)
            {
                // Each template application creates new commands and adds handlers on the parts it
                // finds. Parts that are missing from the template are simply skipped.
                _UpButton.Command = new RelayCommand(IncreaseCommandExecuted, IncreaseCommandCanExecute);
                _UpButton.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(HandleButtonPreviewMouseLeftButtonDown);
                _UpButton.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(HandleButtonMouseLeftButtonUp);
            }

            if (_DownButton != null)
            {
                _DownButton.Command = new RelayCommand(DecreaseCommandExecuted, DecreaseCommandCanExecute);
                _DownButton.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(HandleButtonPreviewMouseLeftButtonDown);
                _DownButton.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(HandleButtonMouseLeftButtonUp);
            }

            _TextBox = GetTemplateChild("TextBox") as TextBox;
            if (_TextBox != null)
            {
                _TextBox.LostFocus += new RoutedEventHandler(HandleTextBoxLostFocus);
                _TextBox.PreviewTextInput += new TextCompositionEventHandler(HandleTextBoxTextInput);
                _TextBox.TextChanged += new TextChangedEventHandler(HandleTextBoxTextChanged);

                // Use value to update display
                UpdateDisplayFromValue(this.Value);                
            }

            // With neither Value nor ValueType known yet, the type is resolved later at
            // ContextIdle, after bindings have had a chance to supply a value.
            if (this.Value == null && this.ValueType == null)
                this.Dispatcher.BeginInvoke(new Action(EnsureValueType), DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Is invoked whenever unhandled KeyDown events reach this element in 
        /// its route.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                // Down from the up button moves focus to the down button. The source may be an
                // element inside the button, so the visual parent chain is searched.
                RepeatButton rb = e.OriginalSource as RepeatButton ?? 
                                   ((DependencyObject)e.OriginalSource).GetVisualParent<RepeatButton>(null, true, false);
                if (rb == _UpButton && _DownButton != null)
                {
                    _DownButton.Focus();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Up)
            {
                RepeatButton rb = e.OriginalSource as RepeatButton ?? 
                                  ((DependencyObject)e.OriginalSource).GetVisualParent<RepeatButton>(null, true, false);
                // Up from the down button moves focus to the up button. Other sources are left for
                // default handling.
                if (rb == _DownButton && _UpButton != null)
                {
                    _UpButton.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Is invoked when an unhandled PreviewGotKeyboardFocusEvent attached 
        /// event reaches an element in its route that is derived from this class.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewGotKeyboardFocus(e);
            
            // Only focus aimed at the control itself is redirected. Focus aimed at its parts
            // passes through.
            if (e.OriginalSource != this || _TextBox == null)
                return;
            
            e.Handled = true;

            // Focus coming to the control goes into the text box. If focus is already within the
            // text box, it moves to the previous element instead, so reverse tab navigation can
            // leave the control.
            if (!_TextBox.IsKeyboardFocusWithin)
                _TextBox.Focus();
            else
                this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
        }

        #endregion

        #region protected

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            RoutedEventArgs e = new RoutedEventArgs(ValueChangedEvent, this);
            RaiseEvent(e);
        }

        #endregion // protected

        #region Private Members

        /// <summary>
        /// The user counts as editing only while focus is inside the text box and neither repeat
        /// button is pressed. A button press can leave focus in the text box, and its value change
        /// must still refresh the display.
        /// </summary>
        private bool IsEditing
        {
            get 
            {
                return _TextBox != null && _TextBox.IsKeyboardFocusWithin &&
                    (_UpButton == null || !_UpButton.IsPressed) &&
                    (_DownButton == null || !_DownButton.IsPressed);
            }
        }

        // Make sure the repeat buttons never get focus
        private void HandleButtonPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((_UpButton != null && _UpButton.IsFocused) || 
                (_DownButton != null && _DownButton.IsFocused))
                return;

            ((ButtonBase)sender).Focusable = false;
            
            if (_TextBox != null)
                _TextBox.Focus();
        }

        private void HandleButtonMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((ButtonBase)sender).Focusable = true;
        }


        // Increases the value of the spinner by the Increment; restricted to Maximum
        private void IncreaseCommandExecuted(object param)
        {
            double v = GetValueAsDouble();
            double i = EnsureIncrement();
            double n = Math.Min(this.Maximum, v + i);
            // Snaps a result within a hundred-thousandth of the increment to zero, so repeated
            // double steps land on 0 instead of a tiny residue. Example: 0.3 stepped down by 0.1
            // three times gives about 2.8e-17, which is below 1e-6 and becomes 0.0.
            if (Math.Abs(n) < 0.00001 * i)
                n = 0.0;
            // The result is converted to ValueType when one is set, otherwise stored as a double.
            this.Value = ValueType != null ? 
                Convert.ChangeType(n, ValueType, CultureInfo.CurrentUICulture) : n;
        }

        private bool IncreaseCommandCanExecute(object param)
        {
            double v = GetValueAsDouble();
            if (double.IsNaN(v))
                return false;

            return !double.IsNaN(v) && v < this.Maximum;
        }


        // Decreasess the value of the spinner by the Increment; restricted to Minimum
        private void DecreaseCommandExecuted(object param)
        {
            double v = GetValueAsDouble();
            double i = EnsureIncrement();
            double n = Math.Max(this.Minimum, v - i);
            // Same snap to zero as the increase step, so stepping down through zero shows 0 rather
            // than a value like -2.8e-17.
            if (Math.Abs(n) < 0.00001 * i)
                n = 0.0;
            this.Value = ValueType != null ?
                Convert.ChangeType(n, ValueType, CultureInfo.CurrentUICulture) : n;
        }

        private bool DecreaseCommandCanExecute(object param)
        {
            double v = GetValueAsDouble();
            if (double.IsNaN(v))
                return false;
            
            return !double.IsNaN(v) && v > Minimum;
        }


        // Since we support coercion, this will return the actual value.
        private double GetValueAsDouble()
        {
            object v = this.Value;
            // A null value counts as 0, so stepping from an empty spinner starts at zero.
            if (v == null)
                return 0.0;
            
            // A value that cannot be converted to double gives NaN, which disables both step
            // commands.
            try { return (double)Convert.ChangeType(v, typeof(double)); }
            catch { return double.NaN; }
        }




        // If user did not specifer an increment either ensure an appropriate value based on
        // the Maximum, Minimum and ValueType or fix the Increment to 1.0.
        private double EnsureIncrement()
        {
            double i = this.Increment;
            if (!double.IsNaN(i))
                return i;

            Type t = this.ValueType;
            if (t != null && t.IsNumericIntegral(true))
            {
                i = 1;
            }
            else 
            {
                // The automatic increment is one two-hundredth of the range, capped at 1. Example:
                // Minimum 0 and Maximum 10 give 10 / 200 = 0.05. With the default infinite bounds
                // the result is infinity, so the Min picks 1.0.
                i = Math.Min(1.0, (this.Maximum - this.Minimum) / 200);
                // A zero-width range (Minimum equal to Maximum) would give a zero step, so it
                // falls back to 1.
                if (i == 0.0)
                    i = 1;
            }
            // The computed step is written back into Increment, so later steps reuse it. It is not
            // recomputed if Minimum, Maximum or ValueType change afterwards.
            return Increment = i;
        }



        private void HandleValueChanged(object newValue)
        {
            // The first numeric value assigned also fixes ValueType when none was set.
            if (this.ValueType == null && newValue != null)
            {
                Type type = newValue.GetType();
                if (type.IsNumeric(true))
                    this.ValueType = newValue.GetType();
            }

            // While the user is typing, the text box is left as typed. Reformatting it on each
            // change would move the caret and undo partial input. The text is formatted again when
            // focus is lost.
            if (!IsEditing)
                UpdateDisplayFromValue(newValue);

            OnValueChanged();
        }

        private void HandleIsTextBoxReadOnlyChanged(bool isTextBoxReadOnly)
        {
            // Leaving read-only mode moves focus into the text box.
            if (!isTextBoxReadOnly && _TextBox != null)
                _TextBox.Focus();
        }

        private void HandleTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateDisplayFromValue(this.Value);
        }

        private void HandleTextBoxTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!this.RejectNonNumericCharacters)
                return;

            // Builds the text as it will read once this input is applied: the selection is removed
            // first, then the new characters go in at the selection start. The check therefore
            // judges the final text, not the text before the keystroke.
            string text = _TextBox.Text;
            if (_TextBox.SelectionLength > 0)
                text = text.Remove(_TextBox.SelectionStart, _TextBox.SelectionLength);
            text = text.Insert(_TextBox.SelectionStart, e.Text);

            if (string.IsNullOrEmpty(text))
                return;

            bool isValid = IsNumericInput(text, this.ValueType, this.ValueFormat);
            // Marking the event handled drops the keystroke, so text that could never become a
            // number is never entered.
            e.Handled = !isValid;
        }

        private static bool IsNumericInput(string fullText, Type numberType, string format)
        {
            if (fullText.IsNumber(numberType, format, true))
                return true;
            
            // Accepts a partial entry that only becomes a number once more digits follow, such as
            // "-", "1." or "1e". Appending "1" lets such an entry pass the parser while the user
            // is still typing.
            if ((fullText + "1").IsNumber(numberType, format, false))
                return true;
            
            // For double, or an unknown type, also accepts any prefix of the invariant-culture
            // spellings of infinity and NaN, so those words can be typed letter by letter.
            if (numberType == typeof(double) || numberType == null)
            {
                double value = double.PositiveInfinity;
                if (value.ToString(CultureInfo.InvariantCulture).StartsWith(fullText))
                    return true;
                value = double.NegativeInfinity;
                if (value.ToString(CultureInfo.InvariantCulture).StartsWith(fullText))
                    return true;
                if (double.NaN.ToString(CultureInfo.InvariantCulture).StartsWith(fullText))
                    return true;
            }
            
            return false;
        }

        private void HandleTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only text typed by the user is pushed into Value. Text written by
            // UpdateDisplayFromValue is ignored, so the two updates do not feed each other.
            if (this.IsEditing)
                UpdateValueFromText(_TextBox.Text);
        }

        private void UpdateValueFromText(string text)
        {
            // Blank text sets Value to null when ValueType was nullable. Otherwise Value is
            // cleared back to its default or binding source.
            if (string.IsNullOrWhiteSpace(text))
            {
                if (_IsNullable)
                    this.Value = null;
                else 
                {
                    BindingExpressionBase be = BindingOperations.GetBindingExpressionBase(this, ValueProperty);
                    if (be != null)
                        be.UpdateTarget();
                    else
                        this.ClearValue(ValueProperty);
                }
            }
            else if (this.NullValueDisplayString != null && text == this.NullValueDisplayString)
            {
                this.Value = null;
            }
            else
            {
                // Text that does not parse leaves Value unchanged rather than clearing it.
                object value = text.ToNumber(this.ValueType, this.ValueFormat);
                if (value != null)
                    this.Value = value;
            }            
        }

        private void UpdateDisplayFromValue(object value)
        {
            if (_TextBox == null)
                return;

            if (value == null)
            {
                // A null value shows NullValueDisplayString unless the user is editing. While
                // editing it shows an empty field, so the placeholder does not have to be deleted
                // first.
                if (!_TextBox.IsKeyboardFocusWithin || this.IsTextBoxReadOnly)
                    _TextBox.Text = this.NullValueDisplayString;
                else
                    _TextBox.Text = string.Empty;
            }
            else if (value.GetType() != this.ValueType)
            {
                _TextBox.Text = value.ToString();
            }
            else
            {
                string format = GetEffectiveValueFormat();
                int caretIndex = _TextBox.CaretIndex;
                // Remembers whether all the text was selected and where the caret was, so
                // replacing the text does not lose the user's selection or caret position.
                bool selectAll = !string.IsNullOrEmpty(_TextBox.Text) && _TextBox.SelectionLength == _TextBox.Text.Length;
                _TextBox.Text = string.IsNullOrWhiteSpace(format)
                    ? value.ToString()
                    : ObjectExtensions.ToString(value, format);
                if (selectAll)
                    _TextBox.SelectAll();
                else if (caretIndex >= 0)
                    _TextBox.CaretIndex = Math.Min(caretIndex, _TextBox.Text.Length);
            }
        }

        private string GetEffectiveValueFormat()
        {
            string format = this.ValueFormat;
            if (string.IsNullOrWhiteSpace(format)
                && (this.ValueType == null || !this.ValueType.IsNumericIntegral(true)))
            {
                // Precision turns into a number format only when ValueFormat is blank and
                // ValueType is unset or not integral. Example: Precision 2 gives "N2".
                int? precision = this.Precision;
                if (precision != null)
                    format = string.Format("N{0}", precision.Value);
            }
            return format;
        }

        private void EnsureValueType()
        {
            if (this.ValueType != null)
                return;

            if (this.Value != null)
                this.ValueType = this.Value.GetType();
            else
            {
                // With Value still null, the type is taken from the property the Value binding
                // points at.
                BindingExpression be = this.GetBindingExpression(ValueProperty);
                if (be != null)
                {
                    PropertyInfo pi = be.GetBoundPropertyInfo();
                    if (pi != null)
                        this.ValueType = pi.PropertyType;
                }
            }
        }

        #endregion // Private Members
    }
}
