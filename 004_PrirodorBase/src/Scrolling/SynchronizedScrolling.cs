/*
 * Keeps two scrollable views at the same relative vertical position. The constructor attaches one
 * handler to both wrappers. When either view scrolls, its offset is turned into a fraction of its
 * scroll height, and the other view is scrolled to that same fraction. A suspended flag, set while
 * that programmatic scroll runs, makes the handler ignore events in the meantime. Dispose detaches
 * both handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;

namespace Prirodor.Base.Scrolling
{
  public sealed class SynchronizedScrolling : IDisposable
  {
    private bool _disposed;
    private bool _suspended;

    private readonly ScrollingWrapper _viewerA;
    private readonly ScrollingWrapper _viewerB;

    public bool Disposed
    {
      get
      {
        return _disposed;
      }
    }

    public SynchronizedScrolling(ScrollingWrapper viewerA,ScrollingWrapper viewerB)
    {
      _viewerA=viewerA??throw new ArgumentNullException(nameof(viewerA));
      _viewerA.ScrollChanged+=OnScrollChanged;
            
      _viewerB=viewerB??throw new ArgumentNullException(nameof(viewerB));
      _viewerB.ScrollChanged+=OnScrollChanged;
    }
    ~SynchronizedScrolling()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void OnScrollChanged(object sender,ScrollChangedEventArgs e)
    {
      if(_suspended)
        return;
                        
      var sourceViewer=(FrameworkElement)sender;
                        
      var oldScrolled=FindWrapper(sourceViewer);
      // For example, offset 50 of height 200 gives 0.25, and a partner with height 400 is then
      // scrolled to 100.
      var scrollpos=oldScrolled.VerticalOffset / oldScrolled.ScrollHeight;

      // When both offset and height are zero the ratio is NaN, and the partner is left where it
      // is.
      if(double.IsNaN(scrollpos))return;

      // SetSuspended is handed to Suspend around the partner's scroll, and the _suspended check at
      // the top of this handler then drops any incoming event.
      using(new Suspend(SetSuspended))
      {
        var newScrolled=GetOther(oldScrolled);

        var offset=newScrolled.ScrollHeight*scrollpos;
                            
        newScrolled.ScrollToVerticalOffset(offset);
      }
    }

    private ScrollingWrapper FindWrapper(FrameworkElement element)
    {
      if(_viewerA.IsAssociated(element))
        return _viewerA;
      if(_viewerB.IsAssociated(element))
        return _viewerB;
      return null;
    }
    private ScrollingWrapper GetOther(ScrollingWrapper wrapper)
    {
      // Returns the partner. _viewerB, or any other wrapper, maps to _viewerA, and _viewerA maps
      // to _viewerB.
      if(wrapper!=_viewerA)
        return _viewerA;
      return _viewerB;
    }

    private void Dispose(bool disposing)
    {
      if(!_disposed)
      {
        // Unsubscribing touches other managed objects, so it runs only from Dispose(), never from
        // the finalizer.
        if(disposing)
        {
          _viewerA.ScrollChanged-=OnScrollChanged;
          _viewerB.ScrollChanged-=OnScrollChanged;
        }
        _disposed=true;
      }
    }

    private void SetSuspended(bool suspended)
    {
      _suspended=suspended;
    }
  }
}
