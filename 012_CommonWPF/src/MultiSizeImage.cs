/*
 * An Image that, when its source is a decoded frame of a multi-frame file such as an icon, draws
 * the frame that best fits its current size. Each change of Source rebuilds a list holding one
 * frame per pixel area, smallest first, and rendering picks from that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System;

namespace Common.WPF
{
    public class MultiSizeImage : Image
    {
        private readonly List<BitmapSource> imagesBySize = new List<BitmapSource>();

        static MultiSizeImage()
        {
            // The override hooks each change of Source on this type so the frame list is rebuilt.
            SourceProperty.OverrideMetadata(typeof(MultiSizeImage),
                new FrameworkPropertyMetadata(
                    new PropertyChangedCallback(OnSourcePropertyChanged)));
        }

        private static void OnSourcePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((MultiSizeImage)o).OnSourceChanged();
        }

        private static int GetBitsPerPixel(BitmapFrame item)
        {
            if (item.Decoder is IconBitmapDecoder
                && item.Thumbnail != null)
            {
                return item.Thumbnail.Format.BitsPerPixel;
            }

            return item.Format.BitsPerPixel;
        }

        private void OnSourceChanged()
        {
            imagesBySize.Clear();

            var decoder = (Source as BitmapFrame)?.Decoder;

            if (decoder != null)
            {
                // Frames of equal pixel area are grouped, and the one with the most bits per pixel
                // is kept; icon frames are judged by their thumbnail's format.
                var groups = decoder.Frames
                    .GroupBy(frame => frame.PixelHeight * frame.PixelWidth)
                    .OrderBy(g => g.Key)
                    .Select(g => new { g.Key, Frames = g.OrderByDescending(GetBitsPerPixel) });

                imagesBySize.AddRange(groups.Select(group => group.Frames.First() as BitmapSource));
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (Source == null)
            {
                base.OnRender(dc);
                return;
            }

            var source = Source;

            var area = RenderSize.Width * RenderSize.Height;

            // Takes the first frame whose pixel count reaches the render area, or else the
            // largest. With 16, 32 and 48 pixel squares, a 24 by 24 area picks 32, and 64 by 64
            // falls back to 48.
            foreach (var image in imagesBySize)
            {
                source = image;
                if (image.PixelWidth * image.PixelHeight >= area)
                {
                    break;
                }
            }

            dc.DrawImage(source, new Rect(new System.Windows.Point(0, 0), RenderSize));
        }
    }
}
