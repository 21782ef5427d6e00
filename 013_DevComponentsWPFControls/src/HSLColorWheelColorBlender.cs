/*
 * Draws a hue/saturation wheel on the canvas and a lightness gradient on the slider, and converts
 * between an RGB colour and a wheel position plus lightness. Canvas positions run from 0 to 1 on
 * each axis and map to a -1..+1 grid centred on the wheel. The angle gives hue, 0 at the right and
 * 90 at the top, and the distance from the centre gives saturation. Initialize sets up the slider
 * and paints both backgrounds; Update repaints the wheel only after a size change but refreshes
 * the slider gradient and tooltips on each call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Blender where the canvas is a Color Wheel (H and S), and slider handles the L
    /// </summary>
    public class HSLColorWheelColorBlender : ColorControlBlender
    {
        public override void Initialize(Canvas canvas, Slider slider, Color color)
        {
            // The slider value is the lightness itself, from 0 to 1.
            slider.Minimum = 0d;
            slider.Maximum = 1d;
            slider.SmallChange = 0.001;
            slider.AutoToolTipPrecision = 2;
            slider.IsDirectionReversed = false;

            this.SetCanvasBackground(canvas);
            this.SetSliderBackground(slider, HslColor.FromRgb(color), true);
        }

        public override void Update(Canvas canvas, Slider slider, Point position, Color color, bool sizeChanged)
        {
            if(sizeChanged)
            {
                this.SetCanvasBackground(canvas);
            }
            // Lightness 0 is passed, but SetSliderBackground forces 0.5 for its middle stop, so
            // only the hue and saturation at the position matter.
            this.SetSliderBackground(slider, this.GetHsl(position, 0), false);

            HslColor hslColor = HslColor.FromRgb(color);

            // The tooltips describe the colour argument, not the position.
            this.CanvasToolTip = string.Format("Hue: {0:N0}  Sat: {1:N2}", hslColor.H, hslColor.S);
            this.SliderToolTip = string.Format("Lum: {0:N2}", hslColor.L);
        }

        public override Color GetColor(Point position, double sliderValue)
        {
            return this.GetHsl(position, sliderValue).ToRgb();
        }

        public override void GetPositions(Color color, out Point canvasPosition, out double sliderValue)
        {
            HslColor hsl = HslColor.FromRgb(color);

            // convert angle to radians
            double theta = Math.Pow(Math.Tan(hsl.H * (Math.PI / 180)), 2);

            // calculate xn and yn in -1 to +1 grid
            double xn = Math.Sqrt(theta * hsl.S * hsl.S / (1 + theta));
            // Since theta/(1+theta) equals sin² of the hue, xn is S·|sin H| and this yn is S·|cos
            // H|.
            double yn = Math.Sqrt(hsl.S * hsl.S - xn * xn);

            // adjust signs of xn and yn based on H
            if(hsl.H > 90)
            {
                if(hsl.H < 270)
                {
                    // Between 90 and 270 degrees the cosine is negative, so the horizontal part yn
                    // flips.
                    yn = -yn;
                }

                if(hsl.H > 180)
                {
                    // Above 180 degrees the sine is negative, so the vertical part xn flips; this
                    // test sits inside the first because any hue above 180 is above 90.
                    xn = -xn;
                }
            }

            // convert point to square and return
            canvasPosition = new Point((yn + 1) / 2, (-xn + 1) / 2);
            // yn goes to X and -xn to Y because canvas Y grows downward. Hue 0 with S=1 lands at
            // (1, 0.5), the middle of the right edge.
            sliderValue = hsl.L;
        }

        private HslColor GetHsl(Point position, double sliderValue)
        {
            // Inverse of GetPositions: Y is negated so up is positive, and 180 is added on the
            // left half to widen the arctangent's -90..90 range. Position (0.5, 0) gives hue 90.
            // Saturation is capped at 1, so points outside the wheel read as fully saturated.
            double x = position.X * 2 - 1;
            double y = -(position.Y * 2 - 1);

            return new HslColor()
            {
                H = Math.Atan(y / x) * (180 / Math.PI) + (x < 0 ? 180 : 0),
                S = Math.Min(1d, Math.Sqrt(x * x + y * y)),
                L = sliderValue,
            };
        }

        private void SetCanvasBackground(Canvas canvas)
        {
            WriteableBitmap wb = GetWritableBitmap(canvas);

            if(wb == null)
            {
                return;
            }

            int count = wb.PixelHeight * wb.PixelWidth;
            var bits = new int[count];

            HslColor color = new HslColor();
            color.L = 0.5d;
            // Both axes are scaled by the pixel height r, so pixel (j, k) maps to x = 2j/r-1 and y
            // = -(2k/r-1). On a 100-pixel-high bitmap, pixel (100, 50) gives x=1, y=0 and hue 0.
            double j = 0, k = 0, r = wb.PixelHeight;
            for(int index = 0; index < count; index++)
            {
                double x = j * 2 / r - 1;
                double y = -(k * 2 / r - 1);

                color.S = Math.Sqrt(x * x + y * y);
                color.H = Math.Atan(y / x) * (180 / Math.PI) + (x < 0 ? 180 : 0);

                // The lower-right quarter yields hues between -90 and 0; adding 360 keeps hue
                // within 0..360.
                if(color.H < 0)
                {
                    color.H += 360;
                }

                Color d = color.ToRgb();
                // Pixels outside the unit circle keep their colour but get alpha 76, so the
                // corners show faded.
                if(color.S > 1)
                {
                    d.A = 76;
                }

                bits[index] = ColorToInt(d);

                j++;
                if(j >= wb.PixelWidth)
                {
                    j = 0;
                    k++;
                }
            }

            // The stride is the byte width of one row, four bytes per Pbgra32 pixel.
            wb.WritePixels(new Int32Rect(0, 0, wb.PixelWidth, wb.PixelHeight), bits, wb.PixelWidth * wb.Format.BitsPerPixel / 8, 0, 0);
        }

        /// <summary>
        /// Keeps one white→colour→black brush along the slider's orientation. It is rebuilt on
        /// initialization or when the slider has no gradient brush; otherwise only the middle stop
        /// changes, set to the hue and saturation at lightness 0.5.
        /// </summary>
        private void SetSliderBackground(Slider slider, HslColor hslColor, bool initializing)
        {
            LinearGradientBrush lgb = slider.Background as LinearGradientBrush;
            if(lgb == null || initializing)
            {
                lgb = new LinearGradientBrush();
                lgb.GradientStops.Add(new GradientStop() { Offset = 0d, Color = Colors.White });
                lgb.GradientStops.Add(new GradientStop() { Offset = 0.5d });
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

            hslColor.L = 0.5d;
            lgb.GradientStops[1].Color = hslColor.ToRgb();
        }
    }
}
