using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Exposes a DragDropAdorner which acts as a base implementation for all adorners that can be used to
    /// provide visual feedback in drag-and-drop scenarios.
    /// </summary>
    public abstract class DragDropAdorner : Adorner, IDragDropAdorner
    {
        protected DragDropAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Hit testing is off so the adorner never covers the drop target under the cursor and
            // never takes drag events itself.
            IsHitTestVisible = false;

            // If the adorner layer of the adorned element cannot be found right away,
            // try again through the Dispatcher.

            if (!SetAdornerLayer(adornedElement))            
                Dispatcher.Invoke(new Func<UIElement,bool>(SetAdornerLayer), adornedElement);            
        }

        /// <summary>
        /// The position on the surface of the adorned element where this adorner should be rendered.
        /// </summary>
        protected Point Position { get; set; }
        /// <summary>
        /// The AdornerLayer where the adorner is placed
        /// </summary>
        protected AdornerLayer AdornerLayer { get; private set; }


        public Point PositionOffset { get; set; }
        /// <summary>
        /// Removes the adorner from it's current adorner layer.
        /// </summary>
        public void Detach()
        {
            if (AdornerLayer != null)
                AdornerLayer.Remove(this);
        }

        /// <summary>
        /// Sets the position of the adorner and updates the adorner layer.
        /// </summary>
        public virtual void SetPosition(Point position)
        {            
            this.Position = position;
            if (AdornerLayer != null)
                AdornerLayer.Update(AdornedElement);
        }

        protected override Visual GetVisualChild(int index)
        {
            // There is exactly one child, so the index is ignored.
            return VisualChild;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            if (VisualChild != null)
            {
                VisualChild.Measure(constraint);
                return VisualChild.DesiredSize;
            }

            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (VisualChild != null)
            {
                VisualChild.Arrange(new Rect(finalSize));
            }

            return finalSize;
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // Position and PositionOffset are added to the base transform. For example, Position
            // (40,10) with offset (-5,0) draws the adorner at (35,10).
            return new GeneralTransformGroup { Children = { base.GetDesiredTransform(transform), new TranslateTransform(Position.X + PositionOffset.X, Position.Y + PositionOffset.Y) } };
        }

        private bool SetAdornerLayer(UIElement adornedElement)
        {
            AdornerLayer = AdornerLayer.GetAdornerLayer(adornedElement);
            if (AdornerLayer != null)
            {
                AdornerLayer.Add(this);
                return true;
            }

            return false;
        }

        UIElement IDragDropAdorner.AdornedElement
        {
            get { return AdornedElement; }
        }

        protected abstract UIElement VisualChild { get; }
    }
}
