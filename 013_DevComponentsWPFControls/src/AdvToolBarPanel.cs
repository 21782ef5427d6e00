/*
 * Lays out toolbar children in a single row or column and splits any spare length in that
 * direction evenly among children whose alignment in that direction is Stretch. Measure asks the
 * base panel for the desired size, then fills a per-child share array that Arrange later reads.
 * Arrange therefore relies on the map left by the most recent measure pass. Arrange places
 * children one after another, each taking its desired length plus its share, capped at its maximum
 * size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

// ReSharper disable once CheckNamespace
namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Part built-in.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class AdvToolBarPanel : ToolBarPanel
    {
        /// <summary>
        /// Extra length per child, indexed like InternalChildren; null when no spare space is
        /// handed out, in which case Arrange uses desired sizes only.
        /// </summary>
        private double[] _StretchingElementMap;

        protected override Size MeasureOverride(Size constraint)
        {
            Size desiredSize = base.MeasureOverride(constraint);

            // Cleared first so a pass without spare space leaves no stale shares for Arrange.
            _StretchingElementMap = null;
            double excess = Orientation == Orientation.Horizontal
                ? constraint.Width - desiredSize.Width
                : constraint.Height - desiredSize.Height;
            // An unbounded constraint gives infinite excess, so nothing is stretched in that
            // direction.
            if (!double.IsInfinity(excess) && excess >= 1)
            {
                //Give stretch only to empty space
                double space = PrepareStretchingElementMap(excess);
                // space is the full excess only when at least one child stretches; otherwise it is
                // zero and the base desired size is returned unchanged.
                if (space > 0)
                {
                    //Deduce max width excess
                    for (int i = 0; i < _StretchingElementMap.Length; i++)
                    {
                        double sz = _StretchingElementMap[i];
                        if (sz > 0)
                        {
                            // Only FrameworkElement children get a non-zero share, so el is set
                            // whenever this branch runs.
                            FrameworkElement el = InternalChildren[i] as FrameworkElement;
                            Size szEl = el.DesiredSize;
                            // Removes the part of a child's share that its maximum size cannot absorb.
                            // For example, a desired width of 50, a share of 30 and a MaxWidth of
                            // 60 take 20 off the space.
                            double len = Orientation == Orientation.Horizontal ? szEl.Width : szEl.Height;
                            double max = Orientation == Orientation.Horizontal ? el.MaxWidth : el.MaxHeight;
                            if (len + sz > max)
                            {
                                space -= len + sz - max;
                            }
                        }
                    }

                    if (Orientation == Orientation.Horizontal)
                        desiredSize.Width += space;
                    else
                        desiredSize.Height += space;
                }
            }

            return desiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // get the position that buttons originate from
            double pos = 0;
            
            var rc = new Rect(arrangeSize);
            int count = InternalChildren.Count;
            for (int i = 0; i < count; i++)
            {
                UIElement e = InternalChildren[i];
                if (Orientation == Orientation.Horizontal)
                {
                    // pos still holds the previous child's length, so each child starts where the
                    // previous one ended; for the first child it is zero.
                    rc.X += pos;

                    var szEl = e.DesiredSize;
                    pos = szEl.Width;
                    if (_StretchingElementMap != null)
                    {
                        pos += _StretchingElementMap[i];
                        var el = e as FrameworkElement;
                        // With the cap, a child with a low MaxWidth takes less than its share, and
                        // the unused part is not passed to other children.
                        if (el != null && pos > el.MaxWidth)
                            pos = el.MaxWidth;
                    }
                    rc.Width = pos;
                    // The cross size is the larger of the panel's and the child's desired size, so
                    // a taller child is not cut down to the panel.
                    rc.Height = Math.Max(arrangeSize.Height, e.DesiredSize.Height);
                }
                else
                {
                    rc.Y += pos;

                    Size szEl = e.DesiredSize;
                    pos = szEl.Height;
                    if (_StretchingElementMap != null)
                    {
                        pos += _StretchingElementMap[i];
                        var el = e as FrameworkElement;
                        if (el != null && pos > el.MaxHeight)
                            pos = el.MaxHeight;
                    }
                    rc.Height = pos;
                    rc.Width = Math.Max(arrangeSize.Width, e.DesiredSize.Width);
                }
                e.Arrange(rc);
            }
            return arrangeSize;
        }

        private double PrepareStretchingElementMap(double excess)
        {
            _StretchingElementMap = null;
            // An excess of exactly 1 passes the caller's check but is not stretched here.
            if (excess <= 1)
                return 0;

            int empty = 0;
            int count = InternalChildren.Count;

            // Count empty places and prepare place for arrangement
            for (int i = 0; i < count; i++)
            {
                FrameworkElement fe = InternalChildren[i] as FrameworkElement;
                if (fe != null)
                {
                    bool stretch = false;

                    if (Orientation == Orientation.Horizontal)
                    {
                        if (fe.HorizontalAlignment == HorizontalAlignment.Stretch)
                            stretch = true;
                    }
                    else
                    {
                        if (fe.VerticalAlignment == VerticalAlignment.Stretch)
                            stretch = true;
                    }

                    if (stretch)
                    {
                        empty++;
                        // The array is made only for the first stretching child, so it stays null
                        // when no child stretches.
                        if (_StretchingElementMap == null)
                            _StretchingElementMap = new double[count];

                        _StretchingElementMap[i] = 1.0;
                    }
                }
            }

            //Calculate stretching map
            if (empty > 0)
            {
                // Each stretching child gets an equal share: an excess of 90 with three stretching
                // children gives 30 each, while non-stretching entries stay zero.
                for (int i = 0; i < count; i++)
                    _StretchingElementMap[i] *= excess / (double)empty;

                // Returns the whole excess; MeasureOverride then takes off what maximum sizes
                // cannot absorb.
                return excess;
            }

            return 0;
        }
    }
}
