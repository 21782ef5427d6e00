using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Specialized panel layout for the ProgressSteps control. Ensures that child
    /// items will be resized accordingly when one or more children is not natively
    /// large enough to render. For instance, if a child item requires more width
    /// than the ProgressSteps panel in which its contained can render, the additional
    /// width will be distributed evenly among remaining items.
    /// </summary>
    public class ProgressStepsPanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            var infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
            var requestedWidth = 0.0;
            var maxHeight = 0.0;
            var children = Children.OfType<FrameworkElement>()
                .ToArray();

            foreach (var item in children)
            {
                item.Measure(infinite);
                requestedWidth += item.DesiredSize.Width;
                maxHeight = Math.Max(maxHeight, item.DesiredSize.Height);
            }
            // If everything fits at natural width, children keep their natural sizes.
            if (requestedWidth <= availableSize.Width)
            {
                return new Size(requestedWidth, maxHeight);
            }
            // Space is first split evenly. Narrow children give their unused share to the wide
            // ones: width 300 with children 50, 200 and 200 gives a share of 100, 50 is reclaimed,
            // and each wide child is limited to 125.
            var maxWidth = availableSize.Width / children.Length;

            // Held constant in measurement pass for deteminiation of final arrangement size
            var unused = children.Where(s => s.DesiredSize.Width <= maxWidth).ToArray();
            var reclaimedWidth = unused.Sum(s => maxWidth - s.DesiredSize.Width);

            // space to use in each opertion
            maxWidth += reclaimedWidth / (children.Length - unused.Length);
            infinite.Width = maxWidth;
            requestedWidth = 0.0;
            maxHeight = 0.0;
            foreach (var item in children)
            {
                var desiredSize = item.DesiredSize;
                if (desiredSize.Width > maxWidth)
                {
                    // Only children wider than the new share are re-measured with a constrained
                    // width; the rest keep their first measurement.
                    item.Measure(infinite);
                }
                requestedWidth += item.DesiredSize.Width;
                maxHeight = Math.Max(maxHeight, item.DesiredSize.Height);
            }
            return new Size(requestedWidth, maxHeight);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Children are placed left to right at their desired widths, sharing the full final
            // height.
            var size = new Rect(0, 0, 0, finalSize.Height);

            foreach (FrameworkElement child in Children)
            {
                size.Width = child.DesiredSize.Width;
                child.Arrange(size);
                size.X += size.Width;
            }
            return finalSize;
        }
    }
}
