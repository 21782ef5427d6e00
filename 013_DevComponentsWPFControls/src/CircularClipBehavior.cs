/*
 * Clips a FrameworkElement to an ellipse drawn inside its render bounds. The ellipse can be inset
 * from the edges by a thickness, and a centered circular hole can be cut out of it to give a ring.
 * The first time either attached property leaves its -1 default, its change callback hooks Loaded
 * and SizeChanged, and it rebuilds the clip right away. Later loads and resizes rebuild the clip
 * through the same handler, so the ellipses follow the element's size. The clip is a two-child
 * GeometryGroup that is reused across updates, and its default EvenOdd fill turns the inner
 * ellipse into a hole.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    public static class CircularClipBehavior
    {
        /// <summary>
        /// Inset in pixels of the outer ellipse from each edge. The default of -1 means unset, and
        /// it is treated as 0 when clipping.
        /// </summary>
        public static readonly DependencyProperty OuterClipThicknessProperty =
            DependencyProperty.RegisterAttached("OuterClipThickness", typeof (double), typeof (CircularClipBehavior),
                                                new PropertyMetadata(-1.0, (s, e) =>
                                                                               {
                                                                                   var element = (FrameworkElement) s;
                                                                                   var innerClip = GetInnerClipDiameter(s);
                                                                                   // Handlers are attached only when both properties
                                                                                   // were still at the -1 default before this change.
                                                                                   // The first property set on an element subscribes,
                                                                                   // and setting the second one does not subscribe
                                                                                   // again.
                                                                                   if ((double)e.OldValue < 0 && innerClip < 0)
                                                                                   {
                                                                                       element.Loaded += ClipElement_SizeChanged;
                                                                                       element.SizeChanged += ClipElement_SizeChanged;
                                                                                   }
                                                                                   // Applied now because the element may already be
                                                                                   // laid out, in which case no Loaded or SizeChanged
                                                                                   // event would follow.
                                                                                   SetInnerAndOuterClip(element, GetInnerClipDiameter(s), (double)e.NewValue);
                                                                               }));

        public static double GetOuterClipThickness(DependencyObject obj)
        {
            return (double)obj.GetValue(OuterClipThicknessProperty);
        }

        public static void SetOuterClipThickness(DependencyObject obj, double value)
        {
            obj.SetValue(OuterClipThicknessProperty, value);
        }

        /// <summary>
        /// Diameter of the centered hole. Negative values, including the -1 default, are clamped to
        /// 0, which leaves the outer ellipse without a hole.
        /// </summary>
        public static readonly DependencyProperty InnerClipDiameterProperty =
            DependencyProperty.RegisterAttached("InnerClipDiameter", typeof(double), typeof(CircularClipBehavior),
                                                new PropertyMetadata(-1.0, (s, e) =>
                                                                               {
                                                                                   var element = (FrameworkElement) s;
                                                                                   var outerClip = GetOuterClipThickness(s);
                                                                                   if ((double) e.OldValue < 0 && outerClip < 0)
                                                                                   {
                                                                                       element.Loaded += ClipElement_SizeChanged;
                                                                                       element.SizeChanged += ClipElement_SizeChanged;
                                                                                   }
                                                                                   // A still-unset outer thickness arrives here as -1
                                                                                   // and is clamped to 0 inside SetInnerAndOuterClip.
                                                                                   SetInnerAndOuterClip(element, (double)e.NewValue, outerClip);
                                                                               }));

        public static double GetInnerClipDiameter(DependencyObject obj)
        {
            return (double)obj.GetValue(InnerClipDiameterProperty);
        }

        public static void SetInnerClipDiameter(DependencyObject obj, double value)
        {
            obj.SetValue(InnerClipDiameterProperty, value);
        }

        /// <summary>
        /// Shared handler for Loaded and SizeChanged; the EventArgs parameter lets one method serve
        /// both event types. It re-reads both attached values so the clip matches the current size.
        /// </summary>
        private static void ClipElement_SizeChanged(object sender, System.EventArgs sizeChangedEventArgs)
        {
            var element = (FrameworkElement)sender;
            SetInnerAndOuterClip(element, GetInnerClipDiameter(element), GetOuterClipThickness(element));
        }

        private static void SetInnerAndOuterClip(FrameworkElement element, double innerClipDiameter, double outerClipThickness)
        {
            // Before the first layout RenderSize is 0, so the explicit Width is used instead. An
            // Auto Width is NaN, and the method then returns and waits for Loaded or SizeChanged
            // to supply a real size. Sizes of 1 or less are also skipped.
            double width = (element.RenderSize.Width > 0 ? element.RenderSize.Width : element.Width);
            if (width <= 1 || double.IsNaN(width)) return;
            var height = (element.RenderSize.Height > 0 ? element.RenderSize.Height : element.Height);
            if (height <= 1 || double.IsNaN(height)) return;
            var group = element.Clip as GeometryGroup;
            if (group == null)
                element.Clip = group = new GeometryGroup();
            // A freshly created group has no children, so the two ellipses are added here. Index 0
            // is then the outer ellipse and index 1 the inner one.
            if (group.Children.Count != 2)
            {
                group.Children.Add(new EllipseGeometry());
                group.Children.Add(new EllipseGeometry());
            }
            var outerGeom = (EllipseGeometry) group.Children[0];
            var innerGeom = (EllipseGeometry)group.Children[1];

            if (outerClipThickness < 0)
                outerClipThickness = 0;
            // Example: a 100x80 element with thickness 5 gets radii 45 and 35, centered at
            // (50,40). An inner diameter of 30 then cuts a hole of radius 15 at that same center.
            outerGeom.RadiusX = width / 2 - outerClipThickness;
            outerGeom.RadiusY = height / 2 - outerClipThickness;
            outerGeom.Center = new Point(width / 2, height / 2);

            if (innerClipDiameter < 0)
                innerClipDiameter = 0;
            innerGeom.RadiusX = innerClipDiameter / 2;
            innerGeom.RadiusY = innerClipDiameter / 2;
            innerGeom.Center = outerGeom.Center;
        }
    }
}
