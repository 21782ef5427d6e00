// Stand-in for the DevComponents WPF editors (DevComponents.WpfEditors): the base of the numeric
// inputs. A text box whose text shows the value through DisplayFormat; typed text is read back
// into the value, the Up and Down keys step it by the increment, and the text is formatted again
// when the box loses the keyboard focus.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevComponents.WpfEditors
{
    public abstract class InputNumericControl : TextBox
    {
        public static readonly DependencyProperty DisplayFormatProperty =
            DependencyProperty.Register(nameof(DisplayFormat), typeof(string), typeof(InputNumericControl),
                new PropertyMetadata(null, (d, e) => ((InputNumericControl)d).UpdateText()));

        private bool _updating;

        /// <summary>
        /// A composite format such as "{0}D", or a numeric format string such as "N2".
        /// </summary>
        public string DisplayFormat
        {
            get { return (string)GetValue(DisplayFormatProperty); }
            set { SetValue(DisplayFormatProperty, value); }
        }

        public void FocusInput()
        {
            Focus();
            SelectAll();
        }

        /// <summary>
        /// The value as an IFormattable, or null when there is none.
        /// </summary>
        protected abstract IFormattable GetFormattableValue();

        /// <summary>
        /// Reads the number at the start of text into the value; text with no number clears it.
        /// </summary>
        protected abstract void SetValueFromText(string text);

        protected abstract void Step(int direction);

        protected void UpdateText()
        {
            if (_updating)
                return;

            _updating = true;
            try
            {
                IFormattable value = GetFormattableValue();
                string format = DisplayFormat;
                if (value == null)
                    Text = string.Empty;
                else if (string.IsNullOrEmpty(format))
                    Text = value.ToString(null, CultureInfo.CurrentCulture);
                else if (format.Contains("{"))
                    Text = string.Format(CultureInfo.CurrentCulture, format, value);
                else
                    Text = value.ToString(format, CultureInfo.CurrentCulture);
            }
            finally
            {
                _updating = false;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            if (_updating)
                return;

            _updating = true;
            try
            {
                SetValueFromText(Text);
            }
            finally
            {
                _updating = false;
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            UpdateText();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                Step(e.Key == Key.Up ? 1 : -1);
                UpdateText();
                e.Handled = true;
                return;
            }

            base.OnPreviewKeyDown(e);
        }
    }
}
