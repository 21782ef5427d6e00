using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides extensions for <see cref="UIElement"/>s
    /// </summary>
    public static class UIElementExtensions
    {

        #region Public Methods

        /// <summary>
        /// Indicates whether the current element or any of its visual descendents has a <see cref="ContextMenu"/> that is current open
        /// </summary>
        /// <param name="element">The element instance for the method to operate on</param>
        /// <returns>True if the element or one of its visual descendents as a context menu that is open, otherwise false</returns>
        public static Boolean IsContextMenuOpenWithin(this UIElement element)
        {

            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            // Only the element's own menu is read here; the tree walk below covers descendants but
            // never the element itself.
            var elementMenu = element.GetValue(FrameworkElement.ContextMenuProperty) as ContextMenu;

            if (null != elementMenu && elementMenu.IsOpen)
            {
                return true;
            }

            // Breadth-first walk over visual descendants only, so a menu on a logical child that
            // is not in the visual tree is not found.
            return element.GetVisuals<FrameworkElement>(f =>
            {

                var child = f.ContextMenu;
                return (null != child) && child.IsOpen;

            }).HasItems();

        }

        /// <summary>
        /// Gets the <see cref="ContextMenu"/> for the parent element or descendent element of the passed in element that is currently open.
        /// </summary>
        /// <param name="element">The element instance for the method to operate on</param>
        /// <returns>The open <see cref="ContextMenu"/> or null</returns>
        public static ContextMenu GetOpenContextMenuWithin(this UIElement element)
        {

            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            var elementMenu = element.GetValue(FrameworkElement.ContextMenuProperty) as ContextMenu;

            if (null != elementMenu && elementMenu.IsOpen)
            {
                return elementMenu;
            }

            // This looks for ContextMenu instances in the visual subtree, not for the ContextMenu
            // property of descendants, so it can return null where IsContextMenuOpenWithin returns
            // true.
            return element.GetVisuals<ContextMenu>().FirstOrDefault(c => c.IsOpen);

        }

        /// <summary>
        /// Gets a transform instance of the specified type from the current element
        /// </summary>
        /// <typeparam name="T">The target transform</typeparam>
        /// <param name="element">The element instance for the method to operate on</param>
        /// <param name="createIfNotPresent">Specified whether or not the transform should be created if it doesn't exist on the current element</param>
        /// <returns>A transform instance, or null</returns>
        public static T GetTransform<T>(this UIElement element, Boolean createIfNotPresent) where T : Transform
        {

            if (null == element)
            {
                throw new ArgumentNullException("element");
            }

            var result = element.RenderTransform as T;

            if (null == result)
            {

                // Identity counts as no transform, so it is replaced outright instead of being
                // wrapped in a group.
                if (null != element.RenderTransform && element.RenderTransform != Transform.Identity)
                {

                    var group = element.RenderTransform as TransformGroup;

                    // An existing single transform of another type is wrapped in a new group, and
                    // that happens even when createIfNotPresent is false and nothing is added to
                    // the group.
                    if (null == group)
                    {

                        var oldTransform = element.RenderTransform;
                        element.RenderTransform = group = new TransformGroup();
                        group.Children.Add(oldTransform);

                    }
                    else
                    {

                        // When several transforms of type T are in the group, the first one wins.
                        result = group.Children.OfType<T>().FirstOrDefault();

                    }

                    if (null == result)
                    {

                        if (createIfNotPresent)
                        {
                            result = Activator.CreateInstance<T>();
                            group.Children.Add(result);
                        }

                    }

                }
                else if (createIfNotPresent)
                {

                    // With no transform or only Identity, the new instance replaces
                    // RenderTransform directly, without a group.
                    element.RenderTransform = result = Activator.CreateInstance<T>();

                }

            }

            return result;

        }

        /// <summary>
        /// Determines whether a provided point is within the bounds of the current element
        /// </summary>
        /// <param name="element">The element instance for the method to operate on</param>
        /// <param name="pos">The point to be tested</param>
        /// <param name="margin">The margin allowed from the current bounds of the element</param>
        /// <returns>True if the point is within the bounds of the element and the specified margin, otherwise false</returns>
        public static Boolean IsPointWithin(this UIElement element, Point pos, Thickness? margin = null)
        {
            // Bounds are the element's own coordinates from (0,0) to RenderSize, with the edges
            // counting as inside.
            if(margin == null)
            {
                if (pos.X < 0 || pos.Y < 0 || pos.X > element.RenderSize.Width || pos.Y > element.RenderSize.Height)
                {
                    return false;
                }
            }
            else
            {
                var m = margin.Value;
                // The margin grows the box outward; for example, Left 5 on a width of 100 accepts
                // X from -5 through 100 plus Right.
                if (pos.X < 0 - m.Left || pos.Y < 0 - m.Top || pos.X > element.RenderSize.Width + m.Right || pos.Y > element.RenderSize.Height + m.Bottom)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gives the specified element or its first focusable descendent keyboard focus
        /// </summary>
        /// <param name="element">The element instance for the method to operate on</param>
        /// <returns>The <see cref="UIElement"/> the focus was placed on, or null.</returns>
        public static UIElement FocusOn(this UIElement element)
        {

            // A disabled element is never given focus, even if a descendant could take it.
            if (!element.IsEnabled)
            {
                return null;
            }

            if (element.IsKeyboardFocusWithin)
            {
                return element;
            }

            // If the element itself is focusable it is tried alone, and its descendants are not
            // tried when Focus fails.
            var focusTarget = element.Focusable ? element : element.GetFirstDescendent<UIElement>(e => e.Focusable && e.IsEnabled && e.IsVisible);

            // Focus can return false, for example for an element that is not visible, so the
            // result is checked before it is reported.
            if (null != focusTarget && focusTarget.Focus())
            {
                return focusTarget;
            }

            return null;

        }

        /// <summary>
        /// Converts an element to a native image
        /// </summary>
        /// <param name="element">The element instance for the method to operate on</param>
        /// <returns>A native <see cref="Image"/> repesenting the appearance of the element or <see langword="null"/> if the element has no size</returns>
        public static Image ToImage(this UIElement element)
        {

            var actualWidth = element.RenderSize.Width;
            var actualHeight = element.RenderSize.Height;

            // A RenderTargetBitmap cannot have a zero size, so elements that have not been laid
            // out give null.
            if (actualWidth == 0 || actualHeight == 0)
            {
                return null;
            }

            // Create the render target
            var renderTarget = new RenderTargetBitmap((int)Math.Round(actualWidth),
                                                      (int)Math.Round(actualHeight),
                                                      96,
                                                      96,
                                                      PixelFormats.Default);

            // Create a DrawingVisual + context to render the control into
            var sourceVisual = new DrawingVisual();

            using (var ctx = sourceVisual.RenderOpen())
            {

                // paint the control into the drawing context
                var brush = new VisualBrush(element)
                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Top
                };

                ctx.DrawRectangle(brush, null, new Rect(0, 0, actualWidth, actualHeight));

            }

            // Render to the bitmap
            renderTarget.Render(sourceVisual);

            // The Image keeps the unrounded size, so the bitmap is scaled by a fraction of a pixel
            // at most.
            var result = new Image()
            {
                Source = renderTarget,
                Width = actualWidth,
                Height = actualHeight
            };

            // Added for sharp-looking bitmaps
            RenderOptions.SetBitmapScalingMode(result, BitmapScalingMode.NearestNeighbor);

            // Return the rendered bitmap
            return result;

        }

        /// <summary>
        /// Converts an element to a native visual brush
        /// </summary>
        /// <param name="element">The element instance for the method to operate on</param>
        /// <returns>A native <see cref="VisualBrush"/> repesenting the appearance of the element</returns>
        public static VisualBrush ToVisualBrush(this UIElement element)
        {

            // Absolute viewbox and viewport at RenderSize draw the element at 1:1 and at that size
            // only; a later resize is not picked up.
            var visualBrush = new VisualBrush(element)
            {
                Stretch = Stretch.None,
                ViewboxUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(element.RenderSize),
                ViewportUnits = BrushMappingMode.Absolute,
                Viewport = new Rect(element.RenderSize)
            };

            return visualBrush;

        }

        #endregion

    }
}
