/*
 * Draws the drop indicator for a drag, either as a thin line with triangular caps for an insert
 * before or after, or as a translucent bordered rectangle for an insert into. Its one visual child
 * is a Grid whose first child is a Rectangle. Each SetPosition call reshapes that rectangle for
 * the current Mode and orientation, then rebuilds the cap paths, and then lets the base class
 * store the position and refresh the adorner layer. Brushes are looked up lazily through resources
 * reachable from the adorned element and fall back to black. Mode, line width and cap settings are
 * read only inside SetPosition, so they take effect at its next call.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.ComponentModel;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides a visual aid to indicate a drag-drop operation will perform and insert
    /// or an 'insert into', which replaces an item with the one being dragged - IOW - 
    /// this adorner provides a visual guideline indicating where the drop will take place.
    /// </summary>
    [DesignTimeVisible(false)]
    public class InsertionAdorner : DragDropAdorner
    {
        /// <summary>
        /// Resource keys that a dictionary can use to supply the three brushes; the brush getters
        /// look these up from the adorned element.
        /// </summary>
        public static readonly ComponentResourceKey InsertionBrushKey = new ComponentResourceKey(typeof(InsertionAdorner), "InsertionBrushKey");
        public static readonly ComponentResourceKey HighlightBrushKey = new ComponentResourceKey(typeof(InsertionAdorner), "HighlightBrushKey");
        public static readonly ComponentResourceKey HighlightBorderBrushKey = new ComponentResourceKey(typeof(InsertionAdorner), "HighlightBorderBrushKey");
        #region private fields

        /// <summary>
        /// The grid is the adorner's only visual child; index 0 always holds _Rect, and up to two
        /// cap paths follow it.
        /// </summary>
        Grid _Grid;
        Rectangle _Rect;
        Orientation _Orientation;
        InsertionAdornerMode _Mode;
        PathGeometry _LineCap;
        InsertionAdornerLineCapPosition _LineCapPosition;
        Brush _InsertionBrush;
        Brush _HighlightBrush;
        Brush _HighlightBorder;
        /// <summary>
        /// One frozen triangle geometry is shared by every instance that uses the default cap.
        /// </summary>
        static PathGeometry _Triangle;
        #endregion

        #region constructors/destructor
        /// <summary>
        /// The rectangle is added first so that it stays at index 0, which UpdateLineCap relies on
        /// when it removes old caps. Orientation is fixed here and cannot be changed later.
        /// </summary>
        public InsertionAdorner(UIElement adornedElement, Orientation orientation)
            : base(adornedElement)
        {
            LineCapPosition = InsertionAdornerLineCapPosition.Both;
            InsertionLineWidth = 2;
            _Orientation = orientation;
            _Grid = new Grid();
            _Rect = new Rectangle { SnapsToDevicePixels = true };
            _Grid.Children.Add(_Rect);
        }

        #endregion

        /// <summary>
        /// The brush to draw the insertion lines and caps.
        /// </summary>
        public Brush InsertionBrush
        {
            get
            {
                // The lookup result is cached, including the black fallback, so later resource
                // changes are not picked up; assigning null makes the next read look the resource
                // up again.
                if (_InsertionBrush == null)
                {
                    // The cast requires the adorned element to be a FrameworkElement.
                    _InsertionBrush = ((FrameworkElement)AdornedElement).TryFindResource(InsertionBrushKey) as Brush;
                    
                    if (_InsertionBrush == null)
                        _InsertionBrush = Brushes.Black;
                }

                return _InsertionBrush;
            }
            set
            {
                _InsertionBrush = value;
            }
        }

        /// <summary>
        /// The brush to paint the adorned element while indicating insertion into
        /// that element.
        /// </summary>
        public Brush HighlightBrush
        {
            get
            {
                if (_HighlightBrush == null)
                {
                    // Uses the same lazy lookup and black fallback as InsertionBrush; this brush
                    // fills the insert-into rectangle.
                    _HighlightBrush = ((FrameworkElement)AdornedElement).TryFindResource(HighlightBrushKey) as Brush;
                    if (_HighlightBrush == null)
                        _HighlightBrush = Brushes.Black;
                }

                return _HighlightBrush;
            }
            set
            {
                _HighlightBrush = value;
            }
        }

        /// <summary>
        /// The brush to draw the border of the adorned element while indicating insertion into
        /// that element.
        /// </summary>
        public Brush HighlightBorder
        {
            get
            {
                if (_HighlightBorder == null)
                {
                    // Uses the same lazy lookup and black fallback; this brush is the 1-pixel
                    // stroke of the insert-into rectangle.
                    _HighlightBorder = ((FrameworkElement)AdornedElement).TryFindResource(HighlightBorderBrushKey) as Brush;
                    if (_HighlightBorder == null)
                        _HighlightBorder = Brushes.Black;
                }

                return _HighlightBorder;
            }
            set
            {
                _HighlightBorder = value;
            }
        }

        /// <summary>
        /// Provides a target element to hint at the size of
        /// the insertion line - which is always rendered relative to the
        /// adorned element. When not set, the adorned element is used.
        /// </summary>
        public UIElement ReferenceElement { get; set; }
        /// <summary>
        /// The width of the insertion line.
        /// </summary>
        public double InsertionLineWidth { get; set; }
        /// <summary>
        /// The mode in which to render the insertion indicator, which may be a line or highlight.
        /// </summary>
        public InsertionAdornerMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        /// <summary>
        /// The LineCap geometry.
        /// </summary>
        public PathGeometry LineCap
        {
            get
            {
                // Without an assigned geometry, the shared triangle from CreateTriangleLineCap is
                // used.
                if (_LineCap == null)
                    _LineCap = CreateTriangleLineCap();

                return _LineCap;
            }
            set
            {
                _LineCap = value;
            }
        }

        /// <summary>
        /// Indicates where to draw insertion line caps, parallel to the insertion line.
        /// </summary>
        public InsertionAdornerLineCapPosition LineCapPosition
        {
            get { return _LineCapPosition; }
            set { _LineCapPosition = value; }
        }
        /// <summary>
        /// We need to prepare for rendering based upon the mode as well as rendering other aspects after
        /// determining the type of drop that will occur.
        /// </summary>
        public override void SetPosition(Point position)
        {
            // UpdateMode must run before UpdateLineCap, because in insert-into mode UpdateLineCap
            // clears the left and right margins that UpdateMode may have set. The base call comes
            // last so the layer update renders the finished shape.
            UpdateMode();
            UpdateLineCap();
            base.SetPosition(position);
        }

        protected override UIElement VisualChild
        {
            get { return _Grid; }
        }

        private void UpdateLineCap()
        {
            // Removes the caps left by the previous call, up to two of them, and keeps the
            // rectangle at index 0. For example, after a call with caps at both ends the grid
            // holds 3 children, and the two removals bring it back to 1.
            if (_Grid.Children.Count > 1)
                _Grid.Children.RemoveAt(1);

            if (_Grid.Children.Count > 1)
                _Grid.Children.RemoveAt(1);

            // Caps are drawn only for line modes; insert into shows the plain highlight rectangle.
            if (Mode != InsertionAdornerMode.InsertInto)
            {
                if (_LineCapPosition == InsertionAdornerLineCapPosition.Both || _LineCapPosition == InsertionAdornerLineCapPosition.Start)
                {
                    var path = new Path
                    {
                        Fill = InsertionBrush,
                        Data = LineCap,
                        SnapsToDevicePixels = true,
                        Margin = new Thickness(0)
                    };

                    // In vertical orientation the line runs horizontally, so the start cap sits at
                    // its left end. Otherwise the cap sits at the top and is turned a quarter turn
                    // about its top-left corner to follow the vertical line.
                    if (_Orientation == Orientation.Vertical)
                        path.HorizontalAlignment = HorizontalAlignment.Left;
                    else
                    {
                        path.VerticalAlignment = VerticalAlignment.Top;
                        path.RenderTransform = new RotateTransform(90);
                    }

                    _Grid.Children.Add(path);
                }
            }

            if (Mode != InsertionAdornerMode.InsertInto)
            {
                if (_LineCapPosition == InsertionAdornerLineCapPosition.Both || _LineCapPosition == InsertionAdornerLineCapPosition.End)
                {
                    var cap = new Path { Fill = InsertionBrush, Data = LineCap, SnapsToDevicePixels = true };

                    // The end cap mirrors the start cap: a half turn at the right end for a
                    // horizontal line, or a quarter turn back about its centre at the bottom for a
                    // vertical line.
                    if (_Orientation == Orientation.Vertical)
                    {
                        cap.HorizontalAlignment = HorizontalAlignment.Right;
                        cap.RenderTransformOrigin = new Point(.5, 0);
                        cap.RenderTransform = new RotateTransform(180);
                    }
                    else
                    {
                        cap.VerticalAlignment = VerticalAlignment.Bottom;
                        cap.RenderTransformOrigin=new Point(.5,.5);
                        cap.RenderTransform = new RotateTransform(-90);
                    }

                    _Grid.Children.Add(cap);
                }
            }

            // Zeroes the left and right margins so that a negative offset left from line mode does
            // not shift the highlight.
            if (Mode == InsertionAdornerMode.InsertInto)
                _Rect.Margin = new Thickness(0, _Rect.Margin.Top, 0, _Rect.Margin.Bottom);

        }

        private void UpdateMode()
        {
            // Top-left alignment makes the explicit size and margins below place the rectangle
            // relative to the adorner's origin.
            _Rect.VerticalAlignment = VerticalAlignment.Top;
        	_Rect.HorizontalAlignment = HorizontalAlignment.Left;	
            // Sets the length across the adorned element from this adorner's own Width or Height.
            // Only an explicit value of 0 falls back to the rendered size of ReferenceElement or,
            // when that is null, of the adorned element.
            if (_Orientation == Orientation.Vertical)
            {
                _Rect.Width = this.Width;
                if (_Rect.Width == 0)
                    _Rect.Width = ReferenceElement != null ? ReferenceElement.RenderSize.Width : AdornedElement.RenderSize.Width;
            }
            else
            {
                _Rect.Height = this.Height;
                if (_Rect.Height == 0)
                    _Rect.Height = ReferenceElement != null ? ReferenceElement.RenderSize.Height : AdornedElement.RenderSize.Height;
            }


            // Line modes draw a solid bar InsertionLineWidth thick and pull it back by half its
            // thickness so it is centred on the position. With the default width of 2, the margin
            // is -1, so the bar spans from 1 pixel before the point to 1 pixel after it.
            if (Mode == InsertionAdornerMode.InsertAfter || Mode == InsertionAdornerMode.InsertBefore)
            {
                _Rect.Fill = InsertionBrush;

                _Rect.StrokeThickness = 0;
                _Grid.Opacity = 1;

                if (_Orientation == Orientation.Vertical)
                {
                    _Rect.Height = InsertionLineWidth;
                    _Rect.Margin = new Thickness(_Rect.Margin.Left, -InsertionLineWidth / 2, _Rect.Margin.Right, _Rect.Margin.Bottom);
                }
                else
                {
                    _Rect.Width = InsertionLineWidth;
                    _Rect.Margin = new Thickness(-InsertionLineWidth / 2, _Rect.Margin.Top, _Rect.Margin.Right, _Rect.Margin.Bottom);
                }
            }
            else
            {
                // Insert into draws a filled rectangle with a 1-pixel border. Grid opacity 0.3
                // keeps the element beneath it visible.
                _Rect.Fill = HighlightBrush;
                _Rect.Stroke = HighlightBorder;
                _Rect.StrokeThickness = 1;
                _Grid.Opacity = .3;
                
                // The second dimension uses the same rule: an explicit Height or Width, with the
                // rendered-size fallback only when it is 0.
                if (_Orientation == Orientation.Vertical)
                {
                    _Rect.Height = this.Height;
                    if (_Rect.Height == 0)
                        _Rect.Height = ReferenceElement != null ? ReferenceElement.RenderSize.Height : AdornedElement.RenderSize.Height;
                }
                else
                {
                    _Rect.Width = this.Width;
                    if (_Rect.Width == 0)
                        _Rect.Width = ReferenceElement != null ? ReferenceElement.RenderSize.Width : AdornedElement.RenderSize.Width;
                }
            }
        }

        /// <summary>
        /// Builds the triangle once: the apex is at (5, 0) and the base runs from (0, -5) to (0,
        /// 5), making it 10 units tall and 5 deep. Its segments are not stroked, so only the fill
        /// shows. Freezing makes the geometry read-only, which lets all instances share it.
        /// </summary>
        private static PathGeometry CreateTriangleLineCap()
        {
            if (_Triangle == null)
            {
                LineSegment segment1 = new LineSegment(new Point(0, -5), false);
                segment1.Freeze();

                LineSegment segment2 = new LineSegment(new Point(0, 5), false);
                segment2.Freeze();

                PathFigure figure = new PathFigure { StartPoint = new Point(5, 0) };
                figure.Segments.Add(segment1);
                figure.Segments.Add(segment2);
                figure.Freeze();

                _Triangle = new PathGeometry();
                _Triangle.Figures.Add(figure);
                _Triangle.Freeze();
            }

            return _Triangle;
        }
    }
}
