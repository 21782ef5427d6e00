/*
 * Paints a hue-by-saturation rainbow on the canvas at lightness 0.5, with hue rising left to right
 * and saturation falling top to bottom, plus a white→colour→black lightness gradient on the
 * slider. GetColor and GetPositions invert each other over the 0..1 canvas square: X×360 is hue,
 * 1−Y is saturation, and the slider value is lightness. Initialize sets up the slider and paints
 * both; Update repaints the canvas only after a size change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Blender where the canvas H and S as the X and Y axis, and slider handles the L
    /// </summary>
    public class HSLRainbowColorBlender : ColorControlBlender
    {
        public override void Initialize(Canvas canvas, Slider slider, Color color)
        {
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
            // Only the hue and saturation at the position matter, because SetSliderBackground
            // overrides lightness with 0.5.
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
            // Hue 180 at saturation 0.25 maps to (0.5, 0.75).
            canvasPosition = new Point(hsl.H / 360, 1 - hsl.S);
            sliderValue = hsl.L;
        }

        private HslColor GetHsl(Point position, double sliderValue)
        {
            return new HslColor()
            {
                H = position.X * 360,
                S = 1 - position.Y,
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

            var bits = new int[wb.PixelHeight * wb.PixelWidth];

            HslColor color = new HslColor();
            color.L = 0.5d;
            int index = 0;
            // Row y uses S = 1 − y/height, so the top row is fully saturated and the last row
            // stays just above 0. Column x uses H = 360·x/width, so on a 360-pixel-wide bitmap
            // column 90 has hue 90 and hue 360 is never drawn.
            for(int y = 0; y < wb.PixelHeight; y++)
            {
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

        private void SetSliderBackground(Slider slider, HslColor hslColor, bool initializing)
        {
            // A new brush is built on initialization or when the slider lacks a gradient brush;
            // later calls only recolour the middle stop.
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
