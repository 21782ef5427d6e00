using System;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// HSL (Hue Saturation Lightness) to RGB colour conversion 
    /// http://en.wikipedia.org/wiki/HSL_and_HSV
    /// </summary>
    /// <remarks>
    /// H [0, 360) S [0, 1] L [0, 1]
    /// </remarks>
    public class HslColor
    {
        /// <summary>
        /// The hue angle
        /// </summary>
        public double H { get; set; }
        /// <summary>
        /// Hue saturation
        /// </summary>
        public double S { get; set; }
        /// <summary>
        /// Hue lightness
        /// </summary>
        public double L { get; set; }
        /// <summary>
        /// Creates a new instance of a HSL color
        /// </summary>
        public HslColor()
        {
        }
        /// <summary>
        /// Creates a new instance of a HSL color
        /// </summary>
        public HslColor(double h, double s, double l)
        {
            this.H = h;
            this.S = s;
            this.L = l;
        }
        /// <summary>
        /// Converts the HSL color to a standard WPF color
        /// </summary>
        /// <returns></returns>
        public Color ToRgb()
        {
            return ToRgb(this.H, this.S, this.L);
        }

        /// <summary>
        /// conver to a HslColor from a rgb
        /// </summary>
        /// <param name="rgb"></param>
        /// <returns></returns>
        public static HslColor FromRgb(Color rgb)
        {
            return FromRgb(rgb.R, rgb.G, rgb.B);
        }
        /// <summary>
        /// conver to a HslColor from a rgb
        /// </summary>
        /// <returns></returns>
        public static HslColor FromRgb(int r, int g, int b)
        {
            // Worked example: (255, 0, 0) gives L = 0.5, S = 1 and H = 0; (128, 128, 128) gives S
            // = 0, H = 0 and L about 0.502.
            HslColor ret = new HslColor();

            double var_R = (r / 255.0);
            double var_G = (g / 255.0);
            double var_B = (b / 255.0);

            double var_Min = Math.Max(var_R, Math.Max(var_G, var_B));
            double var_Max = Math.Min(var_R, Math.Min(var_G, var_B));
            double del_Max = var_Min - var_Max;


            // Lightness is the midpoint of the largest and smallest channel, each scaled to [0,
            // 1].
            ret.L = (var_Min + var_Max) / 2;



            // Equal channels are a grey, which has no hue, so hue and saturation are reported as
            // 0.
            if (var_Min == var_Max)
            {
                ret.S = 0;
                ret.H = 0;
            }
            else
            {
                // Saturation is divided by a different term in each half of the lightness range,
                // so S stays within [0, 1].
                if (ret.L <= 0.5)
                    ret.S = (var_Min - var_Max) / (var_Min + var_Max);
                else
                    ret.S = (var_Min - var_Max) / (2 - var_Min - var_Max);

                double del_R = (((var_Min - var_R) / 6.0) + (del_Max / 2.0)) / del_Max;
                double del_G = (((var_Min - var_G) / 6.0) + (del_Max / 2.0)) / del_Max;
                double del_B = (((var_Min - var_B) / 6.0) + (del_Max / 2.0)) / del_Max;

                double H = 0.0;

                if (var_R == var_Min) H = del_B - del_G;
                else if (var_G == var_Min) H = (1.0 / 3.0) + del_R - del_B;
                else if (var_B == var_Min) H = (2.0 / 3.0) + del_G - del_R;

                // The hue fraction is wrapped into [0, 1] before it is scaled to degrees, so H
                // stays within [0, 360].
                if (H < 0)
                    H += 1;
                if (H > 1)
                    H -= 1;

                ret.H = (360.0 * H);
            }

            return ret;
        }

        /// <summary>
        /// Converts a HSL color to a standard WFP color
        /// </summary>
        /// <remarks>
        /// H [0, 360) S [0, 1] L [0, 1]
        /// </remarks>
        public static Color ToRgb(double h, double s, double l)
        {
            double r, g, b;
            // L and S are clamped to [0, 1]; H is not clamped here, and hue_2_rgb wraps it by one
            // turn only.
            if (l < 0.0)
                l = 0.0;
            else if (l > 1.0)
                l = 1.0;

            if (s < 0.0)
                s = 0.0;
            else if (s > 1.0)
                s = 1.0;


            // A zero saturation is a grey: every channel takes the lightness, for example l = 0.5
            // gives 127 for each channel.
            if (s == 0)
            {
                r = (byte)(l * 255.0);
                g = (byte)(l * 255.0);
                b = (byte)(l * 255.0);
            }
            else
            {
                double H, t1, t2, t3;

                // t2 is the highest channel value for this lightness and t1 the lowest; example: l
                // = 0.5, s = 1 gives t2 = 1 and t1 = 0.
                if (l < 0.5)
                    t2 = l * (1.0 + s);
                else
                    t2 = l + s - s * l;

                H = (h / 360.0);

                t1 = 2.0 * l - t2;

                // Red is sampled a third of a turn ahead of the hue and blue a third behind it, so
                // the three channels are 120 degrees apart.
                r = 255.0 * hue_2_rgb(t1, t2, H + (1.0 / 3.0));
                g = 255.0 * hue_2_rgb(t1, t2, H);
                b = 255.0 * hue_2_rgb(t1, t2, H - (1.0 / 3.0));
            }

            return Color.FromRgb((byte)Math.Round(r), (byte)Math.Round(g), (byte)Math.Round(b));
        }
        /// <summary>
        /// Returns a channel value for the hue fraction vh: it ramps from v1 to v2 over the first
        /// sixth, holds v2 up to one half, ramps back down until two thirds, then stays at v1.
        /// </summary>
        private static double hue_2_rgb(double v1, double v2, double vh)
        {
            // Only one turn is added or removed, so vh must lie within [-1, 2] for the result to
            // follow the hue.
            if (vh < 0.0)
                vh++;
            if (vh > 1.0)
                vh--;

            if ((6.0 * vh) < 1.0)
                return v1 + (v2 - v1) * 6.0 * vh;
            else if ((2.0 * vh) < 1.0)
                return v2;
            else if ((3.0 * vh) < 2.0)
                return v1 + (v2 - v1) * ((2.0 / 3.0) - vh) * 6.0;
            else
                return v1;
        }


    }
}
