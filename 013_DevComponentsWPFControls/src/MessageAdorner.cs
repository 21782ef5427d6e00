/*
 * Shows a message over an element in its adorner layer, then fades it out and removes it. Show
 * wraps a message that is not an element in a ContentPresenter using the template and adds the
 * adorner to the layer. It then starts a storyboard that waits Duration, fades opacity from 1 to 0
 * over 0.35 s, and calls Detach. Calling Show again while loaded swaps the content and restarts
 * that timer. Offset is applied through GetDesiredTransform, and EnsureWithinWindowBounds helps
 * subclasses keep the message inside the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DevComponents.WPF.Controls
{
  public class MessageAdorner : Adorner
  {
    /// <summary>
    /// Built on the first Show and reused afterwards; reset to null on unload.
    /// </summary>
    private Storyboard _storyboard;
    private readonly DataTemplate _messageTemplate;

    public MessageAdorner( UIElement adornedElement )
      : base( adornedElement )
    {
      this.Duration = TimeSpan.FromSeconds( 4.5 );
      // Hit testing is off so clicks reach the element underneath.
      this.IsHitTestVisible = false;

      // When the Adorner is removed from the adorner layer, dispose of it
      Unloaded += ( s, e ) =>
        {
          // Releasing the child and storyboard on unload lets a later Show build fresh ones.
          RemoveLogicalChild( this.VisualChild );
          this.VisualChild = null;
          if( _storyboard != null )
          {
            _storyboard.Remove();
            _storyboard = null;
          }
        };
    }

    public MessageAdorner( UIElement adornedElement, DataTemplate messageTemplate )
      : this( adornedElement )
    {
      _messageTemplate = messageTemplate;
    }

    public virtual Point Offset
    {
      get;
      set;
    }

    public TimeSpan Duration
    {
      get;
      set;
    }

    protected FrameworkElement VisualChild
    {
      get;
      set;
    }

    public void Show( object message )
    {
      // When the adorner is not in the layer, Show builds the child and adds it. If no layer is
      // found, nothing is shown and no timer starts.
      if( !this.IsLoaded )
      {
        // Show Adorner
        var layer = AdornerLayer.GetAdornerLayer( this.AdornedElement );
        if( layer == null )
          return;
        var frameworkElement = message as FrameworkElement;
        if( frameworkElement == null )
        {
          frameworkElement = new ContentPresenter()
          {
            ContentTemplate = _messageTemplate,
            Content = message
          };
          this.AddLogicalChild( frameworkElement );
        }
        this.VisualChild = frameworkElement;
        layer.Add( this );
      }
      else
      {
        // Update the visual
        var presenter = this.VisualChild as ContentPresenter;
        if( presenter != null )
          presenter.Content = message;
      }

      // Duration is read only when the storyboard is built, so changing it after the first Show
      // has no effect.
      if( _storyboard == null )
      {
        _storyboard = this.CreateAnimation();
        _storyboard.Completed += ( s, e ) => this.Detach();
      }
      else
      {
        // Stopping and beginning again restarts the wait, so each message stays for the full
        // Duration.
        _storyboard.Stop();
      }
      _storyboard.Begin();
    }

    public virtual void Detach()
    {
      var layer = AdornerLayer.GetAdornerLayer( this.AdornedElement );
      if( layer != null )
      {
        layer.Remove( this );
      }
    }

    protected virtual Storyboard CreateAnimation()
    {
      var animation = new DoubleAnimation( 1, 0, new Duration( TimeSpan.FromSeconds( 0.35 ) ) )
      {
        BeginTime = this.Duration
      };
      Storyboard.SetTarget( animation, this );
      Storyboard.SetTargetProperty( animation, new PropertyPath( Adorner.OpacityProperty ) );
      // FillBehavior.Stop drops the animated opacity once the storyboard finishes; Completed has
      // already removed the adorner by then.
      var storyboard = new Storyboard()
      {
        FillBehavior = FillBehavior.Stop,
      };
      storyboard.Children.Add( animation );
      return storyboard;
    }

    protected virtual Point EnsureWithinWindowBounds( UIElement element, Point proposedOffset )
    {
      var window = Window.GetWindow( element );
      if( window == null )
        return proposedOffset;
      var root = VisualTreeExtensions.GetFirstDescendent<UIElement>( window, null );
      if( root == null )
        return proposedOffset;
      var xoffset = proposedOffset.X;
      var yoffset = proposedOffset.Y;
      var bottomLeftLocationInWindow = element.TranslatePoint( proposedOffset, root );
      // Example: root 800 wide, message 300 wide, proposed point at X 600 in the window. Since 900
      // > 800, X moves left by 102, leaving 2 spare.
      if( bottomLeftLocationInWindow.X + this.VisualChild.RenderSize.Width > root.RenderSize.Width )
      {
        xoffset = proposedOffset.X - ( bottomLeftLocationInWindow.X + this.VisualChild.RenderSize.Width - root.RenderSize.Width + 2 );
      }
      // If the message would run past the bottom, it is placed above the element instead, with its
      // bottom 2 above the element's top.
      if( bottomLeftLocationInWindow.Y + this.VisualChild.RenderSize.Height > root.RenderSize.Height )
      {
        yoffset = -this.VisualChild.RenderSize.Height - 2;
      }
      return new Point( xoffset, yoffset );
    }

    // Overrides
    protected override Visual GetVisualChild( int index )
    {
      return this.VisualChild;
    }

    protected override int VisualChildrenCount
    {
      get
      {
        return 1;
      }
    }

    protected override Size MeasureOverride( Size constraint )
    {
      this.VisualChild.Measure( constraint );
      return this.VisualChild.DesiredSize;
    }

    protected override Size ArrangeOverride( Size finalSize )
    {
      this.VisualChild.Arrange( new Rect( finalSize ) );
      return finalSize;
    }

    /// <summary>
    /// Offset is read each time the layer asks for the transform, so subclasses can compute it
    /// live.
    /// </summary>
    public override GeneralTransform GetDesiredTransform( GeneralTransform transform )
    {
      return new GeneralTransformGroup() 
      {         
        Children =
        {
          base.GetDesiredTransform( transform ),
          new TranslateTransform()
          {
            X = this.Offset.X,
            Y = this.Offset.Y
          }
        }
      };
    }
  }
}
