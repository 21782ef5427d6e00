using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Group multiple PreviewTextChangeHandlers to behave as one.
    /// </summary>
    [ContentProperty("Handlers")]
    public class PreviewTextChangeHandlerGroup : PreviewTextChangeHandler
    {
        private readonly List<PreviewTextChangeHandler> _Handlers = new List<PreviewTextChangeHandler>();

        public List<PreviewTextChangeHandler> Handlers
        {
            get { return _Handlers; }
        }

        /// <summary>
        /// Handlers run in list order, and each one sees the text, caret and selection as coerced
        /// by the ones before it. The first Reject stops the chain, and the last non-Default response
        /// is what gets returned.
        /// </summary>
        public override PreviewTextChangeResponse PreviewKeyPress(Key pressedKey, string currentText, int caretIndex, int selectionLength)
        {
            PreviewTextChangeResponse res = PreviewTextChangeResponse.Default;

            foreach (PreviewTextChangeHandler h in Handlers)
            {
                PreviewTextChangeResponse hr = h.PreviewKeyPress(pressedKey, currentText, caretIndex, selectionLength);
                res = hr.Action != PreviewTextChangeAction.Default ? hr : res;
                if (res.Action == PreviewTextChangeAction.Reject)
                {
                    break;
                }
                if (res.Action != PreviewTextChangeAction.Default)
                {
                    // A Coerce response must carry CoerceTextInfo; a null value throws here. A
                    // null caret or selection keeps the previous value.
                    currentText = res.CoerceTextInfo.Text;
                    caretIndex = res.CoerceTextInfo.CaretIndex ?? caretIndex;
                    selectionLength = res.CoerceTextInfo.SelectionLength ?? selectionLength;
                }
            }

            // Returns the last non-Default response, so a later Default does not hide an earlier
            // Coerce from the caller.
            return res;
        }

        public override PreviewTextChangeResponse PreviewTextSet(string text)
        {
            PreviewTextChangeResponse res = PreviewTextChangeResponse.Default;

            foreach (PreviewTextChangeHandler h in Handlers)
            {
                PreviewTextChangeResponse hr = h.PreviewTextSet(text);
                res = hr.Action != PreviewTextChangeAction.Default ? hr : res;
                if (res.Action == PreviewTextChangeAction.Reject)
                {
                    break;
                }
                if (res.Action != PreviewTextChangeAction.Default)
                {
                    // Only the text flows on to the next handler; caret and selection play no part
                    // in a programmatic set.
                    text = res.CoerceTextInfo.Text;
                }
            }

            return res;
        }

        public override PreviewTextChangeResponse PreviewTextInput(string inputText, string currentText, int caretIndex, int selectionLength)
        {
            PreviewTextChangeResponse res = PreviewTextChangeResponse.Default;

            foreach (PreviewTextChangeHandler h in Handlers)
            {
                // Each handler receives the same inputText; only the current text, caret and
                // selection carry forward from earlier coercions.
                PreviewTextChangeResponse hr = h.PreviewTextInput(inputText, currentText, caretIndex, selectionLength);
                res = hr.Action != PreviewTextChangeAction.Default ? hr : res;
                if (res.Action == PreviewTextChangeAction.Reject)
                {
                    break;
                }
                if (res.Action != PreviewTextChangeAction.Default)
                {
                    currentText = res.CoerceTextInfo.Text;
                    caretIndex = res.CoerceTextInfo.CaretIndex ?? caretIndex;
                    selectionLength = res.CoerceTextInfo.SelectionLength ?? selectionLength;
                }
            }

            return res;
        }

        public override PreviewTextChangeResponse Refresh(string currentText, int caretIndex, int selectionLength)
        {
            PreviewTextChangeResponse res = PreviewTextChangeResponse.Default;

            foreach (PreviewTextChangeHandler h in Handlers)
            {
                PreviewTextChangeResponse hr = h.Refresh(currentText, caretIndex, selectionLength);
                res = hr.Action != PreviewTextChangeAction.Default ? hr : res;
                if (res.Action == PreviewTextChangeAction.Reject)
                {
                    break;
                }
                if (res.Action != PreviewTextChangeAction.Default)
                {
                    currentText = res.CoerceTextInfo.Text;
                    caretIndex = res.CoerceTextInfo.CaretIndex ?? caretIndex;
                    selectionLength = res.CoerceTextInfo.SelectionLength ?? selectionLength;
                }
            }

            return res;
        }

    }

    /// <summary>
    /// Encapsulates information used to coerce text.
    /// </summary>
    public class CoerceTextInfo
    {
        /// <summary>
        /// Text to use to coerce text.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// New selection length.
        /// </summary>
        public int? SelectionLength { get; set; }

        /// <summary>
        /// New caret index.
        /// </summary>
        public int? CaretIndex { get; set; }
    }

    /// <summary>
    /// Represents the enumerator values for the PreviewTextChanged behavior
    /// </summary>
    public enum PreviewTextChangeAction
    {
        /// <summary>
        /// Default value, let DoubleUpDown handle it internally
        /// </summary>
        Default,
        /// <summary>
        /// The Handle sets a new value, but it can still be further filtered, rejected or coerced
        /// </summary>
        Coerce,
        /// <summary>
        /// Reject the value entered
        /// </summary>
        Reject
    }

    /// <summary>
    /// Encapsulates the response of the PreviewTextChanged behavior
    /// </summary>
    public class PreviewTextChangeResponse
    {
        private static PreviewTextChangeResponse _Default;

        public static PreviewTextChangeResponse Default
        {
            // A single shared instance; its properties are settable, so changing it would affect
            // every caller that receives Default.
            get { return _Default ?? (_Default = new PreviewTextChangeResponse(PreviewTextChangeAction.Default)); }
        }

        /// <summary>
        /// Defaults to true, so a message is shown unless ShowMessage is turned off.
        /// </summary>
        private bool _ShowMessage = true;

        public PreviewTextChangeResponse(PreviewTextChangeAction action)
        {
            Action = action;
        }

        public PreviewTextChangeResponse(PreviewTextChangeAction action, CoerceTextInfo coerceTextTextInfo)
            : this(action)
        {
            CoerceTextInfo = coerceTextTextInfo;
        }

        /// <summary>
        /// The action the DoubleUpDown performs. If set to Reject, the value will be rejected, if set to Coerce the new value will be applied, 
        /// but it can be further filtered, but if set to Default, the UpDown will handle the entered value
        /// </summary>
        public PreviewTextChangeAction Action { set; get; }

        /// <summary>
        /// The text the DoubleUpDown will use instead of original entered value if the Action is set to Coerce.
        /// </summary>
        public CoerceTextInfo CoerceTextInfo { set; get; }

        /// <summary>
        /// The Message parameter will be displayed with MessageBox.Show
        /// </summary>
        public object Message { set; get; }

        /// <summary>
        /// By default message is displayed as a convenience
        /// If you set, that the message should not be shown set this to false
        /// </summary>
        public bool ShowMessage
        {
            get { return _ShowMessage; }
            set { _ShowMessage = value; }
        }
    }

}
