/*
 * Adapts a TextBox to ScrollingWrapper. The offset and scroll commands go to the TextBox itself,
 * and scroll events are its routed ScrollViewer.ScrollChanged events. The scroll range comes from
 * the ScrollViewer found in its visual tree when the wrapper is built.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common.WPF;

namespace Prirodor.Base.Scrolling
{
  public sealed class TextBoxScrollingWrapper : ScrollingWrapper
  {
    private readonly TextBox _control;
    private readonly ScrollViewer _viewer;

    public override double VerticalOffset
    {
      get
      {
        return _control.VerticalOffset;
      }
    }
    public override double ScrollHeight
    {
      get
      {
        // Gives zero when no ScrollViewer was found at construction.
        return _viewer?.ScrollableHeight??0;
      }
    }

    public override event ScrollChangedEventHandler ScrollChanged
    {
      add
      {
        _control.AddHandler(ScrollViewer.ScrollChangedEvent,value);
      }
      remove
      {
        _control.RemoveHandler(ScrollViewer.ScrollChangedEvent,value);
      }
    }

    public TextBoxScrollingWrapper(TextBox control)
    {
      _control=control??throw new ArgumentNullException(nameof(control));
      // The search runs only once, so a ScrollViewer that appears in the visual tree later is not
      // picked up.
      _viewer=WpfHelper.FindVisualChild<ScrollViewer>(_control);
    }

    public override void ScrollToVerticalOffset(double offset)
    {
      _control.ScrollToVerticalOffset(offset);
    }

    public override bool IsAssociated(FrameworkElement element)
    {
      return _control==element;
    }
  }
}
