using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents color in HSV/HSB representation
    /// </summary>
    public class HsvColor
    {
        /// <summary>
        /// Gets or sets hue component
        /// </summary>
        public double H { get; set; }

        /// <summary>
        /// Gets or sets saturation component
        /// </summary>
        public double S { get; set; }

        /// <summary>
        /// Gets or sets value/brightness component
        /// </summary>
        public double V { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HsvColor"/> class.
        /// </summary>
        public HsvColor()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HsvColor"/> class.
        /// </summary>
        /// <param name="h">Hue component</param>
        /// <param name="s">Saturation component</param>
        /// <param name="v">Value component</param>
        public HsvColor(double h, double s, double v)
        {
            H = h;
            S = s;
            V = v;
        }

        /// <summary>
        /// Converts this HsvColor representation to Color
        /// </summary>
        /// <returns>Color</returns>
        public Color ToRgb()
        {
            return ToRgb(H, S, V);
        }

        /// <summary>
        /// Converts given RGB representation to HsvColor
        /// </summary>
        /// <param name="rgb">RGB color</param>
        /// <returns>HsvColor</returns>
        public static HsvColor FromRgb(Color rgb)
        {
            return FromRgb(rgb.R, rgb.G, rgb.B);
        }

        /// <summary>
        /// Expects channels from 0 to 255 and returns H in degrees [0, 360) with S and V in [0, 1].
        /// Example: (255, 128, 0) has max 255 and delta 255, so S is 1, V is 1 and H is 128/255*60,
        /// about 30.1.
        /// </summary>
        public static HsvColor FromRgb(int r, int g, int b)
        {
            double delta;
            double min = System.Math.Min(System.Math.Min(r, g), b);
            double max = System.Math.Max(System.Math.Max(r, g), b);
            
            delta = max - min;

            // Black has max 0; the guard avoids dividing by zero.
            var s = max == 0.0d ? 0.0d : delta / max;
            double h = 0;

            // Greys have no hue, so 0 is used.
            if (s == 0.0d)
            {
                h = 0.0;
            }
            else
            {
                // When channels tie for the maximum, red is checked first, then green.
                if (r == max)
                {
                    // between yellow & magenta
                    h = (g - b)/delta;
                }
                else if (g == max)
                {
                    // between cyan & yellow
                    h = 2 + (b - r)/delta;
                }
                else if (b == max)
                {
                    // between magenta & cyan
                    h = 4 + (r - g) / delta;
                }

                h *= 60d;

                // avoid negative values
                if (h < 0)
                {
                    // When red is the maximum and blue exceeds green, the raw hue is negative.
                    // Example: (255, 0, 128) gives about -30.1, which becomes 329.9.
                    h += 360.0;
                }
            }
                                             
            return new HsvColor(h, s, max / 255.0);
        }

        /// <summary>
        /// Converts given HSV values to RGB representation
        /// </summary>
        /// <param name="h">Hue component</param>
        /// <param name="s">Saturation component</param>
        /// <param name="v">Value component</param>
        /// <returns>Color</returns>
        public static Color ToRgb(double h, double s, double v)
        {
            // Out-of-range hues become 0 rather than wrapping, so 370 gives 0, not 10.
            if (h < 0.0d || h >= 360.0d) h = 0.0d;

            if (s < 0.0d)
                s = 0.0d;
            else if (s > 1.0d)
                s = 1.0d;

            if (v < 0.0d)
                v = 0.0d;
            else if (v > 1.0d)
                v = 1.0d;

            double r, g, b;
            if (s == 0.0d)
            {
                r = (double)v;
                g = (double)v;
                b = (double)v;
            }
            else
            {
                h /= 60.0d;
                // i is the 60-degree sector, 0 to 5, and f is the position inside it. Example: h
                // 90 becomes 1.5, giving i 1 and f 0.5.
                int i = (int)h;
                double f = h - i;
                
                double p = v * (1.0d - s);
                double q = v * (1.0d - s * f);
                double t = v * (1.0d - s * (1.0d - f));

                switch (i)
                {
                    case 0:
                        {
                            r = v;
                            g = t;
                            b = p;
                            break;
                        }
                    case 1:
                        {
                            r = q;
                            g = v;
                            b = p;
                            break;
                        }
                    case 2:
                        {
                            r = p;
                            g = v;
                            b = t;
                            break;
                        }
                    case 3:
                        {
                            r = p;
                            g = q;
                            b = v;
                            break;
                        }
                    case 4:
                        {
                            r = t;
                            g = p;
                            b = v;
                            break;
                        }
                    // Covers sector 5 (300 to 360); since h is below 360, i never exceeds 5.
                    default:
                        {
                            r = v;
                            g = p;
                            b = q;
                            break;
                        }
                }

            }
            // Inputs are clamped to [0, 1], so each channel stays within 0 to 255 before the byte
            // cast. Math.Round rounds halves to even, so 127.5 becomes 128.
            return Color.FromRgb((byte)System.Math.Round(r * 255.0d), (byte)System.Math.Round(g * 255.0d), (byte)System.Math.Round(b * 255.0d));
        }
    }    
}
