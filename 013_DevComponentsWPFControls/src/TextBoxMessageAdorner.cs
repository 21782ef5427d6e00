/*
 * Shows a message under a TextBox's caret and removes it as soon as the text or keyboard focus
 * changes. The handlers are attached on Loaded and removed on Unloaded, so they run only while the
 * message is shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
  public class TextBoxMessageAdorner : MessageAdorner
  {
    public TextBoxMessageAdorner( TextBox adornedElement, DataTemplate messageTemplate )
      : base( adornedElement, messageTemplate )
    {
      this.Loaded += ( s, e ) =>
      {
        ( ( TextBox ) this.AdornedElement ).TextChanged += TextBox_TextChanged;
        this.AdornedElement.IsKeyboardFocusWithinChanged += TextBox_IsKeyboardFocusWithinChanged;
      };

      this.Unloaded += ( s, e ) =>
      {
        ( ( TextBox ) this.AdornedElement ).TextChanged -= TextBox_TextChanged;
        this.AdornedElement.IsKeyboardFocusWithinChanged -= TextBox_IsKeyboardFocusWithinChanged;
      };
    }

    public override Point Offset
    {
      get
      {
        var textbox = ( TextBox ) this.AdornedElement;
        var caretLocationInTextBox = textbox.GetRectFromCharacterIndex( textbox.CaretIndex, false );
        var bottomLeftLocationInTextBox = new Point( 0, caretLocationInTextBox.Bottom );
        var xCaretLocationInTextBoxBeforeAdjustment = caretLocationInTextBox.Left;
        double adjustedPointerxInTextbox = xCaretLocationInTextBoxBeforeAdjustment;
        // Normally the message starts at X 0 and its pointer is at the caret. If the caret lies
        // past the message width minus 10, the message shifts left so that the point 10 from its
        // right end sits at the caret. For example, width 200 and caret X 250 give message X 60
        // and pointer 190.
        if( this.VisualChild.RenderSize.Width - 10 < xCaretLocationInTextBoxBeforeAdjustment )
        {
          bottomLeftLocationInTextBox.X = ( xCaretLocationInTextBoxBeforeAdjustment - this.VisualChild.RenderSize.Width ) + 10;
          adjustedPointerxInTextbox = this.VisualChild.RenderSize.Width - 10;
        }

        var ensureInWindowBound = this.EnsureWithinWindowBounds( textbox, bottomLeftLocationInTextBox );
        //established messageleft and pointerleft
        this.VisualChild.Tag = ( ensureInWindowBound.Y < 0 ? null : ( object ) ( adjustedPointerxInTextbox + ( bottomLeftLocationInTextBox.X - ensureInWindowBound.X ) ) );
        return ensureInWindowBound;
      }
    }

    private void TextBox_TextChanged( object sender, TextChangedEventArgs e )
    {
      this.Detach();
    }

    private void TextBox_IsKeyboardFocusWithinChanged( object sender, DependencyPropertyChangedEventArgs e )
    {
      this.Detach();
    }
  }
}
