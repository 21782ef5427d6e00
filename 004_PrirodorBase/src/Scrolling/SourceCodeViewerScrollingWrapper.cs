/*
 * Adapts a SourceCodeViewer to ScrollingWrapper by forwarding every member straight to the viewer.
 * Offset, scroll height and scroll commands read or drive it directly, and ScrollChanged
 * subscriptions are attached to the viewer's own event, so the viewer appears as the event sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Controls;

namespace Prirodor.Base.Scrolling
{
  public sealed class SourceCodeViewerScrollingWrapper : ScrollingWrapper
  {
    private readonly SourceCodeViewer _control;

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
        return _control.ScrollHeight;
      }
    }

    public override event ScrollChangedEventHandler ScrollChanged
    {
      add
      {
        _control.ScrollChanged+=value;
      }
      remove
      {
        _control.ScrollChanged-=value;
      }
    }

    public SourceCodeViewerScrollingWrapper(SourceCodeViewer control)
    {
      _control=control??throw new ArgumentNullException(nameof(control));
    }

    public override void ScrollToVerticalOffset(double offset)
    {
      _control.ScrollToVerticalOffset(offset);
    }
        
    /// <summary>
    /// Reference comparison that is true only for the wrapped viewer instance, matching the sender
    /// of its scroll events.
    /// </summary>
    public override bool IsAssociated(FrameworkElement element)
    {
      return _control==element;
    }
  }
}
