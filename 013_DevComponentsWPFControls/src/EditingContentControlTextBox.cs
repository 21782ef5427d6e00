using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a specialized <see cref="TextBox" /> that is used when the <see cref="ColumnDefinition.EditingCellTemplate" /> is not defined.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EditingContentControlTextBox : TextBox
    {
        #region Private Fields

        private bool _SpecialHandled;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EditingContentControlTextBox"/>
        /// </summary>
        public EditingContentControlTextBox()
        {
            // Registered with handledEventsToo so it still runs after TextBox handles arrow keys
            // itself.
            AddHandler(KeyDownEvent, new KeyEventHandler(HandleKeyDown), true);
        }


        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.MouseDown"/> event reaches this element.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.IsReadOnly) // try to prevent double-click from selecting the entire text
            {
                // Leaving the event unhandled in read-only mode lets the cell or grid react to the
                // click.
                e.Handled = false;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Arrow keys are left to the text box while text is selected or directional navigation
            // is configured.
            if (SelectionLength > 0 || KeyboardNavigation.GetDirectionalNavigation(this) != KeyboardNavigationMode.None)
            {
                return;
            }

            // Reset before each key so a flag from an earlier key cannot leak into this one.
            _SpecialHandled = false;
            switch (e.Key)
            {
                case Key.Down:
                    // Down leaves the box only from the last line; a single-line box always passes
                    // it on.
                    if (LineCount != 1 && GetLineIndexFromCharacterIndex(SelectionStart) != (LineCount - 1))
                    {
                        break;
                    }

                    _SpecialHandled = true;
                    break;

                case Key.Up:
                    if (LineCount != 1 && GetLineIndexFromCharacterIndex(SelectionStart) != 0)
                    {
                        break;
                    }

                    _SpecialHandled = true;
                    break;

                case Key.Left:
                    // Left passes on only at the start of the text.
                    _SpecialHandled = SelectionStart == 0;
                    break;

                case Key.Right:
                    // Right passes on only at the end of the text.
                    _SpecialHandled = Text == null || SelectionStart == Text.Length;
                    break;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the control handles scrolling.
        /// </summary>
        protected override bool HandlesScrolling
        {
            get
            {
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Runs after TextBox marks arrow keys handled; clearing Handled lets the key bubble to the
        /// grid for cell navigation.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (!_SpecialHandled)
            {
                return;
            }

            _SpecialHandled = false;
            e.Handled = false;
        }
    }
}
