// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell.PropertySystem): the
// keys of the image properties this stand-in can read (see ShellProperties).
namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    public static class SystemProperties
    {
        public static class System
        {
            public static class Image
            {
                public static PropertyKey HorizontalSize
                {
                    get { return new PropertyKey("System.Image.HorizontalSize"); }
                }

                public static PropertyKey VerticalSize
                {
                    get { return new PropertyKey("System.Image.VerticalSize"); }
                }

                public static PropertyKey HorizontalResolution
                {
                    get { return new PropertyKey("System.Image.HorizontalResolution"); }
                }

                public static PropertyKey VerticalResolution
                {
                    get { return new PropertyKey("System.Image.VerticalResolution"); }
                }

                public static PropertyKey BitDepth
                {
                    get { return new PropertyKey("System.Image.BitDepth"); }
                }
            }
        }
    }
}
