using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
/// <summary>
/// Represents a <see cref="StackPanel"/> which will attempt to stretch its children to fit the parent if the child element has specified a Width or Height and will stretch or
/// squeeze based on the available space and the properties specified on the child controls (Width or Height, MaxWidth or MaxHeight). 
/// </summary>
public class StretchingStackPanel : StackPanel
{
        #region Private Variables

        #endregion
        #region Overrides

        /// <summary>
        /// The panel measures and arranges along the stacking axis itself and does not use
        /// StackPanel's own measure.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (Orientation == Orientation.Vertical)
                return MeasureVertical(availableSize);

            return MeasureHorizontal(availableSize);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (Orientation == Orientation.Vertical)
                return ArrangeVertical(finalSize);

            return ArrangeHorizontal(finalSize);
        }

        #endregion END-Overrides
        #region Private Methods

        private Size MeasureHorizontal(Size availableSize)
        {
            double width = 0, resizeDelta = 0;
            // Children get unlimited length along the stacking axis and the panel's finite cross
            // size, or infinity if that is unbounded.
            double height = Double.IsNaN(availableSize.Height) || Double.IsInfinity(availableSize.Height) ? double.PositiveInfinity : availableSize.Height;
            Size childSize = new Size(double.PositiveInfinity, height);
            // The cast throws if any child is not a FrameworkElement.
            FrameworkElement[] children = Children.Cast<FrameworkElement>().ToArray();
            foreach(var child in children)
            {
                child.Measure(childSize);
                // The names are reversed here: resizeDelta holds the total width and width holds
                // the tallest child height.
                resizeDelta += child.DesiredSize.Width;
                width = Math.Max(width, child.DesiredSize.Height);
            }

            // Stretching happens only when the width is finite and wider than the children's total
            // natural width. Otherwise the natural total is reported.
            if(Double.IsNaN(availableSize.Width) || Double.IsInfinity(availableSize.Width) || resizeDelta >= availableSize.Width)
                return new Size(resizeDelta, width);

            // This means there is extra space and we can try and stretch out our children
            int count = children.Count(CanResetWidth);
            if(count == 0)
                return new Size(resizeDelta, width);

            // Calculate ideal size
            double idealWidth = availableSize.Width / count;

            double remainingSize = availableSize.Width;
            resizeDelta = 0;
            width = 0;

            foreach(var child in children)
            {
                // Children already at or above the ideal width keep their size. The others are
                // measured again with the ideal width, capped by what is left of the width.
                if(child.DesiredSize.Width < idealWidth && CanResetWidth(child))
                {
                    double newWidth = Math.Max(child.DesiredSize.Width, Math.Min(idealWidth, remainingSize));
                    childSize.Width = newWidth;
                    child.Measure(childSize);
                }

                // remainingSize can go negative once wider children use it up. A later stretched
                // child then keeps at least its own desired width.
                remainingSize -= child.DesiredSize.Width;
                resizeDelta += child.DesiredSize.Width;
                width = Math.Max(child.DesiredSize.Height, width);
            }

            return new Size(resizeDelta, width);
        }

        private Size MeasureVertical(Size availableSize)
        {
            double height = 0, resizeDelta = 0;
            double width = Double.IsNaN(availableSize.Width) || Double.IsInfinity(availableSize.Width) ? double.PositiveInfinity : availableSize.Width;
            Size childSize = new Size(width, double.PositiveInfinity);
            FrameworkElement[] children = Children.Cast<FrameworkElement>().ToArray();
            foreach(var child in children)
            {
                child.Measure(childSize);
                resizeDelta += child.DesiredSize.Height;
                // The names are reversed here too: height holds the widest child and resizeDelta
                // holds the total height.
                height = Math.Max(height, child.DesiredSize.Width);
            }

            // Stretching happens only when the height is finite and larger than the total natural
            // height.
            if(Double.IsNaN(availableSize.Height) || Double.IsInfinity(availableSize.Height) || resizeDelta >= availableSize.Height)
                return new Size(height, resizeDelta);

            // This means there is extra space and we can try and stretch out our children
            int count = children.Count(CanResetHeight);
            if(count == 0)
                return new Size(height, resizeDelta);

            // Calculate ideal size
            double idealHeight = availableSize.Height/count;

            double remainingSize = availableSize.Height;
            resizeDelta = 0;
            height = 0;

            foreach(var child in children)
            {
                if (child.DesiredSize.Height < idealHeight && CanResetHeight(child))
                {
                    double newHeight = Math.Max(child.DesiredSize.Height, Math.Min(idealHeight, remainingSize));
                    childSize.Height = newHeight;
                    child.Measure(childSize);
                }

                resizeDelta += child.DesiredSize.Height;
                height = Math.Max(child.DesiredSize.Width, height);
                remainingSize -= child.DesiredSize.Height;
            }

            return new Size(height, resizeDelta);
        }

        private Size ArrangeHorizontal(Size finalSize)
        {
            FrameworkElement[] children = Children.Cast<FrameworkElement>().ToArray();
            // This repeats the measure decision using DesiredSize, so the layout stays consistent
            // with what Measure returned.
            double sum = children.Sum(c => c.DesiredSize.Width);
            // When there is no extra width, plain StackPanel arrangement is used.
            if(sum >= finalSize.Width)
                return base.ArrangeOverride(finalSize);

            // This means there is extra space and we can try and stretch out our children
            int count = children.Count(CanResetWidth);
            // If stretching does not work delegate back to stackpanel
            if(count == 0)
                return base.ArrangeOverride(finalSize);

            // Calculate ideal size
            double idealWidth = finalSize.Width/count;

            double remainingSize = finalSize.Width;
            // Each child gets the full final height and is placed after the one before it along X.
            Rect childSize = new Rect(0, 0, 0, finalSize.Height);

            foreach (var child in children)
            {
                double childWidth = child.DesiredSize.Width;
                if (child.DesiredSize.Width < idealWidth && CanResetWidth(child))
                {
                    // This uses the same rule as measure, so a stretched child gets the ideal
                    // width. Others keep their desired width even if they overflow.
                    childWidth = Math.Max(child.DesiredSize.Width, Math.Min(idealWidth, remainingSize));
                }

                childSize.Width = childWidth;
                child.Arrange(childSize);
                childSize.X += childWidth;
                remainingSize -= childWidth;
            }

            // The panel always reports the full final size when stretching, even if the children
            // cover less of it.
            return finalSize;
        }

        private Size ArrangeVertical(Size finalSize)
        {
            FrameworkElement[] children = Children.Cast<FrameworkElement>().ToArray();
            double sum = children.Sum(c => c.DesiredSize.Height);
            if(sum >= finalSize.Height)
                return base.ArrangeOverride(finalSize);

            // This means there is extra space and we can try and stretch out our children
            int count = children.Count(CanResetHeight);
            // If stretching does not work delegate back to stackpanel
            if(count == 0)
                return base.ArrangeOverride(finalSize);

            // Calculate ideal size
            double idealHeight = finalSize.Height / count;

            double remainingSize = finalSize.Height;
            // Each child gets the full final width and is placed after the one before it along Y.
            Rect childSize = new Rect(0, 0, finalSize.Width, 0);

            foreach(var child in children)
            {
                double childHeight = child.DesiredSize.Height;
                if (child.DesiredSize.Height < idealHeight && CanResetHeight(child))
                {
                    childHeight = Math.Max(child.DesiredSize.Height, Math.Min(idealHeight, remainingSize));
                }

                childSize.Height = childHeight;
                child.Arrange(childSize);
                childSize.Y += childHeight;
                remainingSize -= childHeight;
            }

            return finalSize;
        }

        /// <summary>
        /// Any child with an explicit Height is never stretched. A child whose desired height
        /// already reaches MaxHeight cannot grow. With the default infinite MaxHeight, every
        /// auto-sized child can stretch.
        /// </summary>
        private static bool CanResetHeight(FrameworkElement element)
        {
            if(Double.IsNaN(element.Height))
                return element.MaxHeight > element.DesiredSize.Height;

            return false;
        }

        private static bool CanResetWidth(FrameworkElement element)
        {
            if(Double.IsNaN(element.Width))
                return element.MaxWidth > element.DesiredSize.Width;

            return false;
        }

        #endregion
}
}
