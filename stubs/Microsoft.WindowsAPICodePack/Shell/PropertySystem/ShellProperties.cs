// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell.PropertySystem): the
// properties of a file. The image properties of SystemProperties.System.Image are read from the
// file's first frame through the WPF imaging decoders; any other key, or a file that is no image,
// gives a property with no display name and no value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    public class ShellProperties
    {
        private readonly string _path;
        private Dictionary<string, ShellProperty> _imageProperties;

        internal ShellProperties(string path)
        {
            _path = path;
        }

        public ShellProperty GetProperty(PropertyKey key)
        {
            if (_imageProperties == null)
                _imageProperties = ReadImageProperties(_path);

            ShellProperty property;
            if (key.CanonicalName != null && _imageProperties.TryGetValue(key.CanonicalName, out property))
                return property;
            return new ShellProperty(null, null);
        }

        private static Dictionary<string, ShellProperty> ReadImageProperties(string path)
        {
            var properties = new Dictionary<string, ShellProperty>();
            BitmapFrame frame;
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    var decoder = BitmapDecoder.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    frame = decoder.Frames[0];
                }
            }
            catch (Exception e) when (e is NotSupportedException || e is FileFormatException || e is ArgumentException)
            {
                return properties;
            }

            properties.Add("System.Image.HorizontalSize", new ShellProperty("Width", (uint)frame.PixelWidth));
            properties.Add("System.Image.VerticalSize", new ShellProperty("Height", (uint)frame.PixelHeight));
            properties.Add("System.Image.HorizontalResolution", new ShellProperty("Horizontal resolution", frame.DpiX));
            properties.Add("System.Image.VerticalResolution", new ShellProperty("Vertical resolution", frame.DpiY));
            properties.Add("System.Image.BitDepth", new ShellProperty("Bit depth", (uint)frame.Format.BitsPerPixel));
            return properties;
        }
    }
}
