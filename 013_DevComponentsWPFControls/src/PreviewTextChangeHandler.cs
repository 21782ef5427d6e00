/*
 * Base for handlers asked before text changes, with one overridable method each for text being
 * set, typed input, a key press and a refresh. Every default answers
 * PreviewTextChangeResponse.Default, so subclasses override only what they need. Being a
 * Freezable, it can be cloned through CreateInstanceCore.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    public abstract class PreviewTextChangeHandler : Freezable
    {
        /// <summary>
        /// The default culture is taken once, when the property is registered, not on each read.
        /// </summary>
        public static readonly DependencyProperty CultureProperty = DependencyProperty.Register(
            "Culture", typeof(CultureInfo), typeof(PreviewTextChangeHandler),
            new PropertyMetadata(CultureInfo.CurrentCulture));

        public static readonly DependencyProperty RejectionMessageProperty =
            DependencyProperty.Register("RejectionMessage", typeof(object), typeof(PreviewTextChangeHandler));


        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty); }
            // SetCurrentValue changes the value without replacing a binding or style on the
            // property.
            set { SetCurrentValue(CultureProperty, value); }
        }

        public object RejectionMessage
        {
            get { return GetValue(RejectionMessageProperty); }
            set { SetCurrentValue(RejectionMessageProperty, value); }
        }

        /// <summary>
        /// Holds a response between calls; only code in this assembly can read or set it.
        /// </summary>
        internal PreviewTextChangeResponse ActiveResponse { get; set; }


        public virtual PreviewTextChangeResponse PreviewTextSet(string text) { return PreviewTextChangeResponse.Default; }

        public virtual PreviewTextChangeResponse PreviewTextInput(
            string inputText, string currentText, int caretIndex, int selectionLength)
        {
            return PreviewTextChangeResponse.Default;
        }

        public virtual PreviewTextChangeResponse PreviewKeyPress(
            Key pressedKey, string currentText, int caretIndex, int selectionLength)
        {
            return PreviewTextChangeResponse.Default;
        }

        public virtual PreviewTextChangeResponse Refresh(string currentText, int caretIndex, int selectionLength) { return PreviewTextChangeResponse.Default; }

        /// <summary>
        /// Clones are created from the runtime type, so every subclass needs a public parameterless
        /// constructor.
        /// </summary>
        protected override Freezable CreateInstanceCore() { return (Freezable)Activator.CreateInstance(GetType()); }
    }
}
