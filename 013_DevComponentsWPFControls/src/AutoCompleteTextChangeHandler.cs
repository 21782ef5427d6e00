/*
 * Offers autocomplete by answering preview requests with a coerced text that completes the typed
 * text from a list of candidates. PreviewTextInput and the Space key build the text as it would
 * look after the edit. Refresh and Enter reuse the current text. Every active path ends in
 * GetAutoCompleteResponse, which picks the shortest candidate starting with that text. It returns
 * that candidate with the caret after the typed part and the added tail selected, so further
 * typing replaces the suggestion. When the option is Off or no list is set, each request falls
 * back to the base handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    public class AutoCompleteTextChangeHandler : PreviewTextChangeHandler
    {
        /// <summary>
        /// Lets the list be given as one string: "red, green blue" becomes the three items red,
        /// green and blue, because commas and spaces both split and empty pieces are dropped. Any
        /// value that is not a string passes through unchanged.
        /// </summary>
        private static object AutoCompleteListProperty_CoerceValue(DependencyObject s, object v)
        {
            var str = v as string;
            if (str == null)
            {
                return v;
            }
            string[] opt = str.Split(new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            return new List<string>(opt);
        }
        /// <summary>
        /// Shares the property with AdvTextBox but adds the string-splitting coercion for this
        /// owner.
        /// </summary>
        public static readonly DependencyProperty AutoCompleteListProperty = AdvTextBox.AutoCompleteListProperty
            .AddOwner(typeof(AutoCompleteTextChangeHandler), new PropertyMetadata(null, null, AutoCompleteListProperty_CoerceValue));

        public static readonly DependencyProperty AutoCompleteOptionProperty = AdvTextBox.AutoCompleteOptionProperty.AddOwner(typeof(AutoCompleteTextChangeHandler));

        public IEnumerable AutoCompleteList
        {
            get { return (IEnumerable)GetValue(AutoCompleteListProperty); }
            // SetCurrentValue changes the value without replacing a binding or style setter on the
            // property.
            set { SetCurrentValue(AutoCompleteListProperty, value); }
        }

        public AutoCompleteOptions AutoCompleteOption
        {
            get { return (AutoCompleteOptions)GetValue(AutoCompleteOptionProperty); }
            set { SetCurrentValue(AutoCompleteOptionProperty, value); }
        }


        public override PreviewTextChangeResponse PreviewTextInput(
            string inputText, string currentText, int caretIndex, int selectionLength)
        {
            if (AutoCompleteOption == AutoCompleteOptions.Off || AutoCompleteList == null)
            {
                return base.PreviewTextInput(inputText, currentText, caretIndex, selectionLength);
            }
            // Builds the text the box would hold after the input: the selection is removed first,
            // then the input is inserted at the caret. Typing "a" over the selected "x" in "cxt"
            // with caret 1 gives "ct" and then "cat".
            string workingText;
            if (string.IsNullOrEmpty(currentText))
            {
                workingText = inputText;
            }
            else
            {
                workingText = currentText;
                if (selectionLength > 0)
                {
                    workingText = workingText.Remove(caretIndex, selectionLength);
                }
                workingText = workingText.Insert(caretIndex, inputText);
            }
            return GetAutoCompleteResponse(workingText);
        }


        public override PreviewTextChangeResponse PreviewKeyPress(
            Key pressedKey, string currentText, int caretIndex, int selectionLength)
        {
            // Enter with a selection re-runs the match on the full text, selected tail included.
            // "apple" with "ple" selected matches "apple" itself, since no shorter item can start
            // with the whole text; that gives caret 5 and no selection, which accepts the
            // suggestion.
            if (pressedKey == Key.Return && selectionLength != 0)
            {
                // force the suggested text to be accepted
                return Refresh(currentText, caretIndex, selectionLength);
            }
            else if (pressedKey == Key.Space)
            {
                // treat spaces like inputted characters
                return PreviewTextInput(" ", currentText, caretIndex, selectionLength);
            }

            return base.PreviewKeyPress(pressedKey, currentText, caretIndex, selectionLength);
        }


        public override PreviewTextChangeResponse Refresh(string currentText, int caretIndex, int selectionLength)
        {
            if (AutoCompleteOption == AutoCompleteOptions.Off || AutoCompleteList == null)
            {
                return base.Refresh(currentText, caretIndex, selectionLength);
            }
            return GetAutoCompleteResponse(currentText);
        }


        private PreviewTextChangeResponse GetAutoCompleteResponse(string workingText)
        {
            // Empty text gets the default response rather than a suggestion, since every candidate
            // would start with it.
            if (string.IsNullOrEmpty(workingText))
            {
                return PreviewTextChangeResponse.Default;
            }
            IEnumerable autoCompleteList = AutoCompleteList;
            if (autoCompleteList == null)
            {
                return PreviewTextChangeResponse.Default;
            }
            // DontConvertCase makes matching case-sensitive under the current culture; otherwise
            // case is ignored and the returned text takes the candidate's casing.
            var comparison = (AutoCompleteOption & AutoCompleteOptions.DontConvertCase) == AutoCompleteOptions.DontConvertCase ?
                    StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

            // Keeps the shortest matching candidate; on equal length the first one found stays,
            // because only a strictly shorter one replaces it. "ap" against apricot and apple
            // gives apple.
            string min = null;
            foreach (object item in autoCompleteList.Cast<object>())
            {
                // Convert.ToString turns a null item into an empty string, which never starts with
                // the non-empty working text.
                string s = Convert.ToString(item);
                if (s.StartsWith(workingText, comparison))
                {
                    if (min == null)
                    {
                        min = s;
                    }
                    else if (s.Length < min.Length)
                    {
                        min = s;
                    }
                }
            }

            if (min != null)
            {
                // "ap" matched to "apple" gives Text "apple", caret 2 and selection 3, so the
                // suggested "ple" is selected.
                return new PreviewTextChangeResponse(
                    PreviewTextChangeAction.Coerce, 
                    new CoerceTextInfo()
                    {
                        Text = min, 
                        CaretIndex = workingText.Length, 
                        SelectionLength = min.Length - workingText.Length
                    });
            }
            else if ((AutoCompleteOption & AutoCompleteOptions.ReadOnly) == AutoCompleteOptions.ReadOnly && 
                AutoCompleteList.HasItems())
            {
                // With ReadOnly set and a list reporting items, text that starts no candidate is
                // rejected and a message requested; an empty list lets any text through.
                return new PreviewTextChangeResponse(PreviewTextChangeAction.Reject)
                {
                    ShowMessage = true
                };
            }
            else
            {
                return PreviewTextChangeResponse.Default;
            }
        }
    }
}
