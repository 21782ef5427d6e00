/*
 * Converts a WPF Color to hue in degrees plus saturation and brightness from 0 to 1, and back
 * again, carrying alpha unchanged. FromColor derives all three from the largest and smallest
 * normalized channels. ToColor splits the hue circle into six 60 degree sectors and rebuilds the
 * channels from p, q and t.
 */
using System;
using System.Windows.Media;

namespace Common.WPF
{
    public sealed class HsbColor
    {
        public double H { get; set; }
        public double S { get; set; }
        public double B { get; set; }
        public byte A { get; set; }

        public static HsbColor FromColor(Color rgbColor)
        {
            var ret = new HsbColor();

            ret.A = rgbColor.A;

            double red = ((double)rgbColor.R / 255);
            double green = ((double)rgbColor.G / 255);
            double blue = ((double)rgbColor.B / 255);

            var max = Math.Max(red, Math.Max(green, blue));
            var min = Math.Min(red, Math.Min(green, blue));

            // Grays, white and black have no defined hue and get 0.
            if (max == min)
            {
                ret.H = 0;
            }
            else
            {
                if (max == red)
                {
                    // Adding 360 before the remainder keeps hue non-negative when blue exceeds
                    // green: magenta (255,0,255) gives -60 + 360 = 300.
                    ret.H = (((60 * (green - blue) / (max - min)) + 360) % 360);
                }
                else if (max == green)
                {
                    ret.H = ((60 * (blue - red) / (max - min)) + 120);
                }
                else
                {
                    ret.H = ((60 * (red - green) / (max - min)) + 240);
                }
            }

            // Black would divide by zero, so its saturation is set to 0.
            if (max == 0)
            {
                ret.S = 0;
            }
            else
            {
                ret.S = (1 - (min / max));
            }
            ret.B = max;

            return ret;
        }

        public Color ToColor()
        {
            Color ret;

            ret = new Color();

            ret.A = this.A;

            // H of 300 with S and B of 1 gives sector 5 and f of 0, so p = 0 and q = 1, producing
            // (255,0,255); a hue of 360 wraps to sector 0. A negative hue yields a negative sector
            // that matches no case, leaving R, G and B at 0.
            int hi = (int)Math.Floor(this.H / 60) % 6;
            double f = (this.H / 60) - (Math.Floor(this.H / 60));

            double p = B * (1 - S);
            double q = B * (1 - f * S);
            double t = B * (1 - (1 - f) * S);

            switch (hi)
            {
                case 0:
                    // The byte cast truncates, so 0.5 * 255 becomes 127.
                    ret.R = (byte)(this.B * 255);
                    ret.G = (byte)(t * 255);
                    ret.B = (byte)(p * 255);
                    break;
                case 1:
                    ret.R = (byte)(q * 255);
                    ret.G = (byte)(this.B * 255);
                    ret.B = (byte)(p * 255);
                    break;
                case 2:
                    ret.R = (byte)(p * 255);
                    ret.G = (byte)(this.B * 255);
                    ret.B = (byte)(t * 255);
                    break;
                case 3:
                    ret.R = (byte)(p * 255);
                    ret.G = (byte)(q * 255);
                    ret.B = (byte)(this.B * 255);
                    break;
                case 4:
                    ret.R = (byte)(t * 255);
                    ret.G = (byte)(p * 255);
                    ret.B = (byte)(this.B * 255);
                    break;
                case 5:
                    ret.R = (byte)(this.B * 255);
                    ret.G = (byte)(p * 255);
                    ret.B = (byte)(q * 255);
                    break;
            }

            return ret;
        }
    }
}
