/*
 * Holds, as dependency properties, the settings a preview text-change handler can validate typed
 * text against: sets of invalid and valid characters, invalid strings, accepted number styles and
 * a flag for rejecting non-numeric characters. It adds a static test that treats a string as
 * numeric when it parses as a double, either as it stands or once a single zero is appended.
 */
using System.Globalization;
using System.Windows;
using System.Collections.Generic;

#pragma warning disable 1591

namespace DevComponents.WPF.Controls
{
    public class ValidatingTextChangeHandler: PreviewTextChangeHandler
    {
        #region Public properties

        #region InvalidCharacters

        /// <summary>
        /// Defaults to null, so no characters are given until one is set.
        /// </summary>
        public static readonly DependencyProperty InvalidCharactersProperty =
            DependencyProperty.Register("InvalidCharacters", typeof(IEnumerable<char>), 
            typeof(ValidatingTextChangeHandler), new PropertyMetadata(null));

        public IEnumerable<char> InvalidCharacters
        {
            get { return (IEnumerable<char>)GetValue(InvalidCharactersProperty); }
            // SetCurrentValue changes the effective value but keeps any binding or style on the
            // property, so assigning from code does not cut a XAML binding; the other setters do
            // the same.
            set { SetCurrentValue(InvalidCharactersProperty, value); }
        }

        #endregion

        #region InvalidStrings

        public static readonly DependencyProperty InvalidStringsProperty =
            DependencyProperty.Register("InvalidStrings", typeof(IEnumerable<string>), 
            typeof(ValidatingTextChangeHandler), new PropertyMetadata(null));

        public IEnumerable<string> InvalidStrings
        {
            get { return (IEnumerable<string>)GetValue(InvalidStringsProperty); }
            set { SetCurrentValue(InvalidStringsProperty, value); }
        }

        #endregion

        #region ValidNumberStyles

        /// <summary>
        /// The default, NumberStyles.Number, allows surrounding white space, a leading or trailing
        /// sign, a decimal point and group separators, but no exponent or currency symbol.
        /// </summary>
        public static readonly DependencyProperty ValidNumberStylesProperty =
            DependencyProperty.Register("ValidNumberStyles", typeof(NumberStyles), 
            typeof(ValidatingTextChangeHandler), new PropertyMetadata(NumberStyles.Number));

        public NumberStyles ValidNumberStyles
        {
            get { return (NumberStyles)GetValue(ValidNumberStylesProperty); }
            set { SetCurrentValue(ValidNumberStylesProperty, value); }
        }

        #endregion

        #region RejectNonNumericCharacters

        public static readonly DependencyProperty RejectNonNumericCharactersProperty =
            DependencyProperty.Register("RejectNonNumericCharacters", typeof(bool), 
            typeof(ValidatingTextChangeHandler), new PropertyMetadata(false));

        public bool RejectNonNumericCharacters
        {
            get { return (bool)GetValue(RejectNonNumericCharactersProperty); }
            set { SetCurrentValue(RejectNonNumericCharactersProperty, value); }
        }

        #endregion

        #region ValidCharacters

        public static readonly DependencyProperty ValidCharactersProperty =
            DependencyProperty.Register("ValidCharacters", typeof(IEnumerable<char>), 
            typeof(ValidatingTextChangeHandler), new PropertyMetadata(null));

        public IEnumerable<char> ValidCharacters
        {
            get { return (IEnumerable<char>)GetValue(ValidCharactersProperty); }
            set { SetCurrentValue(ValidCharactersProperty, value); }
        }

        #endregion

        #endregion

        #region Public methods

        /// <summary>
        /// Incomplete entries pass through the second parse: "-" fails alone but "-0" parses, and
        /// an empty string becomes "0" and counts as numeric.
        /// </summary>
        public static bool IsNumeric(string str, NumberStyles style, CultureInfo culture)
        {
            double parsed;
            // The parsed value is thrown away, and the second parse runs only when the first
            // fails.
            return double.TryParse(str, style, culture, out parsed) ||
                   double.TryParse(str + "0", style, culture, out parsed);
        }

        #endregion
    }
}
