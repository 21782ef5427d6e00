/*
 * Abstracts a scrollable control so synchronized scrolling can read its vertical position and
 * range, subscribe to its scroll changes, and recognise the control that raised an event.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Base.Scrolling
{
  public abstract class ScrollingWrapper
  {
    public abstract double VerticalOffset
    {
      get;
    }
    public abstract double ScrollHeight
    {
      get;
    }

    public abstract event ScrollChangedEventHandler ScrollChanged;

    public abstract void ScrollToVerticalOffset(double offset);

    public abstract bool IsAssociated(FrameworkElement element);
  }
}
