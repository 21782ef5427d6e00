// Stand-in for the image loading of MigraDoc, which MigraDocCore leaves to an ImageSource: images
// are read by PdfSharpCore's ImageSharpImageSource, a file only when the image is first used (as
// MigraDoc read it). MigraDocCore's DdlReader asks for an image named "" before it reads the name,
// which therefore does no harm.
using System;
using System.IO;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.PixelFormats;

namespace MigraDocCore.DocumentObjectModel
{
    public class FileImageSource : ImageSource
    {
        /// <summary>
        /// Makes this the ImageSource of MigraDocCore unless another one is set.
        /// </summary>
        public static void Register()
        {
            if (ImageSourceImpl == null)
                ImageSourceImpl = new FileImageSource();
        }

        protected override IImageSource FromFileImpl(string path, int? quality = 75)
        {
            return new LazyImage(path, () =>
            {
                IImageFormat format;
                var image = Image.Load<Rgba32>(path, out format);
                return ImageSharpImageSource<Rgba32>.FromImageSharpImage(image, format, quality);
            });
        }

        protected override IImageSource FromBinaryImpl(string name, Func<byte[]> imageSource, int? quality = 75)
        {
            return new LazyImage(name, () =>
            {
                IImageFormat format;
                var image = Image.Load<Rgba32>(imageSource(), out format);
                return ImageSharpImageSource<Rgba32>.FromImageSharpImage(image, format, quality);
            });
        }

        protected override IImageSource FromStreamImpl(string name, Func<Stream> imageStream, int? quality = 75)
        {
            return new LazyImage(name, () =>
            {
                IImageFormat format;
                using (var stream = imageStream())
                {
                    var image = Image.Load<Rgba32>(stream, out format);
                    return ImageSharpImageSource<Rgba32>.FromImageSharpImage(image, format, quality);
                }
            });
        }

        private sealed class LazyImage : IImageSource
        {
            private readonly Lazy<IImageSource> image;

            public LazyImage(string name, Func<IImageSource> load)
            {
                Name = name;
                image = new Lazy<IImageSource>(load);
            }

            public int Width => image.Value.Width;

            public int Height => image.Value.Height;

            public string Name { get; }

            public bool Transparent => image.Value.Transparent;

            public void SaveAsJpeg(MemoryStream ms)
            {
                image.Value.SaveAsJpeg(ms);
            }

            public void SaveAsPdfBitmap(MemoryStream ms)
            {
                image.Value.SaveAsPdfBitmap(ms);
            }
        }
    }
}
