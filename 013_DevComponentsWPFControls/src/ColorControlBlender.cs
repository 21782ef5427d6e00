/*
 * Base for colour pickers that pair a two-dimensional canvas with a slider. Subclasses paint both
 * controls, map between a colour and a canvas position plus slider value, and publish tooltip text
 * through the two properties. The shared helpers give each subclass a bitmap kept on the canvas
 * background and a way to pack a colour into that bitmap's pixel format.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevComponents.WPF.Controls
{
    public abstract class ColorControlBlender : DependencyObject
    {
        public static readonly DependencyProperty CanvasToolTipProperty =
            DependencyProperty.Register("CanvasToolTip", typeof(object), typeof(ColorControlBlender));
        public static readonly DependencyProperty SliderToolTipProperty =
            DependencyProperty.Register("SliderToolTip", typeof(object), typeof(ColorControlBlender));

        #region Public Properties

        public object CanvasToolTip
        {
            get { return GetValue(CanvasToolTipProperty); }
            set { SetValue(CanvasToolTipProperty, value); }
        }

        public object SliderToolTip
        {
            get { return GetValue(SliderToolTipProperty); }
            set { SetValue(SliderToolTipProperty, value); }
        }

        #endregion //Public Properties


        #region Methods

        /// <summary>
        /// Reuses the canvas's ImageBrush across calls and makes a new bitmap only when the rounded
        /// render size changes. At 96 DPI the bitmap's Width and Height equal its pixel size, so
        /// the comparison is in pixels. Returns null before the canvas has a size, and callers then
        /// skip painting.
        /// </summary>
        protected static WriteableBitmap GetWritableBitmap(Canvas canvas)
        {
            int width = (int)Math.Round(canvas.RenderSize.Width);
            int height = (int)Math.Round(canvas.RenderSize.Height);

            if(width == 0 || height == 0)
            {
                return null;
            }

            ImageBrush ib = canvas.Background as ImageBrush;
            if(ib == null)
            {
                canvas.Background = ib = new ImageBrush { Stretch = Stretch.None };
            }

            var wb = ib.ImageSource as WriteableBitmap;
            if(wb == null || wb.Width != width || wb.Height != height)
            {
                ib.ImageSource = wb = new WriteableBitmap(width, height, 96, 96, PixelFormats.Pbgra32, null);
            }

            return wb;
        }

        protected static int ColorToInt(Color color)
        {
            // Packs a colour as a premultiplied Pbgra32 pixel by scaling each channel by
            // (A+1)/256. With A=255, R=200 stays 200; with A=76, R=200 becomes 200*77>>8 = 60.
            int a = (int)(color.A + 1);
            int c = (color.A << 24)
                    | (((byte)(color.R * a >> 8)) << 16)
                    | (((byte)(color.G * a >> 8)) << 8)
                    | (((byte)(color.B * a >> 8)));
            return c;
        }

        #endregion //Methods


        #region Abstract Members

        public abstract void Initialize(Canvas canvas, Slider slider, Color color);
        public abstract void Update(Canvas canvas, Slider slider, Point position, Color color, bool sizeChanged);
        public abstract void GetPositions(Color color, out Point canvasPosition, out double sliderValue);
        public abstract Color GetColor(Point canvasPosition, double sliderValue);

        #endregion //Abstract Members
    }
}
