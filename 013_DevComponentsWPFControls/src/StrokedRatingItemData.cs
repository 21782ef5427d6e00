/*
 * Supplies the stroke and fill brushes for a rating item's rated, unrated, preview and average
 * states, most of them derived from BaseColor by shifting hue, saturation or value through
 * HsvColor. Each getter builds its brush on first read while the backing field is null, then
 * caches it. Changing BaseColor later affects only brushes not yet read, or ones reset by
 * assigning null. Brushes derived from BaseColor stay null while BaseColor is null; the two
 * unrated brushes use fixed colors instead. A subclass constructor runs after this one, so it can
 * replace the default BaseColor, as StarRatingItemData does.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides abstract data class which consists of stroked and filled data
    /// </summary>
    public abstract class StrokedRatingItemData : RatingItemData
    {
        /// <summary>
        /// Backing caches for the brush properties. Null means the brush is not built yet or was
        /// reset, and the next read rebuilds it from the current BaseColor.
        /// </summary>
        private Brush _UnratedStrokeBrush;
        private Brush _UnratedFillBrush;
        private Brush _RatedStrokeBrush;
        private Brush _RatedFillBrush;
        private Brush _PreviewUnratedStrokeBrush;
        private Brush _PreviewUnratedFillBrush;
        private Brush _PreviewRatedStrokeBrush;
        private Brush _PreviewRatedFillBrush;
        private Brush _AverageRatedStrokeBrush;
        private Brush _AverageRatedFillBrush;

        public StrokedRatingItemData()
        {
            // Default seed for the derived brushes. It is set before any getter can run, so the
            // first read sees a color unless a caller or subclass clears it.
            BaseColor = Colors.Blue;
        }

        /// <summary>
        /// Specifies the base color from which all other brushes are derived from.
        /// </summary>
        public Color? BaseColor { get; set; }

        /// <summary>
        /// Gets or sets the brush used to stroke 
        /// </summary>
        public Brush UnratedStrokeBrush 
        { 
            get
            {
                // This brush does not depend on BaseColor, so it exists even when BaseColor is
                // null.
                if (_UnratedStrokeBrush == null)
                {
                    _UnratedStrokeBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#C0C0C0"));
                }
                return _UnratedStrokeBrush;
            }
            set
            {
                _UnratedStrokeBrush = value;
            }
        }

        public Brush UnratedFillBrush
        {
            get
            {
                if (_UnratedFillBrush == null)
                {
                    // StartPoint and EndPoint use the brush's default relative coordinates, so the
                    // gradient runs from the item's top edge to its bottom edge. Every gradient
                    // brush here uses the same layout.
                    LinearGradientBrush b = new LinearGradientBrush() { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1) };
                    b.GradientStops.Add(new GradientStop() { Color = (Color)ColorConverter.ConvertFromString("#FBFBFB"), Offset = 0 });
                    b.GradientStops.Add(new GradientStop() { Color = (Color)ColorConverter.ConvertFromString("#E8E8E8"), Offset = 1 });
                    _UnratedFillBrush = b;
                }
                return _UnratedFillBrush;
            }
            set
            {
                _UnratedFillBrush = value;
            }
        }

        public Brush RatedStrokeBrush
        {
            get
            {
                if (_RatedStrokeBrush == null)
                {
                    // With BaseColor null nothing is cached and the getter returns null. It
                    // retries on every later read until BaseColor is set.
                    if (BaseColor != null)
                    {
                        var hsl = HsvColor.FromRgb((Color)BaseColor);
                        // Darkens by half the value scale with a floor of 0.05, so the stroke
                        // never reaches full black. For example, V 1.0 gives 0.5 and V 0.3 gives
                        // 0.05.
                        hsl.V = Math.Max(hsl.V - 0.5, 0.05);
                        _RatedStrokeBrush = new SolidColorBrush(hsl.ToRgb());
                    }
                }
                return _RatedStrokeBrush;
            }
            set
            {
                _RatedStrokeBrush = value;
            }
        }

        public Brush RatedFillBrush
        {
            get
            {
                if (_RatedFillBrush == null)
                {
                    if (BaseColor != null)
                    {
                        var b = new LinearGradientBrush() { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1) };

                        HsvColor whiteRgb = HsvColor.FromRgb((Color)BaseColor);
                        // The top stop keeps the base hue and value with saturation forced to
                        // 0.06, giving a near-white tint. It fades to the unchanged base color at
                        // the bottom.
                        whiteRgb.S = 0.06;
                        b.GradientStops.Add(new GradientStop() { Color = whiteRgb.ToRgb(), Offset = 0 });
                        b.GradientStops.Add(new GradientStop() { Color = (Color)BaseColor, Offset = 1 });
                        _RatedFillBrush = b;
                    }
                }
                return _RatedFillBrush;
            }
            set
            {
                _RatedFillBrush = value;
            }
        }

        public Brush PreviewUnratedStrokeBrush
        {
            get
            {
                if (_PreviewUnratedStrokeBrush == null)
                {
                    if (BaseColor != null)
                    {
                        var hsl = HsvColor.FromRgb((Color)BaseColor);
                        // Saturation and value are fixed rather than offset, so only the hue of
                        // BaseColor carries into this stroke.
                        hsl.S = 0.2;
                        hsl.V = 0.8;
                        _PreviewUnratedStrokeBrush = new SolidColorBrush(hsl.ToRgb());
                    }
                }
                return _PreviewUnratedStrokeBrush;
            }
            set
            {
                _PreviewUnratedStrokeBrush = value;
            }
        }

        public Brush PreviewUnratedFillBrush
        {
            get
            {
                if (_PreviewUnratedFillBrush == null)
                {
                    if (BaseColor != null)
                    {
                        var b = new LinearGradientBrush() { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1) };

                        var hsl = HsvColor.FromRgb((Color)BaseColor);
                        // One HsvColor is reused for both stops: it is converted at saturation
                        // 0.01 for the top stop and at 0.05 for the bottom. Both stops therefore
                        // share hue and value.
                        hsl.S = 0.01;
                        b.GradientStops.Add(new GradientStop() { Color = hsl.ToRgb(), Offset = 0 });
                        hsl.S = 0.05;
                        b.GradientStops.Add(new GradientStop() { Color = hsl.ToRgb(), Offset = 1 });

                        _PreviewUnratedFillBrush = b;
                    }
                }
                return _PreviewUnratedFillBrush;
            }
            set
            {
                _PreviewUnratedFillBrush = value;
            }
        }

        public Brush PreviewRatedStrokeBrush
        {
            get
            {
                if (_PreviewRatedStrokeBrush == null)
                {
                    if (BaseColor != null)
                    {
                        var hsl = HsvColor.FromRgb((Color)BaseColor);
                        // Darkens more strongly than RatedStrokeBrush. V 1.0 gives 0.2, while any
                        // V below 0.825 ends at the 0.025 floor.
                        hsl.V = Math.Max(hsl.V - 0.8, 0.025);
                        _PreviewRatedStrokeBrush = new SolidColorBrush(hsl.ToRgb());
                    }
                }
                return _PreviewRatedStrokeBrush;
            }
            set
            {
                _PreviewRatedStrokeBrush = value;
            }
        }

        public Brush PreviewRatedFillBrush
        {
            get
            {
                if (_PreviewRatedFillBrush == null)
                {
                    if (BaseColor != null)
                    {
                        var b = new LinearGradientBrush() { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1) };
                        HsvColor whiteRgb = HsvColor.FromRgb((Color)BaseColor);
                        // Works like RatedFillBrush but with saturation 0.3 at the top, so the
                        // preview fill is more tinted than the rated one.
                        whiteRgb.S = 0.3;
                        b.GradientStops.Add(new GradientStop() { Color = whiteRgb.ToRgb(), Offset = 0 });
                        b.GradientStops.Add(new GradientStop() { Color = (Color)BaseColor, Offset = 1 });
                        _PreviewRatedFillBrush = b;
                    }
                }
                return _PreviewRatedFillBrush;
            }
            set
            {
                _PreviewRatedFillBrush = value;
            }
        }

        public Brush AverageRatedStrokeBrush
        {
            get
            {
                if (_AverageRatedStrokeBrush == null)
                {
                    if (BaseColor != null)
                    {
                        var hsl = HsvColor.FromRgb((Color)BaseColor);
                        // Rotates the hue back 60 degrees and wraps negatives into range; for
                        // example, H 30 becomes -30 and then 330. Both average brushes use this
                        // shifted hue, not the base hue.
                        hsl.H = hsl.H - 60;
                        if (hsl.H < 0)
                        {
                            hsl.H = 360 + hsl.H;
                        }
                        // Unlike RatedStrokeBrush, the floor here is 0, so a base value of 0.5 or
                        // less gives a black stroke.
                        hsl.V = Math.Max(0, hsl.V - 0.5);
                        _AverageRatedStrokeBrush = new SolidColorBrush(hsl.ToRgb());
                    }
                }
                return _AverageRatedStrokeBrush;
            }
            set
            {
                _AverageRatedStrokeBrush = value;
            }
        }

        public Brush AverageRatedFillBrush
        {
            get
            {
                if (_AverageRatedFillBrush == null)
                {
                    if (BaseColor != null)
                    {
                        var hsl = HsvColor.FromRgb((Color)BaseColor);
                        hsl.H = hsl.H - 60;
                        if (hsl.H < 0)
                        {
                            hsl.H = 360 + hsl.H;
                        }

                        var b = new LinearGradientBrush() { StartPoint = new Point(0.5, 0), EndPoint = new Point(0.5, 1) };

                        // Saturation is saved so the top stop can be desaturated by 0.3, while the
                        // bottom stop gets the saved saturation back but is darkened by 0.3. For
                        // example, S 0.8 and V 1.0 give a top of S 0.5, V 1.0 and a bottom of S
                        // 0.8, V 0.7.
                        var S = hsl.S;
                        hsl.S = Math.Max(0, S - 0.3);
                        b.GradientStops.Add(new GradientStop() { Color = hsl.ToRgb(), Offset = 0 });
                        hsl.S = S;
                        hsl.V = Math.Max(0, hsl.V - 0.3);
                        b.GradientStops.Add(new GradientStop() { Color = hsl.ToRgb(), Offset = 1 });

                        _AverageRatedFillBrush = b;
                    }
                }
                return _AverageRatedFillBrush;
            }
            set
            {
                _AverageRatedFillBrush = value;
            }
        }
    }
}
