using System.ComponentModel;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Keeps the text of a text box to a mask (the MaskedTextProvider mask language, e.g.
    /// "000-0000"): typed or set text that does not fit the mask is rejected.
    /// </summary>
    public class MaskedTextChangeHandler : PreviewTextChangeHandler
    {
        #region Mask

        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(MaskedTextChangeHandler), new PropertyMetadata(null));

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetCurrentValue(MaskProperty, value); }
        }

        #endregion

        public override PreviewTextChangeResponse PreviewTextInput(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            if (string.IsNullOrEmpty(Mask))
                return base.PreviewTextInput(inputText, currentText, caretIndex, selectionLength);

            var provider = CreateProvider(currentText);
            int testPosition;
            MaskedTextResultHint hint;
            // The selection is replaced by the input; with no selection the input overwrites the
            // positions from the caret on, as in a masked edit box.
            bool ok = selectionLength > 0
                ? provider.Replace(inputText, caretIndex, caretIndex + selectionLength - 1, out testPosition, out hint)
                : provider.Replace(inputText, caretIndex, out testPosition, out hint);
            if (!ok)
                return new PreviewTextChangeResponse(PreviewTextChangeAction.Reject);

            return new PreviewTextChangeResponse(PreviewTextChangeAction.Coerce,
                new CoerceTextInfo { Text = provider.ToDisplayString(), CaretIndex = testPosition + 1, SelectionLength = 0 });
        }

        public override PreviewTextChangeResponse PreviewTextSet(string text)
        {
            if (string.IsNullOrEmpty(Mask))
                return base.PreviewTextSet(text);

            var provider = new MaskedTextProvider(Mask, Culture);
            if (!string.IsNullOrEmpty(text) && !provider.Set(text))
                return new PreviewTextChangeResponse(PreviewTextChangeAction.Reject);

            return new PreviewTextChangeResponse(PreviewTextChangeAction.Coerce, new CoerceTextInfo { Text = provider.ToDisplayString() });
        }

        public override PreviewTextChangeResponse Refresh(string currentText, int caretIndex, int selectionLength)
        {
            if (string.IsNullOrEmpty(Mask))
                return base.Refresh(currentText, caretIndex, selectionLength);

            return new PreviewTextChangeResponse(PreviewTextChangeAction.Coerce,
                new CoerceTextInfo { Text = CreateProvider(currentText).ToDisplayString(), CaretIndex = caretIndex, SelectionLength = selectionLength });
        }

        /// <summary>
        /// Text that no longer fits the mask (for example after the mask changed) starts empty.
        /// </summary>
        private MaskedTextProvider CreateProvider(string currentText)
        {
            var provider = new MaskedTextProvider(Mask, Culture);
            if (!string.IsNullOrEmpty(currentText) && !provider.Set(currentText))
                provider.Clear();
            return provider;
        }
    }
}
