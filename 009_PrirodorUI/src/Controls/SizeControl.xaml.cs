/*
 * Formats a byte count as text in the unit chosen through the Display property, with a combo box
 * listing the SizeDisplay values. Setting BytesValue or Display recomputes the read-only Text. The
 * constructor also computes Text once, after the combo box items are filled.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Common;

namespace Prirodor.UI.Controls
{
    public partial class SizeControl : UserControl
    {
        /// <summary>
        /// Defaults to 0, and every change rewrites Text through UpdateText.
        /// </summary>
        public static readonly DependencyProperty BytesValueProperty = DependencyProperty.Register(
            "BytesValue", typeof (int), typeof (SizeControl), new PropertyMetadata(0, (d, e) => ((SizeControl)d).UpdateText()));

        public static readonly DependencyProperty DisplayProperty = DependencyProperty.Register(
            "Display", typeof (SizeDisplay), typeof (SizeControl), new PropertyMetadata(SizeDisplay.Auto, (d, e) => ((SizeControl)d).UpdateText()));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof (string), typeof (SizeControl), new PropertyMetadata(string.Empty));

        /// <summary>
        /// As an int, the largest value is 2147483647 bytes, which shows as about 2.15 in GigaByte.
        /// </summary>
        public int BytesValue
        {
            get { return (int)GetValue(BytesValueProperty); }
            set { SetValue(BytesValueProperty, value); }
        }

        public SizeDisplay Display
        {
            get { return (SizeDisplay)GetValue(DisplayProperty); }
            set { SetValue(DisplayProperty, value); }
        }

        public string Text
        {
            get { return GetValue(TextProperty) as string; }
            private set { SetValue(TextProperty, value); }
        }

        public SizeControl()
        {
            InitializeComponent();

            _displayComboBox.ItemsSource = EnumDescription<SizeDisplay>.Generate(false);

            // Computes the initial Text, because property callbacks run only when a value changes
            // from its default, not for the defaults themselves.
            UpdateText();
        }

        private void UpdateText()
        {
            string text;

            // Units step by 1000, not 1024: 1500000 bytes shows as 1500 in KiloByte and 1.5 in
            // MegaByte. Invariant culture keeps the dot as the decimal separator whatever the
            // user's locale.
            switch (Display)
            {
                case SizeDisplay.Auto:
                    text = TextHelper.ToSizeString(BytesValue);
                    break;

                case SizeDisplay.Byte:
                    text = BytesValue.ToString(CultureInfo.InvariantCulture);
                    break;

                case SizeDisplay.KiloByte:
                    text = (BytesValue / 1000.0).ToString(CultureInfo.InvariantCulture);
                    break;

                case SizeDisplay.MegaByte:
                    text = (BytesValue / 1000000.0).ToString(CultureInfo.InvariantCulture);
                    break;

                case SizeDisplay.GigaByte:
                    text = (BytesValue / 1000000000.0).ToString(CultureInfo.InvariantCulture);
                    break;

                default:
                    // Reached for a Display value not matched by the cases above, and Text keeps
                    // its previous value when this throws.
                    throw new ArgumentOutOfRangeException();
            }

            Text = text;
        }
    }
}
