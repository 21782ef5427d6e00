namespace DevComponents.WPF.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Data;

    /// <summary>
    /// Represents Hsv color wheel blender.
    /// </summary>
    public class HSVColorWheelColorBlender : ColorControlBlender
    {
        /// <summary>
        /// Initializes color blender.
        /// </summary>
        /// <param name="canvas">Canvas to render.</param>
        /// <param name="slider">Optional slider control.</param>
        /// <param name="color">Initial color.</param>
        public override void Initialize(Canvas canvas, Slider slider, Color color)
        {
            //Set slider properties
            slider.Minimum = 0;
            // Slider value is the HSV brightness, so its range is 0 to 1 rather than the hue range
            // used by the gradient blender.
            slider.Maximum = 1; //full brightness
            slider.SmallChange = 0.001; //small changes
            slider.AutoToolTipPrecision = 2;
            slider.IsDirectionReversed = false;

            //Apply backgrounds
            SetCanvasBackground(canvas);
            // Passing true forces a new gradient brush, so a background left by another blender is
            // never reused.
            SetSliderBackground(slider, HsvColor.FromRgb(color), true);            
        }

        /// <summary>
        /// Updates canvas and slider colors.
        /// </summary>
        /// <param name="canvas">Canvas to update.</param>
        /// <param name="slider">Slider to update.</param>
        /// <param name="position">Current mouse position (from 0,0 to 1,1).</param>
        /// <param name="color">Current color.</param>
        /// <param name="sizeChanged">Defines if canvas size has been changed.</param>
        public override void Update(Canvas canvas, Slider slider, Point position, Color color, Boolean sizeChanged)
        {
            //Set background colors
            if (sizeChanged) SetCanvasBackground(canvas);
            // Slider gradient shows the hue and saturation under the pointer; the value is forced
            // to 1 inside SetSliderBackground, so 0 here has no effect.
            SetSliderBackground(slider, GetHsv(position, 0), false); //Keep current canvas/slider values in Hsv format

            //Set tool tips
            HsvColor hsv = HsvColor.FromRgb(color);
            // Tooltips come from the resulting color, not the pointer, so they match what is
            // displayed even when the pointer lies outside the wheel.
            CanvasToolTip = String.Format("Hue: {0:N0}  Sat: {1:N2}", hsv.H, hsv.S);
            SliderToolTip = String.Format("Val: {0:N2}", hsv.V);
        }

        /// <summary>
        /// Returns color from canvas position and slider value.
        /// </summary>
        /// <param name="position">Position on the canvas.</param>
        /// <param name="sliderValue">Slider value.</param>
        /// <returns>Converted color.</returns>
        public override Color GetColor(Point position, double sliderValue)
        {
            return GetHsv(position, sliderValue).ToRgb();
        }

        /// <summary>
        /// Returns position from the color.
        /// </summary>
        /// <param name="color">Input color.</param>
        /// <param name="canvasPosition">Calculated position on the canvas.</param>
        /// <param name="sliderValue">Corresponding value of the slider.</param>
        public override void GetPositions(Color color, out Point canvasPosition, out double sliderValue)
        {
            //Convert to Hsv color
            HsvColor hsv = HsvColor.FromRgb(color);

            //From Hsv, calculate Cartesian coordinates in canvas area (from color wheel)
            double tan = Math.Abs(Math.Tan(hsv.H*Math.PI/180)); //tangent
            // With t = |tan H| and S as radius, y*y = t*t*S*S/(1+t*t). At H = 45, t = 1 and S = 1, so
            // y = 0.707 and x = 0.707, a point on the circle's diagonal.
            double y = Math.Sqrt(tan * tan * hsv.S * hsv.S / (1 + tan * tan)); //coordinate Y
            // Takes x from the radius, so x*x + y*y = S*S and the point stays at distance S from
            // the centre.
            double x = Math.Sqrt(hsv.S * hsv.S - y * y); //coordinate X

            //Restore initial signs of X, Y
            if (hsv.H > 90)
            {
                if (hsv.H < 270) x = -x;
                if (hsv.H > 180) y = -y;
            }

            //Return values
            canvasPosition = new Point((x+1)/2, (-y+1)/2);
            // Maps Cartesian -1..1 back to canvas 0..1 with Y flipped, because screen Y grows
            // downward.
            sliderValue = hsv.V;
        }

        /// <summary>
        /// HSV color from canvas position and slider value.
        /// </summary>
        /// <param name="position">Position on the canvas.</param>
        /// <param name="sliderValue">Slider value.</param>
        /// <returns>HSV color.</returns>
        private HsvColor GetHsv(Point position, double sliderValue)
        {
            //X and Y are X,Y in Cartesian axes. From them, calculate Hsv color.
            double X = 2 * position.X - 1;
            // Y is negated so that up on screen is positive, matching the atan angle convention
            // used in GetPositions.
            double Y = -(2 * position.Y - 1);
            HsvColor hsv = new HsvColor
            {
                H = Math.Atan(Y / X) * 180 / Math.PI + (X < 0 ? 180 : 0),
                S = Math.Min(1, Math.Sqrt(X * X + Y * Y)),
                V = sliderValue
            };
            // Atan returns -90..90; adding 180 for negative X covers the left half, and this wraps
            // quadrant IV into 270..360. For example X = 1 and Y = -1 give -45, stored as 315.
            if (hsv.H < 0) hsv.H += 360;
            return hsv;
        }

        /// <summary>
        /// Sets canvas background.
        /// </summary>
        /// <param name="canvas">Canvas to set background.</param>
        private void SetCanvasBackground(Canvas canvas)
        {
            //Use  writable bitmap to set backround image (fast)
            WriteableBitmap bitmap = GetWritableBitmap(canvas);
            // No bitmap, no drawing, so the existing canvas background is kept.
            if (bitmap == null) return;

            //Count
            int count = bitmap.PixelHeight * bitmap.PixelWidth;

            //Create output array
            int[] target = new int[count];

            //Fill output array as if all pixels are on the color wheel
            HsvColor hsv = new HsvColor();
            hsv.V = 1d;
            double X = 0;
            double Y = 0;
            // Pixel coordinates are divided by height in both directions, so the wheel is a circle
            // of diameter equal to the height. Extra width on a wide canvas falls outside the
            // circle.
            double height = bitmap.PixelHeight;
            for (int i = 0; i < count; i++)
            {
                double X2 = X * 2 / height - 1;
                double Y2 = -(Y * 2 / height - 1);
                hsv.S = Math.Sqrt(X2 * X2 + Y2 * Y2);
                // At the exact centre X2 = 0, Y2 = 0 gives NaN hue, while S = 0 there.
                hsv.H = Math.Atan(Y2 / X2) * 180 / Math.PI + (X2 < 0 ? 180 : 0);
                if (hsv.H < 0) hsv.H += 360;
                Color rgb = hsv.ToRgb();
                // Pixels outside the unit circle are still painted in a colour but at alpha 76 of
                // 255, roughly 30 percent, softening the edge.
                if (hsv.S > 1) rgb.A = 76; //For border pixels, use a bit of alpha channel to make blurry borders
                target[i] = ColorControlBlender.ColorToInt(rgb);
                if (++X >= bitmap.PixelWidth)
                {
                    // Walks pixels row-major, so index i matches the stride-ordered layout
                    // WritePixels expects.
                    X = 0; Y++;
                }
            }

            //Update bitmap
            bitmap.WritePixels(new Int32Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight), target, bitmap.PixelWidth * bitmap.Format.BitsPerPixel / 8, 0, 0);
        }

        /// <summary>
        /// Sets slider background.
        /// </summary>
        /// <param name="slider">Slider to set background.</param>
        /// <param name="hsvColor">Current color in Hsv format.</param>
        /// <param name="initializing">Initializing indicator</param>
        private void SetSliderBackground(Slider slider, HsvColor hsvColor, Boolean initializing)
        {
            // we need a hsv brush
            LinearGradientBrush brush = slider.Background as LinearGradientBrush;
            // An existing brush is reused on updates so only the first stop's colour changes.
            // Initialization always rebuilds it.
            if (brush == null || initializing)
            {
                // create brush
                brush = new LinearGradientBrush();

                // add gradient stops
                brush.GradientStops.Add(new GradientStop { Offset = 0 });
                // Stop 0 holds the current hue and saturation at full value and stop 1 is black,
                // giving the brightness range.
                brush.GradientStops.Add(new GradientStop { Offset = 1, Color = Colors.Black });

                // create brush
                if (slider.Orientation == Orientation.Vertical)
                {
                    // Vertical sliders run top to bottom, so full brightness is drawn at the top.
                    brush.StartPoint = new Point(0.5, 0);
                    brush.EndPoint = new Point(0.5, 1);
                }
                else
                {
                    brush.StartPoint = new Point(0, 0.5);
                    brush.EndPoint = new Point(1, 0.5);
                }

                // set brush as background
                slider.Background = brush;
            }

            // update user color
            hsvColor.V = 1;
            // Value is fixed at 1 so the gradient shows the brightest form of the colour whatever
            // the slider value is. The HsvColor parameter is a local copy, so the caller is
            // unaffected.
            brush.GradientStops[0].Color = hsvColor.ToRgb();
        }
    }

    /// <summary>
    /// Represents Hsv gradient color blender.
    /// </summary>
    public class HSVGradientColorBlender : ColorControlBlender
    {
        /// <summary>
        /// Initializes color blender.
        /// </summary>
        /// <param name="canvas">Canvas to render.</param>
        /// <param name="slider">Optional slider control.</param>
        /// <param name="color">Initial color.</param>
        public override void Initialize(Canvas canvas, Slider slider, Color color)
        {
            if (slider != null)
            {
                // init slider values
                slider.Minimum = 0;
                // Here the slider carries hue in degrees and the canvas carries saturation (X) and
                // value (Y).
                slider.Maximum = 360; //Hue
                slider.SmallChange = 1; //Hue
                slider.AutoToolTipPrecision = 0;
                // Reversed direction puts hue 0 at the bottom of a vertical slider, against a
                // gradient whose stops start with hue 0 at the top offset.
                slider.IsDirectionReversed = true; //Hue
                SetSliderBackground(slider);
            }

            // init canvas background
            if (canvas != null)
                SetCanvasBackground(canvas, slider, HsvColor.FromRgb(color).H, true);
        }

        /// <summary>
        /// Updates canvas and slider colors.
        /// </summary>
        /// <param name="canvas">Canvas to update.</param>
        /// <param name="slider">Slider to update.</param>
        /// <param name="position">Current mouse position (from 0,0 to 1,1).</param>
        /// <param name="color">Current color.</param>
        /// <param name="sizeChanged">Defines if canvas size has been changed.</param>
        public override void Update(Canvas canvas, Slider slider, Point position, Color color, Boolean sizeChanged)
        {
            // update canvas background
            if (canvas != null && slider != null)
                SetCanvasBackground(canvas, slider, slider.Value, sizeChanged);

            // set tooltips
            var hsv = HsvColor.FromRgb(color);
            CanvasToolTip = String.Format("S: {0:N2}  V: {1:N2}", hsv.S, hsv.V);
            SliderToolTip = String.Format("Hue: {0:N0}", hsv.H);
        }

        /// <summary>
        /// Returns position from the color.
        /// </summary>
        /// <param name="color">Input color.</param>
        /// <param name="canvasPosition">Calculated position on the canvas.</param>
        /// <param name="sliderValue">Corresponding value of the slider.</param>
        public override void GetPositions(Color color, out Point canvasPosition, out double sliderValue)
        {
            // get hsv
            var hsv = HsvColor.FromRgb(color);

            // compute positions
            sliderValue = hsv.H;
            // Saturation grows to the right and value grows upward, hence 1 - V on the screen Y
            // axis.
            canvasPosition = new Point(hsv.S, 1 - hsv.V);
        }

        /// <summary>
        /// Returns color from canvas position and slider value.
        /// </summary>
        /// <param name="canvasPosition">Position on the canvas.</param>
        /// <param name="sliderValue">Slider value.</param>
        /// <returns>Converted color.</returns>
        public override Color GetColor(Point canvasPosition, double sliderValue)
        {
            // compute positions
            HsvColor hsv = new HsvColor
            {
                V = 1 - canvasPosition.Y,
                S = canvasPosition.X,
                H = sliderValue
            };
            return hsv.ToRgb();
        }

        /// <summary>
        ///  Sets canvas background.
        /// </summary>
        /// <param name="canvas">Canvas to set background.</param>
        /// <param name="slider">Slider to set background.</param>
        /// <param name="hue">Hue value.</param>
        /// <param name="reset">Reset element</param>
        private void SetCanvasBackground(Canvas canvas, Slider slider, Double hue, Boolean reset)
        {
            // The brush is only rebuilt on reset, because the hue stop is bound to the slider and
            // follows its value on its own.
            if (!reset) return;

            // reset brushes
            DrawingBrush drawingBrush = canvas.Background as DrawingBrush;
            if (drawingBrush == null)
                canvas.Background = drawingBrush = new DrawingBrush();

            // reset drawin group
            DrawingGroup drawingGroup = drawingBrush.Drawing as DrawingGroup;
            if (drawingGroup == null)
            {
                drawingBrush.Drawing = drawingGroup = new DrawingGroup();
                // Child 0 is the hue-to-black rectangle and child 1 is the white overlay. Removing
                // child 1 before re-adding keeps exactly two children.
                drawingGroup.Children.Add(new GeometryDrawing());
            }
            else if (drawingGroup.Children.Count > 1)
                drawingGroup.Children.RemoveAt(1);

            // update geometry
            GeometryDrawing mainDrawing = (GeometryDrawing)drawingGroup.Children[0];
            // Geometry uses the current render size, so it must be rebuilt whenever the canvas
            // size changes.
            mainDrawing.Geometry = new RectangleGeometry(new Rect(0.0, 0.0, canvas.RenderSize.Width, canvas.RenderSize.Height));

            // update brush
            LinearGradientBrush brush = new LinearGradientBrush(new HsvColor(hue, 1.0, 1.0).ToRgb(), Colors.Black, 90);
            // Binding the hue stop to the slider value keeps the square's hue in sync without
            // calling this method again.
            brush.GradientStops[0].Bind(GradientStop.ColorProperty, slider, RangeBase.ValueProperty, BindingMode.OneWay, ValueConverterBase<HueToColorValueConverter>.Default);
            mainDrawing.Brush = brush;

            // create second drawing
            DrawingGroup antiAliasingDrawingGroup = new DrawingGroup();
            drawingGroup.Children.Add(antiAliasingDrawingGroup);

            // add white/transparent drawing
            GeometryDrawing antiAliasingDrawing = new GeometryDrawing();
            antiAliasingDrawingGroup.Children.Add(antiAliasingDrawing);
            antiAliasingDrawing.Geometry = new RectangleGeometry(new Rect(0.0, 0.0, canvas.RenderSize.Width, canvas.RenderSize.Height));
            // Overlay is vertical white to black, masked horizontally from opaque on the left to
            // transparent on the right, so saturation falls toward the left edge.
            antiAliasingDrawing.Brush = new LinearGradientBrush(Colors.White, Colors.Black, 90);

            // define opacity mask for anti aliasing
            antiAliasingDrawingGroup.OpacityMask = new LinearGradientBrush(Colors.Black, Colors.Transparent, 0);

            // improve (materialize everything)
            antiAliasingDrawingGroup.Freeze();
        }

        /// <summary>
        /// Sets slider background.
        /// </summary>
        /// <param name="slider">Slider to set background.</param>
        private void SetSliderBackground(Slider slider)
        {
            // get the brush
            LinearGradientBrush brush = slider.Background as LinearGradientBrush;
            if (brush == null || brush.GradientStops.Count != 30)
            {
                // create granularity
                double granularity = 1.0 / 31.0;

                // create brush
                brush = new LinearGradientBrush { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1) };
                for (int i = 0; i < 30; i++)
                    brush.GradientStops.Add(new GradientStop { Offset = i * granularity });

                // define last gradientstop
                brush.GradientStops.Add(new GradientStop { Offset = 1 });

                // set background
                slider.Background = brush;
            }

            // update gradientstop color
            double stepSize = 360 / 30.0;
            for (int i = 0; i < 30; i++)
                brush.GradientStops[i].Color = HsvColor.ToRgb(i * stepSize, 1, 1);

            // last gradientstop
            brush.GradientStops[30].Color = HsvColor.ToRgb(0, 1, 1);
        }
    }
}
