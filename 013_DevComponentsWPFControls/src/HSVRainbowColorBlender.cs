/*
 * Uses the HSL rainbow's layout in HSV: the canvas shows hue along X and saturation down Y at full
 * value, and the slider runs from the pure colour to black. GetColor and GetPositions invert each
 * other: X×360 is hue, 1−Y is saturation, and the slider value is V. Initialize configures the
 * slider and paints both; Update repaints the canvas only after a size change and refreshes the
 * slider colour and tooltips every time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Blender where the canvas H and S as the X and Y axis, and slider handles the V
    /// </summary>
    public class HSVRainbowColorBlender : ColorControlBlender
    {
        public override void Initialize(Canvas canvas, Slider slider, Color color)
        {
            slider.Minimum = 0d;
            slider.Maximum = 1d;
            slider.SmallChange = 0.001;
            slider.AutoToolTipPrecision = 2;
            slider.IsDirectionReversed = false;

            this.SetCanvasBackground(canvas);
            this.SetSliderBackground(slider, HsvColor.FromRgb(color), true);
        }

        public override void Update(Canvas canvas, Slider slider, Point position, Color color, bool sizeChanged)
        {
            if(sizeChanged)
            {
                this.SetCanvasBackground(canvas);
            }
            // Passing 0 for V is harmless, since SetSliderBackground resets V to 1 for the
            // coloured stop.
            this.SetSliderBackground(slider, this.GetHsv(position, 0), false);

            HsvColor hsvColor = HsvColor.FromRgb(color);

            // The tooltips describe the colour argument, not the position.
            this.CanvasToolTip = string.Format("Hue: {0:N0}  S: {1:N2}", hsvColor.H, hsvColor.S);
            this.SliderToolTip = string.Format("V: {0:N2}", hsvColor.V);
        }

        public override Color GetColor(Point position, double sliderValue)
        {
            return this.GetHsv(position, sliderValue).ToRgb();
        }

        public override void GetPositions(Color color, out Point canvasPosition, out double sliderValue)
        {
            HsvColor hsv = HsvColor.FromRgb(color);
            // Hue 90 at saturation 0.5 maps to (0.25, 0.5).
            canvasPosition = new Point(hsv.H / 360, 1 - hsv.S);
            sliderValue = hsv.V;
        }

        private HsvColor GetHsv(Point position, double sliderValue)
        {
            return new HsvColor()
            {
                H = position.X * 360,
                S = 1 - position.Y,
                V = sliderValue,
            };
        }

        private void SetCanvasBackground(Canvas canvas)
        {
            WriteableBitmap wb = GetWritableBitmap(canvas);

            if(wb == null)
            {
                return;
            }

            var bits = new int[wb.PixelHeight * wb.PixelWidth];

            HsvColor color = new HsvColor();
            color.V = 1d;
            int index = 0;
            for(int y = 0; y < wb.PixelHeight; y++)
            {
                // Row y gives S = 1 − y/height and column x gives H = 360·x/width, so the top-left
                // pixel is hue 0 at full saturation and the last row is nearly grey.
                color.S = 1d - (y / (double)wb.PixelHeight);

                for(int x = 0; x < wb.PixelWidth; x++)
                {
                    color.H = 360d * x / wb.PixelWidth;

                    bits[index++] = ColorToInt(color.ToRgb());
                }
            }

            // The stride is four bytes per Pbgra32 pixel across one row.
            wb.WritePixels(new Int32Rect(0, 0, wb.PixelWidth, wb.PixelHeight), bits, wb.PixelWidth * wb.Format.BitsPerPixel / 8, 0, 0);
        }

        /// <summary>
        /// Unlike the HSL blenders, the brush has two stops: the colour at offset 0 and black at
        /// offset 1. It is rebuilt only on initialization or when the slider has no gradient brush.
        /// </summary>
        private void SetSliderBackground(Slider slider, HsvColor hsvColor, bool initializing)
        {
            LinearGradientBrush lgb = slider.Background as LinearGradientBrush;
            if(lgb == null || initializing)
            {
                lgb = new LinearGradientBrush();
                lgb.GradientStops.Add(new GradientStop() { Offset = 0d });
                lgb.GradientStops.Add(new GradientStop() { Offset = 1d, Color = Colors.Black });

                if(slider.Orientation == Orientation.Vertical)
                {
                    lgb.StartPoint = new Point(0.5, 0);
                    lgb.EndPoint = new Point(0.5, 1);
                }
                else
                {
                    lgb.StartPoint = new Point(0, 0.5);
                    lgb.EndPoint = new Point(1, 0.5);
                }

                slider.Background = lgb;
            }

            // V is forced to 1 so the first stop shows the brightest form of the hue and
            // saturation.
            hsvColor.V = 1d;
            lgb.GradientStops[0].Color = hsvColor.ToRgb();
        }
    }
}
